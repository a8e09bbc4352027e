/*
 * Drives a debug panel that sends short text commands to the instrument over one shared UDP client
 * and shows what comes back. Button and checkbox handlers build each command, usually a letter
 * code, a fixed-width number and a newline. They also set shared flags on N2703Helper so the reply
 * handler knows what was asked. The helper calls back into this panel through delegates registered
 * in the constructor and in InitialEvent, to log replies, fill coefficient fields, add calibration
 * rows and update the adjust box. Calibration rows live in N2703Helper.n2703CaliDatas, which feeds
 * both the grid and the CSV export.
 */
using System;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using Newtonsoft.Json;
using Lornenix.Model;
using Lornenix.Helper;
using Lornenix.UDPHelper;
using System.IO;

namespace Lornenix.UC
{
    public partial class UC_Debug : DockContent
    {
        /// <summary>
        /// The helper delegates are plain assignments, so each new UC_Debug replaces the callbacks
        /// of any earlier instance; only the latest panel gets flow-limit, zero-flow and language
        /// refreshes.
        /// </summary>
        public UC_Debug()
        {
            InitializeComponent();
            Load += UC_Debug_Load;
            this.Dock = DockStyle.Fill;
            N2703Helper.Action_RefreshFlowMax = InitialData;
            N2703Helper.Action_SetFlowToZero = SetFlowToZero;
            N2703Helper.Action_RefreshDebugLanguage = InitialLangs;
            this.Enter += UC_Debug_Enter;
        }

