/*
 * Drives the instrument's main window, turning shared N2703Helper state into toolbar actions,
 * status labels and docked pages. On Load, it registers its refresh methods as N2703Helper
 * callbacks; these run UI changes through UpdateUI, so they can be triggered by code outside this
 * form. Timer1_Tick polls over UDP: in the Link state it sends "V" or "Link" once a second, and in
 * other states it resends that state's command every 100 ms. Purge and leak-check clicks only set
 * the send state, the message and the experiment status, and the timer sends from then on. Each
 * tick raises N2703Helper.times, and when it passes the limit for the current state the link is
 * treated as lost and the device state is reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;
using Lornenix.UC;
using Lornenix.UDPHelper;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace Lornenix
{
    public partial class MainForm : FrmBase
    {
        private bool colorSwitch;
        /// <summary>
        /// Prefix of the connection menu item text; RefreshConnect appends the localized online or
        /// offline word to it.
        /// </summary>
        string connectMsg = "Lornenix:10.10.100.254:8899";

        public MainForm()
        {
            InitializeComponent();
            Load += MainForm_Load;
            Enter += MainForm_Enter;
            // Registered in the constructor rather than in InitialEvent, so this callback is in
            // place before Load runs.
            N2703Helper.Action_RefreshMainLanguage = InitialLangs;
            N2703Helper.cfg_AppType = System.Configuration.ConfigurationManager.AppSettings["AppType"];
            // Any other AppType value, including a missing key (AppSettings then returns null),
            // takes the else branch.
            if (N2703Helper.cfg_AppType == "Brilerel")
            {
                Icon = Properties.Resources.BrilerelIcon;
                this.Text = "Brilerel 2703";
                toolStripStatusLabelConnection.Text = "Brilerel 2703";
            }
            else
            {
                Icon = Properties.Resources.BelvaviaIcon;
                this.Text = "Belvavia 2703";
                toolStripStatusLabelConnection.Text = "Belvavia 2703";
            }

        }

        /// <summary>
        /// Re-applies the captions each time the form is entered, so a language change made on a
        /// docked page shows up here.
        /// </summary>
        private void MainForm_Enter(object sender, EventArgs e)
        {
            this.InitialLangs();
        }

        /// <summary>
        /// btnSetting gets the Sample caption and btnMore gets the Setting caption; the designer
        /// texts follow the same pairing.
        /// </summary>
        private void InitialLangs()
        {
            this.UpdateUI(() =>
            {
                this.btnSetting.Text = N2703Helper.GetLangsText(LangsEnum.Sample);               
                this.btnData.Text = N2703Helper.GetLangsText(LangsEnum.Data);
                this.btnAbout.Text = N2703Helper.GetLangsText(LangsEnum.About);
                this.btnLanguage.Text = N2703Helper.GetLangsText(LangsEnum.Language);
                this.btnPurgeSystem.Text = N2703Helper.GetLangsText(LangsEnum.PurgeSystem);
                this.btnLeakCheck.Text = N2703Helper.GetLangsText(LangsEnum.LeakCheck);
                this.btnDebug.Text = N2703Helper.GetLangsText(LangsEnum.Debug);
                this.btnMore.Text = N2703Helper.GetLangsText(LangsEnum.Setting);
                this.toolStripSplitButton1.Text = N2703Helper.GetLangsText(LangsEnum.Listen);
            });

        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Captured on the UI thread during Load and before Initial, so the context is set
            // before any callback is registered.
            N2703Helper.UiSyncContext = SynchronizationContext.Current;
            Initial();
        }

        /// <summary>
        /// timer1 is enabled in the designer but has no Tick handler until InitialEvent adds one,
        /// so polling only begins at the end of this sequence, after captions and the first page.
        /// </summary>
        private void Initial()
        {
            InitialLangs();
            InitialData();
            InitialEvent();
        }

        private void InitialEvent()
        {
            // Each toolbar button and its menu item share one handler, so both paths behave the
            // same.
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            N2703Helper.Action_RefreshConnect = RefreshConnect;
            N2703Helper.Action_ShowMsg = ShowMsg;
            N2703Helper.Action_RefreshPressAndID = RefreshPressAndID;
            this.aboutToolStripMenuItem.Click += AboutToolStripMenuItem_Click;
            this.btnSetting.Click += BtnSetting_Click;
            this.settingToolStripMenuItem.Click += BtnSetting_Click;
            btnData.Click += BtnData_Click;
            dataToolStripMenuItem.Click += BtnData_Click;
            btnStart.Click += BtnStart_Click;
            this.btnPurgeSystem.Click += BtnPurgeSystem_Click;
            this.purgeSystemToolStripMenuItem.Click += BtnPurgeSystem_Click;
            this.btnLeakCheck.Click += BtnLeakCheck_Click;
            this.leakCheckToolStripMenuItem.Click += BtnLeakCheck_Click;
            N2703Helper.Action_RefreshMainBtn = RefreshMainBtn;
            N2703Helper.Action_RefreshUser = RefreshUser;
            switchUserToolStripMenuItem.Click += SwitchUserToolStripMenuItem_Click;
            btnDebug.Click += BtnDebug_Click;
            btnLanguage.Click += BtnLanguage_Click;
            btnAbout.Click += BtnAbout_Click;
            // KeyPreview is on in the designer, so the form sees this shortcut before the focused
            // control does.
            this.KeyDown += MainForm_KeyDown;
            btnMore.Click += BtnMore_Click;
            HelpButtonClicked += MainForm_HelpButtonClicked;

            lblWarning.Click += LblWarning_Click;
            N2703Helper.Action_RefreshWarning = RefreshWarning;
            FormClosing += this.MainForm_FormClosing;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        { 
            //更新数据库N2703缓存
            N2703DB.AddorUpdateN2703Cfg(N2703Helper.n2703Setting);
        }

        /// <summary>
        /// Only sets visibility; while the label is visible, Timer1_Tick blinks it by swapping its
        /// image on every tick.
        /// </summary>
        private void RefreshWarning(bool value)
        {
            this.UpdateUI(() =>
            {
                lblWarning.Visible = value;
            });
        }

        private void LblWarning_Click(object sender, EventArgs e)
        {
            this.UpdateUI(() => 
            {
                // The localized text marks line breaks with the two characters "/r" (forward
                // slash), which are turned into real newlines here.
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.LeakMsg).Replace("/r", Environment.NewLine), false);
            });
        }

        private void ShowMsg()
        {
            // Makes the warning icon visible before the message appears, so it keeps blinking
            // after the message is dismissed.
            this.UpdateUI(() => 
            {
                lblWarning.Visible = true;
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.LeakFail), false);
            
            });
        }

        private void MainForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Shown modeless, and a new HelpFrm is made on every click.
            HelpFrm frm = new HelpFrm();
            frm.Show();
        }

        private void BtnMore_Click(object sender, EventArgs e)
        {
            string typeName = typeof(UC_MoreSetting).Name;
            // Reuses an open page whose form Name equals the class name, so repeated clicks do not
            // stack copies; a page whose Name differs from its class name gets a new instance each
            // time.
            DockContent _instance = (DockContent)this.dockPanel2.Contents?.FirstOrDefault(t => t.DockHandler?.Form?.Name == typeName);
            if (_instance == null)
            {
              _instance = new UC_MoreSetting();
            }
            _instance.Show(this.dockPanel2, DockState.Document);
        }

        private void BtnLanguage_Click(object sender, EventArgs e)
        {
            // The language page opens only after the user dialog returns OK; any other result does
            // nothing.
            FrmUser user = new FrmUser();
            if (user.ShowDialog() == DialogResult.OK)
            {
                string typeName = typeof(UC_Langs).Name;
                DockContent _instance = (DockContent)this.dockPanel2.Contents?.FirstOrDefault(t => t.DockHandler?.Form?.Name == typeName);
                if (_instance == null)
                {
                    _instance = new UC_Langs();
                }
                _instance.Show(this.dockPanel2, DockState.Document);
            }

        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+C toggles the debug button, independent of the user check done in
            // RefreshUser.
            if (e.Control && e.Alt && e.KeyCode == Keys.C)
            {
                btnDebug.Visible = !btnDebug.Visible;
            }
        }

        private void BtnAbout_Click(object sender, EventArgs e)
        {
            FormAbout widget = new FormAbout();
            widget.ShowDialog();
        }

        private void BtnDebug_Click(object sender, EventArgs e)
        {
            // The debug page needs the same user dialog check as the language page.
            FrmUser user = new FrmUser();
            if (user.ShowDialog() == DialogResult.OK)
            {
                string typeName = typeof(UC_Debug).Name;
                DockContent _instance = (DockContent)this.dockPanel2.Contents?.FirstOrDefault(t => t.DockHandler?.Form?.Name == typeName);
                if (_instance == null)
                {
                    _instance = new UC_Debug();
                }
                _instance.Show(this.dockPanel2, DockState.Document);
            }

        }

        private void SwitchUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmUser user = new FrmUser();
            user.ShowDialog();
        }

        private void RefreshUser(string userName)
        {
            this.UpdateUI(() =>
            {
                // The comparison is exact and case-sensitive, so only "Super" shows the debug
                // button.
                this.btnDebug.Visible = userName.Equals("Super");
                this.lblUser.Text = N2703Helper.GetLangsText(LangsEnum.User) + " : " + userName;
            });
        }

        private void RefreshMainBtn(bool enabled)
        {
            this.UpdateUI(statusStrip1, () =>
             {
                 // Start, leak check and purge are always enabled or disabled together.
                 this.btnStart.Enabled = this.btnLeakCheck.Enabled = this.btnPurgeSystem.Enabled = enabled;
             });
        }

        private void BtnLeakCheck_Click(object sender, EventArgs e)
        {
           
            // Without a link, the user sees a localized "no device" message and no state is
            // changed.
            if (!N2703Helper.isConnection) 
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.IsLeakCheck)) == DialogResult.OK)
            {
                // Start and purge are disabled, but the leak check button itself stays enabled.
                btnStart.Enabled = btnPurgeSystem.Enabled = false;
                N2703Helper.isAwaitingLeakResult = true;
                // Nothing is sent here; from the next tick, Timer1_Tick sends "Q" every 100 ms for
                // as long as the state stays SendQ.
                N2703Helper._SendStatus = N2703Helper.SendStatus.SendQ;
                N2703Helper.experimentStauts = 5;
            }
        }
        private void BtnPurgeSystem_Click(object sender, EventArgs e)
        {
            if (!N2703Helper.isConnection) {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            } 
            if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.IsPurgeSystem)) == DialogResult.OK)
            {
                string msg = string.Empty;
                DateTime dateTime = DateTime.Now;
                // Reads n2703Setting.AppType, not cfg_AppType; ResetStatus sets this field back to
                // "Brilerel", so after a reset the "500" value is used until other code changes
                // it.
                var pressValue = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? "500" : "999";
                // isSendVersionflag is checked before is133Version, so it wins when both are set;
                // the later formats also include the date as yyMMdd.
                if (N2703Helper.isSendVersionflag)
                {
                    // DayOfWeek counts Sunday as 0, so the +1 gives 1 to 7. For example, Wednesday
                    // at 14:05 gives "R41405720050001" followed by a newline.
                    msg = $"R{(int)dateTime.DayOfWeek + 1}{dateTime.ToString("HHmm")}720050001" + Environment.NewLine;
                }
                else if (N2703Helper.is133Version)
                {
                    msg = $"R{dateTime.ToString("yyMMdd")}{(int)dateTime.DayOfWeek + 1}00{dateTime.ToString("HHmm")}7200{pressValue}0100000" + Environment.NewLine;
                }
                else
                {
                    msg = $"R{dateTime.ToString("yyMMdd")}{(int)dateTime.DayOfWeek + 1}00{dateTime.ToString("HHmm")}7200{pressValue}01" + Environment.NewLine;
                }

                // The command is sent once right away and also stored in msg. Under SendPurgeSys,
                // Timer1_Tick resends it every 100 ms until the state changes.
                N2703Helper._SendStatus = N2703Helper.SendStatus.SendPurgeSys;
                N2703Helper.msg = msg;
                UDPClient.Single.SendMsg(msg);

                N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.BeginPurgeSystem), true);
                N2703Helper.experimentStauts = 4;
            }
        }

        private void BtnStart_Click(object sender, EventArgs e)
        {
            if (!N2703Helper.isConnection) 
            {
                FormMsg.ShowMsg("No Device", false);
                return;
            }
        }

        private void BtnData_Click(object sender, EventArgs e)
        {
            
            string typeName = typeof(UC_Data).Name;
            DockContent _instance = (DockContent)this.dockPanel2.Contents?.FirstOrDefault(t => t.DockHandler?.Form?.Name == typeName);
            if (_instance == null) 
            {
                _instance = new UC_Data();
            }
            _instance.Show(this.dockPanel2, DockState.Document);
        }

        private void BtnSetting_Click(object sender, EventArgs e)
        {
            string typeName = typeof(UC_Setting).Name;
            DockContent _instance = (DockContent)this.dockPanel2.Contents?.FirstOrDefault(t => t.DockHandler?.Form?.Name == typeName);
            if (_instance == null)
            {
                _instance = new UC_Setting();
            }
            _instance.Show(this.dockPanel2, DockState.Document);
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout widget = new FormAbout();
            widget.ShowDialog();
        }

        /// <summary>
        /// 刷新设备ID和压力
        /// </summary>
        /// <param name="lst">device list [device ID,pressure,flow,...,SN,running status]</param>
        private void RefreshPressAndID(List<string> lst)
        {
            // Runs the whole update inside UpdateUI, so this method can be called from a non-UI
            // thread.
            this.UpdateUI(toolStrip2, () =>
            {
                #region 赋值操作
                // An ID shorter than 4 characters is shown as "NULL" and leaves CurrentDevice
                // unchanged.
                var iD = lst[0].Length < 4 ? "NULL" : lst[0];

                // A short packet whose pressure field is "Null" is dropped before anything is
                // updated.
                if (lst.Count <= 3 && lst[1].Equals("Null")) return;

                // A sixth field carries the running status as an integer that is cast to
                // RunningStatus; without it, the status falls back to idle. Read before the ID, so
                // the run-info refresh for a new device encodes the run time in its hour width.
                if (lst.Count > 5)
                {
                    N2703Helper.n2703Setting.IsOverHundred = 1;
                    N2703Helper._RunningStatus = (N2703Helper.RunningStatus)Convert.ToInt32(lst[5]);
                }
                else
                {
                    N2703Helper.n2703Setting.IsOverHundred = 0;
                    N2703Helper._RunningStatus = N2703Helper.RunningStatus.idle;
                }
                N2703Helper.Action_RefreshLeakBtn?.Invoke();

                if (!iD.Equals("NULL"))
                {
                    // After a link loss, CurrentDevice is cleared to empty, so the first valid ID
                    // always differs and triggers ResetStatus and a run-info refresh; the same
                    // happens when a different device answers.
                    if (!N2703Helper.CurrentDevice.Equals(iD))
                    {
                        ResetStatus();
                        N2703Helper.Action_RefreshRunInfo?.Invoke();
                    }
                    N2703Helper.CurrentDevice = iD;
                }
                // A fifth field means a serial number is present; both callbacks get the opposite
                // flag in the else branch.
                if (lst.Count > 4)
                {
                    string sN = lst[4].Trim();
                    N2703Helper.isHaveSN = true;
                    N2703Helper.Action_RefreshSN?.Invoke(true);
                    N2703Helper.Action_RefreshActPressure?.Invoke(false);//实际压力
                    N2703Helper.CurrentSN = sN;
                }
                else
                {
                    N2703Helper.isHaveSN = false;
                    N2703Helper.Action_RefreshSN?.Invoke(false);
                    N2703Helper.Action_RefreshActPressure?.Invoke(true);//实际压力
                }

                //刷新设备界面参数
                if (!N2703Helper.IsSetMaxValue)
                {                  
                    N2703Helper.Action_RefreshFlowMax?.Invoke();
                }

                lblID.Text = "ID : " + iD;
                // CurrentPress keeps the raw device value, and only the label shows the converted
                // one. Unit 1 shows four decimals and every other unit two.
                N2703Helper.CurrentPress = Convert.ToDouble(lst[1], CultureInfo.InvariantCulture);
                double pressure = N2703Helper.ConvertFromPsig(N2703Helper.CurrentPress);
                this.lblPress.Text = $"P : {pressure.ToString(N2703Helper.n2703Setting.Unit == 1 ? "F4" : "F2")} ({N2703Helper.GetUnitName()})";

                // Flow is shown with two decimals, so "3.456" becomes "F : 3.46 (mL/min)".
                lblFlow.Text = "F : " + Convert.ToDouble(lst[2], CultureInfo.InvariantCulture).ToString("F2") + " (mL/min)";
                #endregion

            });
        }

        /// <summary>
        /// Returns the protocol state to its defaults: Link sending, three version probes, no
        /// serial number, no leak flags and AppType "Brilerel". It runs when a new device ID
        /// appears and when the link times out.
        /// </summary>
        private static void ResetStatus()
        {
            N2703Helper.isOldVersion = true;
            N2703Helper.isSendVersionflag = true;
            N2703Helper.versionCount = 3;
            N2703Helper.n2703Setting.AppType = "Brilerel";
            N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
            N2703Helper.isHaveSN = false;
            N2703Helper.isLeakCheck = false;
            N2703Helper.isAwaitingLeakResult = false;
            N2703Helper.IsNeedLeakConfrim = false;
            N2703Helper.IsShow5VTrigger = false;
            N2703Helper.Action_RefreshActPressure?.Invoke(false);
            N2703Helper.Action_RefreshSN?.Invoke(false);
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // The new interval takes effect from the next tick, so Link polls once a second and
            // every other state polls every 100 ms.
            timer1.Interval = N2703Helper._SendStatus == N2703Helper.SendStatus.Link ? 1000 : 100;

            switch (N2703Helper._SendStatus)
            {
                case N2703Helper.SendStatus.Link:

                    // After a reset, a connected device gets three "V" probes one second apart,
                    // and then plain "Link" messages. Without a link, only "Link" is sent.
                    if (N2703Helper.isConnection && N2703Helper.versionCount > 0)
                    {
                        UDPClient.Single.SendMsg($"V{Environment.NewLine}");
                        N2703Helper.versionCount--;
                        N2703Helper.Action_RefreshInitial?.Invoke(false);
                    }
                    else
                    {
                        UDPClient.Single.SendMsg($"Link{Environment.NewLine}");
                        N2703Helper.Action_RefreshInitial?.Invoke(true);
                    }
                    break;
                case N2703Helper.SendStatus.ReadData:
                    if (N2703Helper.readFlag)
                    {
                        // Builds a three-digit index from GetRcount; 7 gives "E007" and 123 gives
                        // "E123", while values of 1000 or more give more digits ("E1234").
                        var msg = "E" + (N2703Helper.GetRcount / 100).ToString() + (N2703Helper.GetRcount % 100 / 10).ToString() + (N2703Helper.GetRcount % 10).ToString() + Environment.NewLine;
                        N2703Helper.readFlag = false;
                        UDPClient.Single.SendMsg(msg);
                    }
                    // Besides the send triggered by readFlag, the request is repeated at counts 5,
                    // 10 and 15 (about 0.5, 1.0 and 1.5 s).
                    N2703Helper.sendReadCount++;
                    if (N2703Helper.sendReadCount == 5 || N2703Helper.sendReadCount == 10 || N2703Helper.sendReadCount == 15)
                    {
                        var msg = "E" + (N2703Helper.GetRcount / 100).ToString() + (N2703Helper.GetRcount % 100 / 10).ToString() + (N2703Helper.GetRcount % 10).ToString() + Environment.NewLine;
                        N2703Helper.readFlag = false;
                        UDPClient.Single.SendMsg(msg);
                    }
                    // At 20 ticks (about 2 s), reading stops: the state returns to Link, the chart
                    // callback gets null and the main buttons are enabled again.
                    if (N2703Helper.sendReadCount >= 20)
                    {                       
                        N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                        N2703Helper.Action_RefreshChart?.Invoke(null);
                        N2703Helper.Action_RefreshMainBtn?.Invoke(true);
                    }
                    break;
                case N2703Helper.SendStatus.SendQ://泄露检测初始化
                    UDPClient.Single.SendMsg($"Q{Environment.NewLine}");
                    break;
                case N2703Helper.SendStatus.SendD:
                    UDPClient.Single.SendMsg($"D000{Environment.NewLine}");
                    break;
                case N2703Helper.SendStatus.SendCR:
                    UDPClient.Single.SendMsg($"CR{Environment.NewLine}");
                    break;
                case N2703Helper.SendStatus.SendF:
                    UDPClient.Single.SendMsg($"F{Environment.NewLine}");
                    break;
                case N2703Helper.SendStatus.SendData:
                case N2703Helper.SendStatus.SendPurgeSys:
                case N2703Helper.SendStatus.SendID:
                case N2703Helper.SendStatus.SendSN:
                case N2703Helper.SendStatus.SendAdjust:
                case N2703Helper.SendStatus.SyncTime:
                    // These states all resend the stored N2703Helper.msg on every tick; an empty
                    // or null msg sends nothing.
                    if (!string.IsNullOrEmpty(N2703Helper.msg)) 
                    {
                        UDPClient.Single.SendMsg(N2703Helper.msg);
                    }
                    break;
            }
            #region 通讯状态检测
            // The limit is checked against the state after the switch above. Link allows more than
            // 5 ticks (about 6 s at 1000 ms), and other states more than 50 ticks (about 5 s at
            // 100 ms).
            N2703Helper.times++;
            if ((N2703Helper._SendStatus == N2703Helper.SendStatus.Link && N2703Helper.times > 5) || (N2703Helper._SendStatus != N2703Helper.SendStatus.Link && N2703Helper.times > 50))
            {
                ResetStatus();
                N2703Helper.isConnection = false;
                RefreshConnect(false);
                // Clearing the device and serial number makes the next valid ID count as new in
                // RefreshPressAndID, which resets the state again and refreshes the run info.
                N2703Helper.CurrentDevice = N2703Helper.CurrentSN = string.Empty;
                N2703Helper.ClearMsgFragmentQueue();
            }
            #endregion

            #region Check
            if (this.lblWarning.Visible)
            { 
                // Swaps the image with null on each tick, so the icon blinks every second in Link
                // and every 100 ms in other states.
                this.lblWarning.Image = this.lblWarning.Image == null ? Properties.Resources.warning : null;
            }
            #endregion
        }

        /// <summary>
        /// 实验状态改变刷新
        /// </summary>
        private void ExperStateChange()
        {
            try
            {
                this.UpdateUI(toolStrip2, () =>
                {
                    switch (N2703Helper.experimentStauts)
                    {
                        case 1:
                            {
                                toolFree.BackColor =
                                colorSwitch ? System.Drawing.Color.LightGray : System.Drawing.Color.Gray;
                                toolWait.BackColor = toolInjection.BackColor=
                                                     toolPurge.BackColor =
                                                     toolLeakCheck.BackColor=
                                                     Color.LightGray;
                                break;
                            }
                        case 2:
                            {
                                toolWait.BackColor =
                                    colorSwitch ? System.Drawing.Color.LightGray : System.Drawing.Color.Gray;
                                toolFree.BackColor = toolInjection.BackColor=
                                                     toolPurge.BackColor =
                                                    toolLeakCheck.BackColor=
                                                     Color.LightGray;
                                break;
                            }
                        case 3:
                            {
                                toolInjection.BackColor =
                                colorSwitch ? System.Drawing.Color.LightGray : System.Drawing.Color.Gray;
                                toolFree.BackColor = toolWait.BackColor=
                                                     toolPurge.BackColor =
                                                    toolLeakCheck.BackColor = 
                                                     Color.LightGray;
                                break;
                            }
                        case 4:
                            {
                                toolPurge.BackColor =
                                colorSwitch ? System.Drawing.Color.LightGray : System.Drawing.Color.Gray;
                                toolFree.BackColor = toolWait.BackColor =
                                                     toolInjection.BackColor=
                                                     toolLeakCheck.BackColor=
                                                     Color.LightGray;
                                break;
                            }
                        case 5:
                            {
                                toolLeakCheck.BackColor =
                                colorSwitch ? System.Drawing.Color.LightGray : System.Drawing.Color.Gray;
                                toolFree.BackColor = toolWait.BackColor =
                                                     toolInjection.BackColor=
                                                     toolPurge.BackColor =
                                                     Color.LightGray;
                                break;
                            }
                    }
                    colorSwitch = !colorSwitch;
                });
            }
            catch (Exception e)
            {
                AppLog.Error(e);
            }
        }

        private void RefreshConnect(bool isOnline)
        {
            this.UpdateUI(() =>
            {
                if (isOnline)
                {
                    // isShowTips makes the main buttons get enabled only on the first online
                    // report after an offline one. Going offline does not disable them.
                    if (!N2703Helper.isShowTips)
                    {
                        N2703Helper.isShowTips = true;
                        N2703Helper.Action_RefreshMainBtn?.Invoke(true);
                    }
                    ToolStripMenuItem.Text = connectMsg + " " + N2703Helper.GetLangsText(LangsEnum.Online);
                    toolStripStatusLabelConnection.BackColor = Color.LightGreen;
                    toolStripStatusLabelConnection.ToolTipText = "Online";
                }
                else
                {
                    N2703Helper.isShowTips = false;
                    ToolStripMenuItem.Text = connectMsg + " " + N2703Helper.GetLangsText(LangsEnum.Offline);
                    toolStripStatusLabelConnection.BackColor = Color.DarkOrange;
                    // The tooltip falls back to an empty string when no localized text exists; the
                    // menu text above is built from the same lookup without that fallback.
                    toolStripStatusLabelConnection.ToolTipText = N2703Helper.GetLangsText(LangsEnum.Offline) ?? "";
                }
            });

        }

        private void InitialData()
        {
            OpenDataFrm();
        }

        private void OpenDataFrm()
        {          
            // Opens the UC_Setting page as the first document when the form loads, so
            // BtnSetting_Click later finds and reuses it, since its Name matches the class name.
            UC_Setting dataFrm = new UC_Setting();

            // DockPanel Suite uses this callback to name the page when it saves the layout; a null
            // Name is replaced by an empty string.
            dataFrm.DockHandler.GetPersistStringCallback = () => dataFrm.Name ?? "";
            dataFrm.Show(dockPanel2, DockState.Document);
        }
    }
}
