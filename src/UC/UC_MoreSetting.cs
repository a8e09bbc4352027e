/*
 * Builds a docked settings panel whose radio buttons and buttons read and write the shared
 * N2703Helper.n2703Setting object and save it with N2703DB.AddorUpdateN2703Cfg after each change.
 * The constructor sets the language and leak radios, and Load then runs InitialLangs, InitialData
 * and InitialEvent in that order. Handlers are attached only after every radio has its stored
 * value, so loading never triggers a save or a restart prompt. Device commands go out as
 * newline-ended text through UDPClient.Single, and progress is reported through N2703Helper's
 * static callbacks. This panel fills those callbacks so the helper can refresh the message box,
 * the ID controls and the fine-tune button.
 */
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;
using Lornenix.UDPHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace Lornenix.UC
{
    public partial class UC_MoreSetting : DockContent
    {
        public UC_MoreSetting()
        {
            InitializeComponent();
            // The helper's event is static, so it would keep calling this panel after it closes
            // unless the handler is removed here.
            this.FormClosed += (_, __) => { N2703Helper.Action_RefreshFlowFineTuneButton -= SyncFlowFineTuneButton; };
            this.Load += UC_MoreSetting_Load;
            // These radios are set before any handler is attached, so a Langs value of 0 checks CN
            // without opening the restart prompt.
            this.radioCN.Checked = N2703Helper.n2703Setting.Langs == 0;
            this.radioEN.Checked = !this.radioCN.Checked;
            this.radioLeakYes.Checked = N2703Helper.n2703Setting.NeedLeakCheck == 1;
            this.radioLeakNo.Checked = !this.radioLeakYes.Checked;
        }
        private void UC_MoreSetting_Load(object sender, System.EventArgs e)
        {
            this.Initial();
        }

        #region 方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void Initial()
        {
            this.InitialLangs();
            this.InitialData();
            this.InitialEvent();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitialData()
        {
            // IsQC 1 shows the host and upload buttons and makes the message box and panel taller
            // so they fit; any other value hides them and uses the shorter sizes.
            if (N2703Helper.n2703Setting.IsQC == 1)
            {
                this.btnHostSetting.Visible = this.btnUpload.Visible = true;
                this.groupBoxMsg.Height = 438;
                this.Height = 481;
            }
            else
            {
                this.btnHostSetting.Visible = this.btnUpload.Visible = false;
                this.groupBoxMsg.Height = 386;
                this.Height = 399;
            }

            this.btnFlowFineTune.Visible = N2703Helper.IsFlowFineTuneSupported;
            // LstUnit must hold at least three names, indexed by Unit 0, 1 and 2, before the radio
            // texts are read from it.
            N2703Helper.EnsureLstUnit();
            this.radioPSI.Checked = N2703Helper.n2703Setting.Unit == 0;
            this.radioINHG.Checked = N2703Helper.n2703Setting.Unit == 1;
            this.radioPSIA.Checked = N2703Helper.n2703Setting.Unit == 2;
            this.radioPSI.Text = N2703Helper.n2703Setting.LstUnit[0];
            this.radioINHG.Text = N2703Helper.n2703Setting.LstUnit[1];
            this.radioPSIA.Text = N2703Helper.n2703Setting.LstUnit[2];
        }
        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitialEvent()
        {
            this.txtID.KeyPress += TxtID_KeyPress;
            this.btnSetID.Click += BtnSetID_Click;
            this.btnPurgeSystem.Click += BtnPurgeSystem_Click;
            this.btnFlowFineTune.Click += BtnFlowFineTune_Click;
            // Removing before adding means a second Load still leaves only one subscription.
            N2703Helper.Action_RefreshFlowFineTuneButton -= SyncFlowFineTuneButton;
            N2703Helper.Action_RefreshFlowFineTuneButton += SyncFlowFineTuneButton;
            this.radioCN.CheckedChanged += RadioCN_CheckedChanged;
            this.radioPSI.CheckedChanged += RadioUnit_CheckedChanged;
            this.radioINHG.CheckedChanged += RadioUnit_CheckedChanged;
            this.radioPSIA.CheckedChanged += RadioUnit_CheckedChanged;
            this.radioLeakYes.CheckedChanged += RadioLeakYes_CheckedChanged;
            // These are plain assignments, so they replace whatever handler another panel set
            // before.
            N2703Helper.Action_RefreshMsg = RefreshMsg;
            N2703Helper.Action_RefreshActPressure = RefreshActPressure;
            this.btnHostSetting.Click += BtnHostSetting_Click;
            this.btnUpload.Click += BtnUpload_Click;
        }

        private void RefreshActPressure(bool obj)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                // One flag shows or hides the ID label, box and button together.
                this.lblID.Visible = this.txtID.Visible = this.btnSetID.Visible = obj;
            });
        }

        private void BtnUpload_Click(object sender, EventArgs e)
        {
            string HostIP = N2703Helper.n2703Setting.HostIP;
            string HostPort = N2703Helper.n2703Setting.HostPort.ToString();
            if (string.IsNullOrEmpty(HostIP)||string.IsNullOrEmpty(HostPort))
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.HostError), false);
                return;
            }
            List<N2703Sample> n2703Samples = N2703DB.GetAllSampleData();
            // Nothing is posted when the local store has no samples.
            if (n2703Samples.Count == 0)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.ReadDataFirst), false);
                return;
            }
            List<string> lstId = new List<string>();
            // Samples are posted one at a time, and a failed post does not stop the loop. For
            // example, with three samples of which two succeed, only those two potNo values are
            // marked uploaded and listed as "A,B " plus the success text.
            foreach (N2703Sample n2703Sample in n2703Samples)
            {
               if( HttpHelper.Post("http://"+HostIP+":"+ HostPort + "/api/Sampling/Send", n2703Sample))
                {
                    lstId.Add(n2703Sample.potNo);
                }
            }
            // When every post fails, no rows are updated.
            if (lstId.Count > 0)
            {
                N2703DB.UpdateUploadData(lstId);
                FormMsg.ShowMsg(string.Join(",", lstId) + " "+ N2703Helper.GetLangsText(LangsEnum.UploadSuccess), false);
            }
            else { FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.UploadError), false);}

        }

        private void BtnHostSetting_Click(object sender, EventArgs e)
        {
            HostFrm hostFrm = new HostFrm();
            hostFrm.ShowDialog();
        }

        private void RadioUnit_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            // A switch between radios raises CheckedChanged twice, once for the radio being
            // cleared and once for the one being checked. The cleared radio's event is ignored, so
            // the setting is saved only once.
            if (radio == null || !radio.Checked)
            {
                return;
            }
            if(radioPSI.Checked)
            {
                N2703Helper.n2703Setting.Unit = 0;
            }
            else if (radioINHG.Checked)
            {
                N2703Helper.n2703Setting.Unit = 1;
            }
            else
            {
                N2703Helper.n2703Setting.Unit = 2;
            }
            // The unit names are refreshed before GetUnitName reads them for the message and
            // before the new unit index is sent to the end-pressure display.
            N2703Helper.EnsureLstUnit();
            N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.UnitChange) + " : " + N2703Helper.GetUnitName(), true);
            N2703Helper.Action_RefreshEndPress?.Invoke(N2703Helper.n2703Setting.Unit);
            N2703DB.AddorUpdateN2703Cfg(N2703Helper.n2703Setting);
        }

        private void RefreshMsg(string msg)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                richTextBoxMsg.Text = msg;
                // The whole text is replaced and the view is scrolled back to the top, not
                // appended.
                richTextBoxMsg.SelectionStart = 0;
                richTextBoxMsg.ScrollToCaret();
            });
        }

        /// <summary>
        /// 是否需要漏气检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioLeakYes_CheckedChanged(object sender, EventArgs e)
        {
            // This runs when Yes is both checked and cleared, so clicking No also saves 0.
            N2703Helper.n2703Setting.NeedLeakCheck = this.radioLeakYes.Checked == true ? 1 : 0;
            N2703DB.AddorUpdateN2703Cfg(N2703Helper.n2703Setting);
        }
        /// <summary>
        /// 中英文选项选中了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioCN_CheckedChanged(object sender, System.EventArgs e)
        {
            // This handler fires whether CN is checked or cleared, so choosing EN also arrives
            // here.
            if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.RestartSystem)) == DialogResult.OK)
            {
                try
                {
                    // The new language is saved before the process is relaunched, so the restarted
                    // program reads it.
                    N2703Helper.n2703Setting.Langs = this.radioCN.Checked == false ? 1 : 0;
                    N2703DB.AddorUpdateN2703Cfg(N2703Helper.n2703Setting);
                    System.Diagnostics.Process.Start(Application.ExecutablePath);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    Application.Exit();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    // When the relaunch throws, the error is logged and the process still exits.
                    AppLog.Error(ex);
                    Environment.Exit(0);
                }
            }
            // On cancel, the handler is detached so that flipping the radios back to the stored
            // language does not prompt again.
            this.radioCN.CheckedChanged -= RadioCN_CheckedChanged;
            this.radioCN.Checked = !this.radioCN.Checked;
            this.radioEN.Checked = !this.radioCN.Checked;
            this.radioCN.CheckedChanged += RadioCN_CheckedChanged;
        }
        private void SyncFlowFineTuneButton()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                // Firmware support can change after the panel opens, so the button's visibility is
                // recomputed whenever the helper signals.
                this.btnFlowFineTune.Visible = N2703Helper.IsFlowFineTuneSupported;
            });
        }

        /// <summary>
        /// 流量校准按钮
        /// </summary>
        private void BtnFlowFineTune_Click(object sender, EventArgs e)
        {
            if (!N2703Helper.isConnection)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            if (!N2703Helper.IsFlowFineTuneSupported)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.FineTuneFirmwareRequired), false);
                return;
            }
            var dockPanel = this.DockPanel;
            if (dockPanel is null)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.ParaError), false);
                return;
            }
            string FormName = typeof(UC_FlowFineTune).Name;
            // An open fine-tune panel is found by its form Name equal to the type name and is
            // shown again instead of a second copy being opened.
            var frm = (DockContent)dockPanel.Contents?.FirstOrDefault(t => t.DockHandler?.Form?.Name == FormName);
            if (frm is null)
            {
                frm = new UC_FlowFineTune();
            }
            frm.Show(dockPanel, DockState.Document);
        }
        private void BtnPurgeSystem_Click(object sender, System.EventArgs e)
        {
            if (!N2703Helper.isConnection)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.IsPurgeSystem)) == DialogResult.OK)
            {
                DateTime dateTime1 = DateTime.Now;
                // The day of the week is sent as 1 to 7 because Sunday is 0 in DayOfWeek. At 09:30
                // on a Monday this gives "T20930".
                string beginPurgeMsg = $"T{(int)dateTime1.DayOfWeek + 1}{dateTime1.ToString("HHmm")}";
                N2703Helper.isSendMsg = true;
                UDPClient.Single.SendMsg(beginPurgeMsg + Environment.NewLine);
                // The second message waits 1.5 seconds after the first and blocks the UI thread
                // meanwhile.
                System.Threading.Thread.Sleep(1500);
                string purgeMsg = string.Empty;
                DateTime dateTime2 = DateTime.Now;
                string purgeFlow="500";
                // The "500" set just above is overwritten here whenever AppType is not "Brilerel".
                if (N2703Helper.n2703Setting.AppType.Equals("Brilerel"))
                {
                    purgeFlow = "500";
                }else
                {
                    purgeFlow = "999";
                }
                // Three layouts are possible. The version-flag layout carries only the day and
                // time before a fixed tail. The other two start with yyMMdd, the day digit, "00"
                // and HHmm, and then go on to their own tails.
                if (N2703Helper.isSendVersionflag)
                {
                    purgeMsg = $"R{(int)dateTime2.DayOfWeek + 1}{dateTime2.ToString("HHmm")}720050001" + Environment.NewLine;
                }
                else
                {
                    // IsOverHundred 1 makes the run-time field five characters, "07200", instead
                    // of four.
                    string purgeRunTime = N2703Helper.n2703Setting.IsOverHundred == 1 ? "07200" : "7200";
                    if (N2703Helper.is133Version)
                    {
                        purgeMsg = $"R{dateTime2.ToString("yyMMdd")}{(int)dateTime2.DayOfWeek + 1}00{dateTime2.ToString("HHmm")}{purgeRunTime}{purgeFlow}0100000" + Environment.NewLine;
                    }
                    else
                    {
                        purgeMsg = $"R{dateTime2.ToString("yyMMdd")}{(int)dateTime2.DayOfWeek + 1}00{dateTime2.ToString("HHmm")}7200{purgeFlow}01" + Environment.NewLine;
                    }
                }
                UDPClient.Single.SendMsg(purgeMsg);
                AppLog.Info("purge Send:" + purgeMsg);
                N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.BeginPurgeSystem), true);
            }

        }
        private void TxtID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only letters, digits and backspace (character 8) reach the box; every other key is
            // swallowed.
            if ((char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        private void BtnSetID_Click(object sender, System.EventArgs e)
        {
            if (!N2703Helper.isConnection)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            // The box's MaxLength of 4 together with this check means only a trimmed
            // four-character ID is sent.
            if (this.txtID.Text.Trim().Length < 4)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.FourID), false);
                return;
            }
            // The device command is "I" followed by the ID, so ID "AB12" is sent as "IAB12" plus a
            // newline.
            string sendMsg = $"I{this.txtID.Text.Trim()}" + Environment.NewLine;
            UDPClient.Single.SendMsg(sendMsg);
            N2703Helper.isSendMsg = true;
            N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.SetID), true);

        }

        private void InitialLangs()
        {
            // The tab, group and button captions come from the language table in the stored
            // language; the EN and CN radio labels are left as designed.
            N2703Helper.UpdateUI(this, () =>
            {
                this.btnSetID.Text = N2703Helper.GetLangsText(LangsEnum.SetID);
                this.groupBoxLanguage.Text = N2703Helper.GetLangsText(LangsEnum.Language);
                this.groupBoxLeakCheck.Text = N2703Helper.GetLangsText(LangsEnum.LeakCheck);
                this.btnPurgeSystem.Text = N2703Helper.GetLangsText(LangsEnum.PurgeSystem);
                this.btnFlowFineTune.Text = N2703Helper.GetLangsText(LangsEnum.FlowFineTune);
                this.TabText = N2703Helper.GetLangsText(LangsEnum.Setting);
                this.groupBoxMsg.Text = N2703Helper.GetLangsText(LangsEnum.Message);
                this.groupBoxUnit.Text = N2703Helper.GetLangsText(LangsEnum.PressureUnit);
            });
        }

        #endregion
    }
}