        /// <summary>
        /// Reapplies the localized texts each time the panel gains focus, so a language change made
        /// elsewhere shows up when the user comes back.
        /// </summary>
        private void UC_Debug_Enter(object sender, EventArgs e)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                InitialLangs();
            });
        }

        /// <summary>
        /// Called by the helper with the device's adjust state. Setting Checked raises
        /// CbAdjust_CheckedChanged when the value actually changes, which sends A1 or A0 to the
        /// device again.
        /// </summary>
        private void RefreshAdjust(bool isAdjust)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                cbAdjust.Checked = isAdjust;
            });
        }

        /// <summary>
        /// Called through N2703Helper.Action_SetFlowToZero to put the flow setpoint back to 0 and
        /// refresh its shown text.
        /// </summary>
        private void SetFlowToZero()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                numFlow.Value = 0;
                numFlow.ResetText();
            });
        }

        /// <summary>
        /// Order matters here. Texts and the flow limit are set first, then InitialEvent wires the
        /// handlers and the remaining helper callbacks. Only after that is A2 sent, once
        /// Action_RefreshAdjust and Action_AddDebugMsg are registered.
        /// </summary>
        private void UC_Debug_Load(object sender, EventArgs e)
        {
            InitialLangs();
            InitialData();
            InitialEvent();
            GetAdjustStauts();
            ControlHelper.InitialGrid(dataGridView1, true);
            // The designer columns are dropped and two text columns are bound by property name to
            // RefeValue and Value of the shared calibration list; their headers use the language
            // active at load time.
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.Reference),
                Name = "Col_RefeValue",
                DataPropertyName = "RefeValue",
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.Value),
                Name = "Col_Value",
                DataPropertyName = "Value"
            });
            // Because the grid is bound to the shared list, rows added or cleared by
            // RefreshCaliData and BtnCleanCali_Click appear once those methods call ResetBindings.
            dataGridView1.DataSource = N2703Helper.n2703CaliDatas;
            // The panel starts in the wide message layout with the calibration group hidden.
            // RefreshCaliData and BtnCalibration_Click switch to the narrow layout (width 265) and
            // show the group.
            groupBox2.Width = 435;
            groupBox3.Visible = false;
        }

        /// <summary>
        /// Sends A2 and marks a pending send, leaving _SendStatus unchanged, unlike the A0/A1 path
        /// in CbAdjust_CheckedChanged.
        /// </summary>
        private void GetAdjustStauts()
        {
            var msg = "A2" + Environment.NewLine;
            N2703Helper.msg = msg;
            UDPClient.Single.SendMsg(msg);
            N2703Helper.isSendMsg = true;
        }

        /// <summary>
        /// Sets every visible text from the language table. btnCurve1045 always gets the (10-45)
        /// suffix here, while InitialData may set (10-99).
        /// </summary>
        private void InitialLangs()
        {
            groupBox1.Text = N2703Helper.GetLangsText(LangsEnum.Operate);
            groupBox2.Text = N2703Helper.GetLangsText(LangsEnum.Message);

            this.btnParaClean.Text = N2703Helper.GetLangsText(LangsEnum.ParameterClean);
            this.btnCalibration.Text = N2703Helper.GetLangsText(LangsEnum.Calibration);
            this.btnLeakThreshold.Text = N2703Helper.GetLangsText(LangsEnum.SetLeakThreshold);
            this.btnSetFlow.Text = N2703Helper.GetLangsText(LangsEnum.SetFlow);
            this.btnCurve010.Text = N2703Helper.GetLangsText(LangsEnum.SetCurveCoeffi) + " (0-10)";
            this.btnCurve1045.Text = N2703Helper.GetLangsText(LangsEnum.SetCurveCoeffi) + " (10-45)";
            this.btnSetPress.Text = N2703Helper.GetLangsText(LangsEnum.SetPressureCoeffi);
            this.btnReadFlow.Text = N2703Helper.GetLangsText(LangsEnum.ReadActualFlow);
            this.btnReadPara.Text = N2703Helper.GetLangsText(LangsEnum.ReadParameter);
            this.btnReverse.Text = N2703Helper.GetLangsText(LangsEnum.ReverseCalibration);
            this.btnClean.Text = N2703Helper.GetLangsText(LangsEnum.CleanAllMsg);
            this.cbReadFlow.Text = N2703Helper.GetLangsText(LangsEnum.LoopReadActualFlow);
            this.label11.Text = N2703Helper.GetLangsText(LangsEnum.Message);
            this.btnSend.Text = N2703Helper.GetLangsText(LangsEnum.Send);

            this.TabText = N2703Helper.GetLangsText(LangsEnum.Debug);
            this.btnCleanCali.Text = N2703Helper.GetLangsText(LangsEnum.Clean);
            this.btnExportCali.Text = N2703Helper.GetLangsText(LangsEnum.Export);
            this.groupBox3.Text = N2703Helper.GetLangsText(LangsEnum.Calibration);

            this.cbAdjust.Text = N2703Helper.GetLangsText(LangsEnum.Adjust);
        }

        /// <summary>
        /// Sets the flow setpoint range from AppType: 50 for "Brilerel", 99.9 otherwise. The two
        /// early returns skip the work when the maximum already matches, so repeated calls through
        /// Action_RefreshFlowMax change nothing.
        /// </summary>
        private void InitialData()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                if (N2703Helper.n2703Setting.AppType.Equals("Brilerel") && numFlow.Maximum == 50) return;
                if (!N2703Helper.n2703Setting.AppType.Equals("Brilerel") && numFlow.Maximum == 99.9M) return;

                numFlow.Maximum = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? 50 : 99.9M;

                // Keeps the value within the new maximum; e.g. 80.0 becomes 50 when the range
                // drops to 50.
                if (numFlow.Value > numFlow.Maximum)
                    numFlow.Value = numFlow.Maximum;

                btnCurve1045.Text = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? N2703Helper.GetLangsText(LangsEnum.SetCurveCoeffi) + " (10-45)" : N2703Helper.GetLangsText(LangsEnum.SetCurveCoeffi) + " (10-99)";
            });
        }

        /// <summary>
        /// Wires control events and the remaining helper callbacks. Running it twice would attach
        /// every handler twice; it is called only from UC_Debug_Load.
        /// </summary>
        private void InitialEvent()
        {
            btnParaClean.Click += BtnParaClean_Click;
            btnCalibration.Click += BtnCalibration_Click;
            btnLeakThreshold.Click += BtnLeakThreshold_Click;
            btnSetFlow.Click += BtnSetFlow_Click;
            btnCurve010.Click += BtnCurve010_Click;
            btnCurve1045.Click += BtnCurve1045_Click;
            btnReadFlow.Click += BtnReadFlow_Click;
            numFlow.Enter += NumFlow_Enter;
            btnReadPara.Click += BtnReadPara_Click;
            btnReverse.Click += BtnReverse_Click;
            btnClean.Click += BtnClean_Click;
            N2703Helper.Action_AddDebugMsg = AddDebugMsg;
            N2703Helper.Action_RefreshCaliData = RefreshCaliData;
            N2703Helper.Action_RefreshCoefficient = RefreshCoefficient;
            N2703Helper.Action_ReadCoeffi = ReadCoeffi;
            N2703Helper.Action_RefreshAdjust = RefreshAdjust;
            richTxtMsg.TextChanged += RichTxtMsg_TextChanged;
            btnSetPress.Click += BtnSetPress_Click;
            cbReadFlow.CheckedChanged += CbReadFlow_CheckedChanged;
            btnSend.Click += BtnSend_Click;

            btnCleanCali.Click += BtnCleanCali_Click;
            btnExportCali.Click += BtnExportCali_Click;
            btnSetID.Click += BtnSetID_Click;
            cbAdjust.CheckedChanged += CbAdjust_CheckedChanged;
            // The adjust box is shown only if N2703Helper.isAdjust is true at load time; later
            // changes to that flag are not reflected here.
            cbAdjust.Visible = N2703Helper.isAdjust;
        }
        /// <summary>
        /// Checked sends A1 and unchecked sends A0, tagged as SendAdjust so the reply can be told
        /// apart. This handler also runs when RefreshAdjust sets the box from a device reply.
        /// </summary>
        private void CbAdjust_CheckedChanged(object sender, EventArgs e)
        {
            var msg = cbAdjust.Checked ? "A1" : "A0";
            msg += Environment.NewLine;
            N2703Helper.msg = msg;
            N2703Helper._SendStatus = N2703Helper.SendStatus.SendAdjust;
            UDPClient.Single.SendMsg(msg);
            N2703Helper.isSendMsg = true;
        }

        /// <summary>
        /// Requires an open connection and an ID of at least four characters after trimming; with
        /// txtID limited to four characters, that means exactly four. For example, "0012" is sent
        /// as "I0012" plus a newline, with _SendStatus set to SendID before the send.
        /// </summary>
        private void BtnSetID_Click(object sender, EventArgs e)
        {
            if (!N2703Helper.isConnection)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }

            if (txtID.Text.Trim().Length < 4)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.FourID), false);
                return;
            }
            N2703Helper._SendStatus = N2703Helper.SendStatus.SendID;
            var msg = "I" + txtID.Text.Trim() + Environment.NewLine;
            N2703Helper.msg = msg;
            UDPClient.Single.SendMsg(msg);
            // Passes the localized SetID text to Action_RefreshMsg when a handler is registered.
            N2703Helper.Action_RefreshMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.SetID));
            N2703Helper.isSendMsg = true;
        }

        /// <summary>
        /// Called through Action_ReadCoeffi. It clears coffiMsg before sending CR; that field is
        /// what SaveCaliCSV later writes as the coefficient block. It does not set isSendMsg, so
        /// the reply is logged only if it is new text or looping is on.
        /// </summary>
        private void ReadCoeffi()
        {
            N2703Helper.coffiMsg = string.Empty;
            var msg = "CR" + Environment.NewLine;
            N2703Helper._SendStatus = N2703Helper.SendStatus.SendCR;
            UDPClient.Single.SendMsg(msg);
        }

        /// <summary>
        /// Fills the fields from a device reply. Every value is clamped into its control's range,
        /// so a reply above a control's Maximum shows the maximum and one below its Minimum the
        /// minimum.
        /// </summary>
        private void RefreshCoefficient(CoefficientModel model)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                num010A.Value = Math.Max(num010A.Minimum, Math.Min(model.A, num010A.Maximum));
                num010B.Value = Math.Max(num010B.Minimum, Math.Min(model.B, num010B.Maximum));
                num010C.Value = Math.Max(num010C.Minimum, Math.Min(model.C, num010C.Maximum));
                num1045A.Value = Math.Max(num1045A.Minimum, Math.Min(model.LA, num1045A.Maximum));
                num1045B.Value = Math.Max(num1045B.Minimum, Math.Min(model.LB, num1045B.Maximum));
                num1045C.Value = Math.Max(num1045C.Minimum, Math.Min(model.LC, num1045C.Maximum));
                // 改用 NumericUpDown.Minimum 和 NumericUpDown.Maximum 属性获取动态范围
                if (model.D > numLeakThreshold.Maximum)
                {
                    numLeakThreshold.Value = numLeakThreshold.Maximum;
                }
                else if (model.D < numLeakThreshold.Minimum)
                {
                    numLeakThreshold.Value = numLeakThreshold.Minimum;
                }
                else
                {
                    numLeakThreshold.Value = model.D;
                }

                numPressA.Value = Math.Max(numPressA.Minimum, Math.Min(model.PA, numPressA.Maximum));
                numPressB.Value = Math.Max(numPressB.Minimum, Math.Min(model.PB, numPressB.Maximum));
            });
        }

        /// <summary>
        /// Receives calibration progress from the helper; the three cases are checked in order.
        /// With isFinish, value goes into lblResult and no row is added. A non-empty value adds a
        /// row with refeValue as its reference. An empty value clears all rows and hides the
        /// result, starting a new run.
        /// </summary>
        private void RefreshCaliData(string value, string refeValue, bool isFinish)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                // The first data of a run opens the calibration group even when the Calibration
                // button was not used, e.g. for a reverse calibration started with F.
                if (!groupBox3.Visible)
                {
                    groupBox2.Width = 265;
                    groupBox3.Visible = true;
                }
                if (isFinish)
                {
                    lblResult.Visible = true;
                    lblResult.Text = value;
                    return;
                }
                if (!string.IsNullOrEmpty(value))
                {
                    N2703CaliData n2703CaliData = new N2703CaliData();
                    n2703CaliData.RefeValue = refeValue;
                    n2703CaliData.Value = value;

                    N2703Helper.n2703CaliDatas.Add(n2703CaliData);
                }
                else
                {
                    N2703Helper.n2703CaliDatas.Clear();
                    lblResult.Visible = false;
                }

                // ResetBindings is needed because the list is changed in code. After it, the grid
                // scrolls so the newest row is visible.
                N2703Helper.n2703CaliDatas.ResetBindings();
                if (dataGridView1.Rows.Count > 1)
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.Rows.Count - 1;
                }
            });
        }

        /// <summary>
        /// Refuses to export when there are no rows. The default file name is a base name chosen by
        /// n2703Setting.Langs plus the current time as yyyyMMddHHmmss, and the dialog adds .csv
        /// through its DefaultExt.
        /// </summary>
        private void BtnExportCali_Click(object sender, EventArgs e)
        {
            if (N2703Helper.n2703CaliDatas.Count == 0)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoData), false);
                return;
            }

            this.saveFileDialog1.FileName = N2703Helper.n2703Setting.Langs == 0 ? "标定数据" + DateTime.Now.ToString("yyyyMMddHHmmss") : "CaliData" + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //导出
                var result = SaveCaliCSV(saveFileDialog1.FileName, lblResult.Text);
                // On failure, the exception message returned by SaveCaliCSV is shown after the
                // localized failure text.
                if (result.Key)
                {
                    FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.ExportSuccess), false);
                }
                else
                {
                    FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.ExportFailed) + ":" + result.Value, false);
                }
            }
        }

        /// <summary>
        /// Writes two blocks, forward and reverse, each made of a reference row and a value row,
        /// then an optional coefficient block and the result text. A row goes into a block when its
        /// RefeValue starts with the localized Calibration or ReverseCalibration text, so rows
        /// recorded under another language are left out. Any exception is logged and returned as
        /// (false, message); success returns (true, "").
        /// </summary>
        public KeyValuePair<bool, string> SaveCaliCSV(string filePath, string result)
        {
            try
            {
                // ToList takes a fixed copy for the loops below.
                var caliDatas = N2703Helper.n2703CaliDatas.ToList();
                System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                // Missing parent folders are created, so a path into a new folder still works.
                if (!file.Directory.Exists)
                {
                    file.Directory.Create();
                }

                // Both are released when the try block is left, also when a step below fails.
                using FileStream fs = new FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                using StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
                // Header rows start with an empty cell and value rows start with the label, so
                // both rows line up under the same columns.
                string calibrationStr = ",";
                string recalibrationStr = ",";
                string contentCali = N2703Helper.GetLangsText(LangsEnum.Calibration);
                string contentReCali = N2703Helper.GetLangsText(LangsEnum.ReverseCalibration);
                string caliValue = contentCali + ",";
                string reCaliValue = contentReCali + ",";
                var caliList = caliDatas.FindAll(t => t.RefeValue.StartsWith(contentCali));
                var reCaliList = caliDatas.FindAll(t => t.RefeValue.StartsWith(contentReCali));
                // With label L, rows "L5" and "L10" with values 4.9 and 10.1 build ",5,10," and
                // "L,4.9,10.1,". Replace removes the label wherever it occurs in RefeValue, not
                // only at the start.
                foreach (var calibration in caliList)
                {
                    calibrationStr += calibration.RefeValue.Replace(contentCali, "") + ",";
                    caliValue += calibration.Value + ",";
                }
                foreach (var reCalibration in reCaliList)
                {
                    recalibrationStr += reCalibration.RefeValue.Replace(contentReCali, "") + ",";
                    reCaliValue += reCalibration.Value + ",";
                }
                // Each string ends with one extra comma, and dropping the last character removes
                // it. With no rows of a kind, the header becomes empty and the value row is just
                // the label.
                calibrationStr = calibrationStr.Substring(0, calibrationStr.Length - 1);
                recalibrationStr = recalibrationStr.Substring(0, recalibrationStr.Length - 1);
                caliValue = caliValue.Substring(0, caliValue.Length - 1);
                reCaliValue = reCaliValue.Substring(0, reCaliValue.Length - 1);
                sw.WriteLine(calibrationStr);
                sw.WriteLine(caliValue);
                sw.WriteLine();
                sw.WriteLine(recalibrationStr);
                sw.WriteLine(reCaliValue);
                sw.WriteLine();
                // The coefficient block is written only when coffiMsg holds text; it is split on
                // CRLF with empty lines dropped.
                if (!string.IsNullOrEmpty(N2703Helper.coffiMsg))
                {
                    string[] coffiArr = N2703Helper.coffiMsg.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    sw.WriteLine(N2703Helper.GetLangsText(LangsEnum.Coeffi));
                    foreach (var coffi in coffiArr)
                    {
                        sw.WriteLine(coffi);
                    }
                    sw.WriteLine();
                }
                // result is the lblResult text passed in by the caller, written last even when the
                // label is hidden.
                sw.WriteLine(result);
                sw.Close();
                fs.Close();

                return new KeyValuePair<bool, string>(true, "");
            }
            catch (Exception ex)
            {
                AppLog.Error(ex);
                return new KeyValuePair<bool, string>(false, ex.Message);
            }
        }


        /// <summary>
        /// Asks for confirmation, then empties the shared list; lblResult is left as it is.
        /// </summary>
        private void BtnCleanCali_Click(object sender, EventArgs e)
        {
            if ((FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.WhetherCleanData))) == DialogResult.OK)
            {
                N2703Helper.n2703CaliDatas.Clear();
                N2703Helper.n2703CaliDatas.ResetBindings();
            }
        }

        /// <summary>
        /// Selects all text on entry, so typing replaces the setpoint instead of inserting into it.
        /// </summary>
        private void NumFlow_Enter(object sender, EventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;
            num.Select(0, num.Text.Length);
        }

        private void Num_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Sends the trimmed free text plus a newline; blank input sends nothing. _SendStatus is
        /// not changed, so the reply is handled under whatever status the last command left.
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxMsg.Text.Trim())) return;
            var msg = textBoxMsg.Text.Trim() + Environment.NewLine;
            UDPClient.Single.SendMsg(msg);
            N2703Helper.isSendMsg = true;
        }

        /// <summary>
        /// isLoop is read elsewhere. While the box is checked, AddDebugMsg also logs every message,
        /// duplicates included.
        /// </summary>
        private void CbReadFlow_CheckedChanged(object sender, EventArgs e)
        {
            N2703Helper.isLoop = cbReadFlow.Checked;
        }

        /// <summary>
        /// Each coefficient is scaled by 10000 and formatted to six digits. Non-negative values get
        /// a leading space so their width matches negatives, which carry a minus sign. For example,
        /// A = 1.2345 sends "CPA 012345" and A = -0.5 sends "CPA-005000".
        /// </summary>
        private void BtnSetPress_Click(object sender, EventArgs e)
        {
            decimal a = numPressA.Value;
            decimal b = numPressB.Value;
            string data = (a * 10000).ToString("000000");

            if (a >= 0)
            {
                data = " " + data;
            }

            string msg = "CPA" + data + Environment.NewLine;
            UDPClient.Single.SendMsg(msg);
            // Blocks the UI thread for 200 ms between the two sends.
            Thread.Sleep(200);

            data = (b * 10000).ToString("000000");
            if (b >= 0)
            {
                data = " " + data;
            }
            msg = "CPB" + data + Environment.NewLine;
            UDPClient.Single.SendMsg(msg);

            N2703Helper.isSendMsg = true;
        }

        /// <summary>
        /// Keeps the caret at the end after any text change; AddDebugMsg then moves it back to the
        /// top, where newer lines are placed.
        /// </summary>
        private void RichTxtMsg_TextChanged(object sender, EventArgs e)
        {
            richTxtMsg.SelectionStart = richTxtMsg.Text.Length;
            richTxtMsg.ScrollToCaret();
        }

        /// <summary>
        /// Adds a reply to the log, newest first. A message is added when looping is on, when its
        /// exact text is not already in the log, or when a command was just sent. isSendMsg is
        /// cleared after every call, so only the first reply after a send bypasses the duplicate
        /// check.
        /// </summary>
        private void AddDebugMsg(string msg)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                if (cbReadFlow.Checked || !richTxtMsg.Text.Contains(msg) || N2703Helper.isSendMsg)
                {
                    // 将最新消息放到首行 后面是下一次进来 重复的消息，所以只限制消息首条数据 2021-11-15
                    richTxtMsg.Text = msg + Environment.NewLine + richTxtMsg.Text;
                }
                N2703Helper.isSendMsg = false;
                richTxtMsg.SelectionStart = 0;
                richTxtMsg.ScrollToCaret();
            });
        }

        private void BtnClean_Click(object sender, EventArgs e)
        {
            richTxtMsg.Clear();
        }

        /// <summary>
        /// Starts reverse calibration with F and status SendF. Unlike BtnCalibration_Click it does
        /// not open the calibration group itself; RefreshCaliData does that when data arrives.
        /// </summary>
        private void BtnReverse_Click(object sender, EventArgs e)
        {
            var msg = "F" + Environment.NewLine;
            N2703Helper._SendStatus = N2703Helper.SendStatus.SendF;
            UDPClient.Single.SendMsg(msg);
            N2703Helper.isSendMsg = true;
        }

        /// <summary>
        /// Reads parameters with CR, waits 200 ms, then asks for the adjust state with A2. coffiMsg
        /// is cleared first, as in ReadCoeffi, but _SendStatus is left unchanged.
        /// </summary>
        private void BtnReadPara_Click(object sender, EventArgs e)
        {
            N2703Helper.coffiMsg = string.Empty;
            var msg = "CR" + Environment.NewLine;
            UDPClient.Single.SendMsg(msg);
            N2703Helper.isSendMsg = true;
            Thread.Sleep(200);
            GetAdjustStauts();
        }

        /// <summary>
        /// L requests a flow reading, and isOnce is set for the helper after the send.
        /// </summary>
        private void BtnReadFlow_Click(object sender, EventArgs e)
        {
            try
            {
                var msg = "L" + Environment.NewLine;
                UDPClient.Single.SendMsg(msg);
                N2703Helper.isOnce = true;
                N2703Helper.isSendMsg = true;
            }
            catch (Exception ex)
            {
                FormMsg.ShowMsg(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Uses the same scaling and sign padding as BtnSetPress_Click, sending CLA, CLB and CLC
        /// 200 ms apart; e.g. B = 0.0123 sends "CLB 000123". Any exception shows its full text.
        /// </summary>
        private void BtnCurve1045_Click(object sender, EventArgs e)
        {
            try
            {
                decimal a = num1045A.Value;
                decimal b = num1045B.Value;
                decimal c = num1045C.Value;
                string data = (a * 10000).ToString("000000");
                if (a >= 0)
                {
                    data = " " + data;
                }
                string msg = "CLA" + data + Environment.NewLine;
                UDPClient.Single.SendMsg(msg);
                Thread.Sleep(200);
                string data1 = (b * 10000).ToString("000000");
                if (b >= 0)
                {
                    data1 = " " + data1;
                }
                msg = "CLB" + data1 + Environment.NewLine;
                UDPClient.Single.SendMsg(msg);
                Thread.Sleep(200);
                string data2 = (c * 10000).ToString("000000");
                if (c >= 0)
                {
                    data2 = " " + data2;
                }
                msg = "CLC" + data2 + Environment.NewLine;
                UDPClient.Single.SendMsg(msg);
                N2703Helper.isSendMsg = true;
            }
            catch (Exception ex)
            {
                FormMsg.ShowMsg(ex.ToString(), false);
            }
        }

        /// <summary>
        /// The lower curve range uses CA, CB and CC with the same scaling and sign padding; e.g. C
        /// = -1.5 sends "CC-015000".
        /// </summary>
        private void BtnCurve010_Click(object sender, EventArgs e)
        {
            try
            {
                decimal a = num010A.Value;
                decimal b = num010B.Value;
                decimal c = num010C.Value;
                string data = (a * 10000).ToString("000000");
                if (a >= 0)
                {
                    data = " " + data;
                }
                string msg = "CA" + data + Environment.NewLine;
                UDPClient.Single.SendMsg(msg);
                Thread.Sleep(200);
                string data1 = (b * 10000).ToString("000000");
                if (b >= 0)
                {
                    data1 = " " + data1;
                }
                msg = "CB" + data1 + Environment.NewLine;
                UDPClient.Single.SendMsg(msg);
                Thread.Sleep(200);
                string data2 = (c * 10000).ToString("000000");
                if (c >= 0)
                {
                    data2 = " " + data2;
                }
                msg = "CC" + data2 + Environment.NewLine;
                UDPClient.Single.SendMsg(msg);
                N2703Helper.isSendMsg = true;
            }
            catch (Exception ex)
            {
                FormMsg.ShowMsg(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Flow is sent in tenths as three digits: 12.5 mL/min becomes "W125" and 1.8 becomes
        /// "W018". Both maxima set in InitialData fit three digits, as 500 and 999.
        /// </summary>
        private void BtnSetFlow_Click(object sender, EventArgs e)
        {
            try
            {
                string data = (numFlow.Value * 10).ToString("000");
                string msg = "W" + data + Environment.NewLine;
                N2703Helper.isSendMsg = true;
                UDPClient.Single.SendMsg(msg);
            }
            catch (Exception ex)
            {
                FormMsg.ShowMsg(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Lets digits, backspace (char 8) and 'n' through and swallows every other key.
        /// </summary>
        private void Txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == 'n')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The threshold is scaled by 10000 into six digits with no sign padding; e.g. 0.015 psig
        /// sends "CD000150".
        /// </summary>
        private void BtnLeakThreshold_Click(object sender, EventArgs e)
        {
            try
            {
                string data = (numLeakThreshold.Value * 10000).ToString("000000");
                string msg = "CD" + data + Environment.NewLine;
                N2703Helper.isSendMsg = true;
                UDPClient.Single.SendMsg(msg);
            }
            catch (Exception ex)
            {
                FormMsg.ShowMsg(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Starts calibration with B and switches to the narrow layout, so the calibration grid is
        /// visible while rows arrive.
        /// </summary>
        private void BtnCalibration_Click(object sender, EventArgs e)
        {
            string msg = "B" + Environment.NewLine;
            N2703Helper.isSendMsg = true;
            UDPClient.Single.SendMsg(msg);
            groupBox2.Width = 265;
            groupBox3.Visible = true;
        }

        /// <summary>
        /// Asks for confirmation with the ParameterClean text before sending C0; cancelling sends
        /// nothing.
        /// </summary>
        private void BtnParaClean_Click(object sender, EventArgs e)
        {
            try
            {
                if ((FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.ParameterClean))) != DialogResult.OK) return;
                string msg = "C0" + Environment.NewLine;
                N2703Helper.isSendMsg = true;
                UDPClient.Single.SendMsg(msg);
            }
            catch (Exception ex)
            {
                FormMsg.ShowMsg(ex.ToString(), false);
            }
        }
    }
}
