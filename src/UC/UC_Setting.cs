/*
 * Holds the sampler's run settings panel: it turns the user's inputs into the fixed-width run-time
 * and flow strings kept on N2703Helper, then builds and sends the device commands. Two modes share
 * those strings. In custom mode the flow and time are entered directly (Num_ValueChanged).
 * Otherwise flow is derived from volume, time, elevation-based pressure and end pressure
 * (Parameter_Changed). The constructor and InitialEvent store this panel's methods as delegates on
 * N2703Helper, so helper code can refresh the panel, log messages or trigger SendParameter later.
 * The final send goes through BtnSave_Click, then the optional leak check ('Q') or serial number
 * ('H') step, then the 'R' run message.
 */
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;
using Lornenix.UDPHelper;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Lornenix.UC
{
    public partial class UC_Setting : DockContent
    {
        bool textSelected;

        #region MyRegion
        /// <summary>
        /// Three-character and two-character pressure fields appended to the run message for
        /// is133Version devices. Num_ValueChanged resets them to zeros in custom mode. The computed
        /// paths fill them from the atmosphere and end-pressure values.
        /// </summary>
        private string m_p1 = "000";
        private string m_endPressure = "00";
        /// <summary>
        /// The DockContent is built without a close button. Its Load handler wires all control
        /// events, so the handlers stay detached until the panel first loads.
        /// </summary>
        public UC_Setting()
        {
            InitializeComponent();
            Dock = DockStyle.None;
            CloseButton = false;
            CloseButtonVisible = false;
            Load += UC_Setting_Load;
            Enter += UC_Setting_Enter;
            // These are plain assignments, so a later UC_Setting instance would replace this one
            // as the target of the helper's callbacks.
            N2703Helper.Action_RefreshFlowMax = new Action(RefreshFlowMax);
            N2703Helper.Action_SetFlowToZero = new Action(SetFlowToZero);
            N2703Helper.Action_RefreshLanguage = new Action(InitialLangs);
        }
        /// <summary>
        /// Re-applies limits and texts each time the panel gains focus, because the device type or
        /// language may have changed while it was inactive.
        /// </summary>
        private void UC_Setting_Enter(object sender, EventArgs e)
        {
            RefreshFlowMax();
            InitialLangs();
        }

        /// <summary>
        /// Runs through N2703Helper.UpdateUI, so the helper can call it from a non-UI thread. Every
        /// visible caption is looked up again from the current language, and the end-pressure label
        /// gets the current unit name.
        /// </summary>
        private void InitialLangs()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                #region fill text
                TabText = N2703Helper.GetLangsText(LangsEnum.Sample);
                groupBox1.Text = N2703Helper.GetLangsText(LangsEnum.Parameter);
                groupBoxMsg.Text = N2703Helper.GetLangsText(LangsEnum.Message);
                btnSyncTime.Text = N2703Helper.GetLangsText(LangsEnum.SyncTime);
                lblStartDate.Text = N2703Helper.GetLangsText(LangsEnum.StartDate);

                groupBoxFlowTime.Text = N2703Helper.GetLangsText(LangsEnum.FlowAndTime);
                radioDefault.Text = N2703Helper.GetLangsText(LangsEnum.Default);
                radioCustom.Text = cbCustom.Text = N2703Helper.GetLangsText(LangsEnum.Custom);
                lblFlow_new.Text = N2703Helper.GetLangsText(LangsEnum.Flow) + "(mL/min)";
                lblTime.Text = lblTime_new.Text = N2703Helper.GetLangsText(LangsEnum.Time) + "(" + N2703Helper.GetLangsText(LangsEnum.Hour) + ")";

                btnLeakCheck.Text = N2703Helper.GetLangsText(LangsEnum.LeakCheck);
                lblEndPress.Text = N2703Helper.GetLangsText(LangsEnum.EndPressure) + "(" + N2703Helper.GetUnitName() + ")";
                btnSave.Text = N2703Helper.GetLangsText(LangsEnum.SendParameter);
                lblElevation.Text = N2703Helper.GetLangsText(LangsEnum.Elevation);
                lblVolume.Text = N2703Helper.GetLangsText(LangsEnum.Volume);
                lblSN.Text = N2703Helper.GetLangsText(LangsEnum.SN);
                cbTrigger.Text = N2703Helper.GetLangsText(LangsEnum.Trigger);
                #endregion
            });
        }
        /// <summary>
        /// Zeros all four numeric inputs. In custom mode this fires Num_ValueChanged, which in turn
        /// writes "000" to flowset.
        /// </summary>
        private void SetFlowToZero()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                numFlow_new.Value = numTime.Value = num_volume.Value = numTime_new.Value = 0;
            });
        }
        /// <summary>
        /// Applies the device's upper limits to the time and flow inputs and marks on the helper
        /// that limits have been set.
        /// </summary>
        private void RefreshFlowMax()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                // Runs longer than 99 hours need a three-digit hour field, which is what
                // IsOverHundred == 1 selects elsewhere; hence 168 hours here against 36 otherwise.
                numTime.Maximum = numTime_new.Maximum =
                                            N2703Helper.n2703Setting.IsOverHundred == 1 ? 168 : 36;
                // Applied after the line above on purpose, so the 24-hour limit wins whenever
                // isSendVersionflag is set.
                if (N2703Helper.isSendVersionflag)
                {
                    numTime.Maximum = numTime_new.Maximum = 24;
                }
                numFlow_new.Maximum = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? 50 : 99.9m;
                // Pulls an existing flow value down to the new limit, for example 80.0 becomes 50
                // when the limit drops to 50.
                if (numFlow_new.Value > numFlow_new.Maximum)
                {
                    numFlow_new.Value = numFlow_new.Maximum;
                }
                N2703Helper.IsSetMaxValue = true;

                cbTrigger.Visible = N2703Helper.IsShow5VTrigger;
            });
        }
        private void UC_Setting_Load(object sender, EventArgs e)
        {
            Initial();
        }
        /// <summary>
        /// The order matters: InitialData sets combo indices and the start date before InitialEvent
        /// attaches the handlers. Those assignments therefore do not trigger a recalculation, and
        /// InitialData calls RadioCustom_CheckedChanged itself instead.
        /// </summary>
        private void Initial()
        {
            InitialLangs();
            InitialData();
            InitialEvent();
        }
        /// <summary>
        /// Custom flow and time inputs go to Num_ValueChanged. Volume, time, elevation and end
        /// pressure go to Parameter_Changed. Changing any one of them rebuilds N2703Helper.flowset
        /// and runTimes straight away.
        /// </summary>
        private void InitialEvent()
        {
            cbCustom.CheckedChanged += RadioCustom_CheckedChanged;
            btnSyncTime.Click += BtnSyncTime_Click;
            btnSave.Click += BtnSave_Click;
            numFlow_new.ValueChanged += Num_ValueChanged;
            numTime_new.ValueChanged += Num_ValueChanged;
            numTime.ValueChanged += Parameter_Changed;
            richTextBoxMsg.TextChanged += RichTextBoxMsg_TextChanged;
            num_volume.ValueChanged += Parameter_Changed;
            cbEndPressure.SelectedIndexChanged += Parameter_Changed;
            cbElevation.SelectedIndexChanged += Parameter_Changed;
            btnLeakCheck.Click += BtnLeakCheck_Click;
            txtSN.KeyPress += TxtSN_KeyPress;
            txtSN.TextChanged += TxtSN_TextChanged;
            cbTrigger.CheckedChanged += CbTrigger_CheckedChanged;

            // These delegates let helper code add log lines, toggle the send button, rebuild the
            // end-pressure list, show the serial number field, send the run message, show the
            // loading overlay, recompute the run info and follow the running status on the leak
            // check button.
            N2703Helper.Action_AddMsg = AddMsg;
            N2703Helper.Action_RefreshSendButton = RefreshSendButton;
            N2703Helper.Action_RefreshEndPress = RefreshEndPress;
            N2703Helper.Action_RefreshSN = RefreshSN; 
            N2703Helper.Action_SendPara = SendParameter;
            N2703Helper.Action_RefreshInitial = RefreshInitial;
            N2703Helper.Action_RefreshRunInfo = RefreshRunInfo;
            N2703Helper.Action_RefreshLeakBtn = RefreshLeakBtn;
        }

        /// <summary>
        /// With the 5V trigger on, the start date is ignored. BtnSave_Click skips its past-date
        /// check, and SendParameter sends a fixed placeholder instead of the date and time fields.
        /// </summary>
        private void CbTrigger_CheckedChanged(object sender, EventArgs e)
        {
            N2703Helper.Is5VTrigger = cbTrigger.Checked;
            dateTimePickerStartDate.Enabled = !cbTrigger.Checked;
        }

        /// <summary>
        /// Recomputes flowset and runTimes from the current inputs; the null arguments are never
        /// read.
        /// </summary>
        private void RefreshRunInfo()
        {
            Parameter_Changed(null, null);
        }

        /// <summary>
        /// When enable is false, the loading panel is docked to fill its group box and covers the
        /// inputs. When enable is true it is hidden and undocked.
        /// </summary>
        private void RefreshInitial(bool enable)
        {
            N2703Helper.UpdateUI(this, () =>
             {
                 if (!enable)
                 {
                     panelLoading.Dock = DockStyle.Fill;
                     panelLoading.Visible = true;
                 }
                 else
                 {
                     panelLoading.Dock = DockStyle.None;
                     panelLoading.Visible = false;
                 }
             });           
        }

        /// <summary>
        /// While the helper reports a running state, the leak check button is disabled and grey and
        /// its caption gains a sampling suffix. Otherwise it is restored.
        /// </summary>
        private void RefreshLeakBtn()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                if (N2703Helper._RunningStatus == N2703Helper.RunningStatus.running)
                {
                    btnLeakCheck.Enabled = false;
                    btnLeakCheck.BackColor = Color.Gray;
                    btnLeakCheck.Text = N2703Helper.GetLangsText(LangsEnum.LeakCheck) + "(" + N2703Helper.GetLangsText(LangsEnum.Sampling) + ")";
                }
                else
                {
                    btnLeakCheck.Enabled = true;
                    btnLeakCheck.BackColor = Color.DeepSkyBlue;
                    btnLeakCheck.Text = N2703Helper.GetLangsText(LangsEnum.LeakCheck);
                }
            });
        }

        /// <summary>
        /// Strips CJK ideographs from the serial number as it is typed or pasted. The caret moves
        /// to the end because replacing Text resets it.
        /// </summary>
        private void TxtSN_TextChanged(object sender, EventArgs e)
        {
            string input = txtSN.Text;
            string filtered = FilterNonChineseCharacters(input);

            if (filtered != input)
            {
                txtSN.TextChanged -= TxtSN_TextChanged; // 先解除事件绑定，防止死循环
                txtSN.Text = filtered;
                txtSN.SelectionStart = filtered.Length;
                txtSN.TextChanged += TxtSN_TextChanged; // 重新绑定
            }
        }
        /// <summary>
        /// Removes every character in the range U+4E00 to U+9FA5; all other characters pass
        /// through.
        /// </summary>
        private string FilterNonChineseCharacters(string input)
        {
            return Regex.Replace(input, @"[\u4e00-\u9fa5]", string.Empty);
        }
        private void TxtSN_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), "[\u4e00-\u9fa5]"))
            {
                e.Handled = true; // 忽略中文字符
            }
        }
        /// <summary>
        /// Sends a standalone leak check ('Q') after confirmation. The result comes back through
        /// the helper, which is why the send button is disabled here and re-enabled by the helper.
        /// </summary>
        private void BtnLeakCheck_Click(object sender, EventArgs e)
        {
            if (N2703Helper.isConnection == false)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.IsLeakCheck)) == DialogResult.OK)
            {
                // isSendMsg makes the next AddMsg entry appear even if it duplicates an existing
                // line. isAwaitingLeakResult and SendQ tell the reply handler what the device is
                // answering.
                N2703Helper.isSendMsg = true;
                N2703Helper.isAwaitingLeakResult = true;
                N2703Helper._SendStatus = N2703Helper.SendStatus.SendQ;
                UDPClient.Single.SendMsg("Q" + Environment.NewLine);

                N2703Helper.Action_RefreshSendButton?.Invoke(false);
                N2703Helper.Action_RefreshWarning?.Invoke(false);
            }
        }

        /// <summary>
        /// The disabled state doubles as the "waiting for leak result" indicator, so its caption
        /// changes along with its colour.
        /// </summary>
        private void RefreshSendButton(bool isEnable)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                btnSave.Enabled = isEnable;
                btnSave.BackColor = isEnable ? Color.Chartreuse : Color.Gray;
                btnSave.Text = isEnable ? N2703Helper.GetLangsText(LangsEnum.SendParameter) : N2703Helper.GetLangsText(LangsEnum.WaitLeak);
            });
        }
        /// <summary>
        /// Shows or hides the serial number label and box together, and re-applies whether the 5V
        /// trigger option is offered.
        /// </summary>
        private void RefreshSN(bool obj)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                lblSN.Visible = txtSN.Visible = obj;
                cbTrigger.Visible = N2703Helper.IsShow5VTrigger;
            });          
        }
        /// <summary>
        /// Shows or hides the pressure readout and, separately, syncs the serial number field with
        /// N2703Helper.isHaveSN.
        /// </summary>
        private void RefreshActPressure(bool obj)
        {
            N2703Helper.UpdateUI(this, () =>
             {
                 lblAct_P.Visible = obj;
                 lblSN.Visible = txtSN.Visible = N2703Helper.isHaveSN;
             });
        }
        /// <summary>
        /// Rebuilds the end-pressure choices for a unit index and keeps the user's position in the
        /// list where possible.
        /// </summary>
        private void RefreshEndPress(int index)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                // Captured before Items.Clear, which discards the selection.
                var curIndex = cbEndPressure.SelectedIndex;

                cbEndPressure.Items.Clear();
                cbEndPressure.Items.AddRange(N2703Helper.GetEndPressDisplayItems(index));
                lblEndPress.Text = N2703Helper.GetLangsText(LangsEnum.EndPressure) + "(" + N2703Helper.GetUnitName(index) + ")";
                // Index 1 shows the rounded fixed value ±1.53; every other index shows ±0.75.
                if (index == 1)
                {
                    lblFluctuate.Text = $"±{Math.Round(1.527015, 2, MidpointRounding.AwayFromZero)}";
                }
                else
                {
                    lblFluctuate.Text = "±0.75";
                }
                // Restores the previous position only if the new list still has that many entries.
                // Otherwise it falls back to the first entry, and leaves no selection when the
                // list is empty.
                if (curIndex >= 0 && curIndex < cbEndPressure.Items.Count)
                    cbEndPressure.SelectedIndex = curIndex;
                else
                {
                    if (cbEndPressure.Items.Count > 0)
                        cbEndPressure.SelectedIndex = 0;
                }
                cbEndPressure.Refresh();
            });
        }

        private void RefreshInterval(bool isVisible)
        {
            N2703Helper.UpdateUI(this, () =>
            {
            });
        }

        /// <summary>
        /// Sends the stored sampling interval as "CI" followed by the value, for example "CI5" for
        /// an interval of 5, and logs a line with isAddMsg set so it is never dropped as a
        /// duplicate.
        /// </summary>
        private void BtnInterval_Click(object sender, EventArgs e)
        {
            if (N2703Helper.isConnection == false)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            string msg = string.Format("CI{0}", N2703Helper.n2703Setting.Interval) + Environment.NewLine;
            UDPClient.Single.SendMsg(msg);
            AddMsg("Save Interval Send Success", true);
        }

        /// <summary>
        /// Keeps the caret and view at the end of the log on every change. AddMsg then moves them
        /// back to the top after inserting its line.
        /// </summary>
        private void RichTextBoxMsg_TextChanged(object sender, EventArgs e)
        {
            richTextBoxMsg.SelectionStart = richTextBoxMsg.Text.Length;
            richTextBoxMsg.ScrollToCaret();
        }

        /// <summary>
        /// Prepends a timestamped line, so the newest message is always first. It then mirrors the
        /// whole log to any listener registered as Action_RefreshMsg.
        /// </summary>
        private void AddMsg(string msg, bool isAddMsg)
        {
            N2703Helper.UpdateUI(this, () =>
            {
                // A message already present in the log is skipped, unless a command was just sent
                // (isSendMsg) or the caller forces it (isAddMsg).
                if (richTextBoxMsg.Text.Contains(msg) == false || N2703Helper.isSendMsg || isAddMsg)
                {
                    string oldText = richTextBoxMsg.Text;
                    richTextBoxMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ": " + msg + Environment.NewLine + oldText;
                }
                // The flag is cleared after one message, so only the first reply after a send
                // bypasses the duplicate check.
                N2703Helper.isSendMsg = false;
                richTextBoxMsg.SelectionStart = 0;
                richTextBoxMsg.ScrollToCaret();

                N2703Helper.Action_RefreshMsg?.Invoke(richTextBoxMsg.Text);
            });
        }
        /// <summary>
        /// Custom-mode conversion. Both inputs are rounded to one decimal place, and the label is
        /// reset to black in case an earlier computed flow was shown in red as invalid.
        /// </summary>
        private void Num_ValueChanged(object sender, EventArgs e)
        {
            lblFlowTime.ForeColor = Color.Black;
            lblFlowTime.Text = string.Format("{0}:{1}(mL/min)" +
                "{2}:{3}({4})",
                N2703Helper.GetLangsText(LangsEnum.Flow), Math.Round(numFlow_new.Value, 1, MidpointRounding.AwayFromZero),
                N2703Helper.GetLangsText(LangsEnum.Time), Math.Round(numTime_new.Value, 1, MidpointRounding.AwayFromZero),
                N2703Helper.GetLangsText(LangsEnum.Hour));

            // Flow is sent in tenths of mL/min, zero-padded to three digits: 12.5 becomes "125"
            // and 5.0 becomes "050".
            N2703Helper.flowset = ((int)(Math.Round(numFlow_new.Value, 1, MidpointRounding.AwayFromZero) * 10)).ToString().PadLeft(3, '0');

            // Hours are converted to whole minutes, then split into hours and minutes. For example
            // 1.5 h is 90 minutes, giving "0130", or "00130" when the hour field has three digits.
            int intTime = (int)(Math.Round(numTime_new.Value, 1, MidpointRounding.AwayFromZero) * 60);
            if (N2703Helper.n2703Setting.IsOverHundred == 1)
            {
                N2703Helper.runTimes = string.Format("{0}", intTime / 60).PadLeft(3, '0') + string.Format("{0}", intTime % 60).PadLeft(2, '0');
            }
            else
            {
                N2703Helper.runTimes = string.Format("{0}", intTime / 60).PadLeft(2, '0') + string.Format("{0}", intTime % 60).PadLeft(2, '0');
            }
            // Custom mode carries no pressure data, so the pressure fields used by is133Version
            // messages are zeroed.
            m_p1 = "000";
            m_endPressure = "00";
        }

        /// <summary>
        /// Reads runTimes back as hours, whichever hour width is used. The last two characters are
        /// minutes and the rest are hours: "02430" gives 24.5 and "3600" gives 36.0. Empty gives 0.
        /// </summary>
        private double GetRealRunTime()
        {
            if (string.IsNullOrEmpty(N2703Helper.runTimes))
            {
                return 0;
            }
            int minute = int.Parse(N2703Helper.runTimes.Substring(N2703Helper.runTimes.Length - 2));
            int hour = int.Parse(N2703Helper.runTimes.Substring(0, N2703Helper.runTimes.Length - 2));

            return hour + (minute * 1.0d / 60);
        }
        /// <summary>
        /// Reverses the tenths encoding: "125" gives 12.5 mL/min. Empty gives 0.
        /// </summary>
        private double GetRealRunFlow()
        {
            if (string.IsNullOrEmpty(N2703Helper.flowset))
            {
                return 0;
            }
            return Convert.ToDouble(N2703Helper.flowset) / 10;
        }

        /// <summary>
        /// Shows the stored atmospheric pressure, rounded to two decimals, in the current unit.
        /// Unit 2 shows it unchanged as psia. Unit 0 subtracts 14.7 and labels it psig. Any other
        /// unit subtracts 14.7 and divides by 0.491154 for inHg.
        /// </summary>
        private void ShowAct_Press()
        {
            double pressure = (double)N2703Helper.n2703Setting.AtmPressure;
            pressure = Math.Round(pressure, 2, MidpointRounding.AwayFromZero);
            if (N2703Helper.n2703Setting.Unit == 2)
            {
                lblAct_P.Text = pressure.ToString("F2") + " psia";
            }
            else if (N2703Helper.n2703Setting.Unit == 0)
            {
                pressure = pressure - 14.7;
                lblAct_P.Text = pressure.ToString("F2") + " psig";
            }
            else
            {
                pressure = pressure - 14.7;
                lblAct_P.Text = (pressure / 0.491154).ToString("F2") + " inHg";
            }
        }
        /// <summary>
        /// Copies the elevation and end-pressure selections into the shared settings.
        /// Parameter_Changed calls it before reading AtmPressure and EndPressIndex, so the flow it
        /// computes uses the current selections.
        /// </summary>
        private void ApplyElevationAndEndPressure(object sender, EventArgs e)
        {
            // The change is detected before ElevationIndex is overwritten. A repeated call with
            // the same elevation therefore skips the pressure refresh, the database write and the
            // list rebuild.
            bool elevationChanged = N2703Helper.n2703Setting.ElevationIndex != cbElevation.SelectedIndex;
            N2703Helper.n2703Setting.ElevationIndex = cbElevation.SelectedIndex;

            N2703Helper.n2703Setting.EndPressIndex = cbEndPressure.SelectedIndex;
            // Only an elevation change recomputes atmospheric pressure and saves the
            // configuration. Changing the end pressure alone is stored in memory only.
            if (elevationChanged)
            {
                N2703Helper.RefreshAtmPressure();
                N2703DB.AddorUpdateN2703Cfg(N2703Helper.n2703Setting);
            }
            ShowAct_Press();
            // With unit 2 the end-pressure list is rebuilt after an elevation change.
            // RefreshEndPress keeps the previous selection if it is still in range.
            if (elevationChanged && N2703Helper.n2703Setting.Unit == 2)
            {
                RefreshEndPress(2);
            }
        }

        /// <summary>
        /// Computed-mode conversion: derives the flow needed to collect the chosen volume in the
        /// chosen time, with a correction from pressure.
        /// </summary>
        private void Parameter_Changed(object sender, EventArgs e)
        {
            // In custom mode the volume, elevation and pressure inputs are ignored and the
            // directly entered flow and time are encoded instead.
            if (cbCustom.Checked)
            {
                Num_ValueChanged(null, null);
                return;
            }

            // A zero volume or time yields the all-zero strings that BtnSave_Click rejects as
            // unset. The run-time string is five characters when the hour field has three digits.
            if (numTime.Value == 0 || num_volume.Value == 0)
            {
                N2703Helper.flowset = "000";
                N2703Helper.runTimes = N2703Helper.n2703Setting.IsOverHundred == 1 ? "00000" : "0000";
            }
            else
            {
                double d_volume, d_time, d_p1, d_endPressure;
                d_volume = Convert.ToDouble(num_volume.Value);
                // Must run before d_p1 and d_endPressure are read, because it stores the selected
                // indices and may refresh AtmPressure.
                ApplyElevationAndEndPressure(null, null);
                d_time = Convert.ToDouble(numTime.Value * 60);
                d_p1 = (double)N2703Helper.n2703Setting.AtmPressure;
                d_endPressure = Convert.ToSingle(N2703Helper.Arr_PSI[N2703Helper.n2703Setting.EndPressIndex], CultureInfo.InvariantCulture);
                // Volume in litres × 1000 gives mL, which is scaled by (end pressure + atmospheric
                // pressure) / 14.69 and divided by minutes. For example, 6 L over 24 h (1440 min)
                // with a pressure sum of 14.69 gives 6000 / 1440 = 4.17, rounded to 4.2 mL/min.
                double flow = Math.Round(d_volume * 1000 * ((d_endPressure + d_p1) / 14.69) / d_time, 1, MidpointRounding.AwayFromZero);
                double MaxFlow = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? 50 : 99.9;
                // A flow above the device limit is shown in red as invalid and zeroed, so the send
                // is blocked until the inputs change. BtnSave_Click accepts "0000" as unset
                // whatever the hour width.
                if (flow > MaxFlow)
                {
                    lblFlowTime.Text = string.Format("{0}:{1}(mL/min) {2}", N2703Helper.GetLangsText(LangsEnum.Flow), flow, N2703Helper.GetLangsText(LangsEnum.Invalid));
                    lblFlowTime.ForeColor = Color.Red;
                    N2703Helper.flowset = "000";
                    N2703Helper.runTimes = "0000";
                }
                else
                {
                    SetRunTime();
                    // Atmospheric pressure in tenths, three digits: 14.69 rounds to 14.7 and
                    // becomes "147". End pressure uses its absolute value in tenths, two digits:
                    // -3 becomes "30".
                    m_p1 = (Math.Round(Math.Abs(d_p1), 1, MidpointRounding.AwayFromZero) * 10).ToString().PadLeft(3, '0');
                    m_endPressure = (Math.Round(Math.Abs(d_endPressure), 1, MidpointRounding.AwayFromZero) * 10).ToString().PadLeft(2, '0');

                    // Same tenths encoding as custom mode: 4.2 becomes "042".
                    N2703Helper.flowset = (flow * 10).ToString().PadLeft(3, '0');
                    lblFlowTime.ForeColor = Color.Black;
                    lblFlowTime.Text = string.Format("{0}:{1}(mL/min)" +
                        "{2}:{3}({4})",
                        N2703Helper.GetLangsText(LangsEnum.Flow), flow,
                        N2703Helper.GetLangsText(LangsEnum.Time), d_time / 60,
                        N2703Helper.GetLangsText(LangsEnum.Hour));
                }
            }
        }
        /// <summary>
        /// Maps a preset label to a volume and duration and then applies the same flow formula as
        /// Parameter_Changed. English and Chinese labels share each case, and the preset run-time
        /// strings always use the four-digit form.
        /// </summary>
        private void CmbDefault_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDefault.SelectedIndex == -1 || radioCustom.Checked)
            {
                N2703Helper.flowset = "000";
                N2703Helper.runTimes = N2703Helper.n2703Setting.IsOverHundred == 1 ? "00000" : "0000";
            }
            else
            {
                int d_volume = 0;
                double d_time = 0;
                switch (cmbDefault.SelectedItem.ToString())
                {
                    case "1Hour-3L":
                    case "1小时-3L":
                        d_volume = 3;
                        d_time = 60;
                        N2703Helper.runTimes = "0100";
                        break;
                    case "1Hour-6L":
                    case "1小时-6L":
                        d_volume = 6;
                        d_time = 60;
                        N2703Helper.runTimes = "0100";
                        break;
                    case "3小时-3L":
                    case "3Hours-3L":
                        d_volume = 3;
                        d_time = 180;
                        N2703Helper.runTimes = "0300";
                        break;
                    case "8小时-3L":
                    case "8Hours-3L":
                        d_volume = 3;
                        d_time = 480;
                        N2703Helper.runTimes = "0800";
                        break;
                    case "16Hours-3L":
                    case "16小时-3L":
                        d_volume = 3;
                        d_time = 960;
                        N2703Helper.runTimes = "1600";
                        break;
                    case "24Hours-3L":
                    case "24小时-3L":
                        d_volume = 3;
                        d_time = 1440;
                        N2703Helper.runTimes = "2400";
                        break;
                    case "3小时-6L":
                    case "3Hours-6L":
                        d_volume = 6;
                        d_time = 180;
                        N2703Helper.runTimes = "0300";
                        break;
                    case "8小时-6L":
                    case "8Hours-6L":
                        d_volume = 6;
                        d_time = 480;
                        N2703Helper.runTimes = "0800";
                        break;
                    case "16Hours-6L":
                    case "16小时-6L":
                        d_volume = 6;
                        d_time = 960;
                        N2703Helper.runTimes = "1600";
                        break;
                    case "24Hours-6L":
                    case "24小时-6L":
                        d_volume = 6;
                        d_time = 1440;
                        N2703Helper.runTimes = "2400";
                        break;
                    case "36小时-3L":
                    case "36Hours-3L":
                        d_volume = 3;
                        d_time = 2160;
                        N2703Helper.runTimes = "3600";//指36小时
                        break;
                    default:
                        break;
                }

                // The same pressure correction as in Parameter_Changed. Here the stored indices
                // are read as they are, without first copying the combo selections.
                double d_p1 = (double)N2703Helper.n2703Setting.AtmPressure;
                double d_endPressure = Convert.ToSingle(N2703Helper.Arr_PSI[N2703Helper.n2703Setting.EndPressIndex], CultureInfo.InvariantCulture);
                double flow = Math.Round((d_volume * 1000 * ((d_endPressure + d_p1) / 14.69)) / d_time, 1, MidpointRounding.AwayFromZero);
                double MaxFlow = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? 50 : 99.9;
                if (flow > MaxFlow)
                {
                    lblFlowTime.Text = string.Format("{0}:{1}(mL/min) {2}", N2703Helper.GetLangsText(LangsEnum.Flow), flow, N2703Helper.GetLangsText(LangsEnum.Invalid));
                    lblFlowTime.ForeColor = Color.Red;
                    N2703Helper.flowset = "000";
                    N2703Helper.runTimes = "0000";
                    return;
                }
                else
                {
                    m_p1 = (Math.Round(Math.Abs(d_p1), 1, MidpointRounding.AwayFromZero) * 10).ToString().PadLeft(3, '0');
                    m_endPressure = (Math.Round(Math.Abs(d_endPressure), 1, MidpointRounding.AwayFromZero) * 10).ToString().PadLeft(2, '0');
                    N2703Helper.flowset = (flow * 10).ToString().PadLeft(3, '0');

                    lblFlowTime.Text = string.Format("{0}:{1}(mL/min)" +
                        "{2}:{3}({4})",
                        N2703Helper.GetLangsText(LangsEnum.Flow), flow,
                        N2703Helper.GetLangsText(LangsEnum.Time), d_time / 60,
                        N2703Helper.GetLangsText(LangsEnum.Hour));
                }
            }
        }

        /// <summary>
        /// Validates everything before any command is sent: connection, start date, serial number,
        /// non-zero encoded values, and the device's time and flow limits. Each failure shows a
        /// message and stops.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (N2703Helper.isConnection == false)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            // A start time in the past is rejected, unless the run is started by the 5V trigger.
            if (dateTimePickerStartDate.Value < DateTime.Now && !N2703Helper.Is5VTrigger)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.EarlierDate), false);
                return;
            }
            // When the device takes a serial number, it must be non-blank and contain at least one
            // letter or digit.
            if (N2703Helper.isHaveSN)
            {
                string tempStr = txtSN.Text.Trim();
                if (string.IsNullOrEmpty(tempStr))
                {
                    FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NotBeNull), false);
                    return;
                }
                if (!tempStr.ToCharArray().Any(t => char.IsLetterOrDigit(t)))
                {
                    FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.CheckInput) + ":" + N2703Helper.GetLangsText(LangsEnum.SN), false);
                    return;
                }
            }

            // Formatting with ":00" and parsing again drops the seconds, so the stored start time
            // is on a whole minute.
            N2703Helper.n2703Setting.StartData = Convert.ToDateTime(dateTimePickerStartDate.Value.ToString("yyyy-MM-dd HH:mm:00"));
            N2703Helper.n2703Setting.Flow = numFlow_new.Value;
            N2703Helper.n2703Setting.Time = numTime.Value;
            N2703Helper.n2703Setting.RunIndex = cmbDefault.SelectedIndex;
            N2703Helper.n2703Setting.RunWay = cbCustom.Checked ? 0 : 1;

            // All-zero strings come from a zero input or a flow over the limit. The message names
            // Flow, Time or, failing those, Volume as the likely cause.
            if (N2703Helper.flowset.Equals("000") || N2703Helper.runTimes.Equals("0000") || N2703Helper.runTimes.Equals("00000"))
            {
                string tempVal;
                if (numFlow_new.Value == 0 && cbCustom.Checked) tempVal = N2703Helper.GetLangsText(LangsEnum.Flow);
                else if ((numTime.Value == 0 && !cbCustom.Checked) || (numTime_new.Value == 0 && cbCustom.Checked)) tempVal = N2703Helper.GetLangsText(LangsEnum.Time);
                else tempVal = N2703Helper.GetLangsText(LangsEnum.Volume);

                FormMsg.ShowMsg(tempVal + N2703Helper.GetLangsText(LangsEnum.ParaError), false);
                return;
            }
            double MaxFlow = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? 50 : 99.9;
            // Each limit is one tenth above the real maximum, so a run of exactly 168, 24 or 36
            // hours passes the strict greater-than test.
            double maxRunTime = 168.1;

            if (N2703Helper.isOldVersion)
            {
                maxRunTime = 24.1;
            }
            else if (N2703Helper.n2703Setting.IsOverHundred == 0)
            {
                maxRunTime = 36.1;
            }
            if (GetRealRunTime() > maxRunTime)
            {
                double curMax = maxRunTime - 0.1;
                FormMsg.ShowMsg(N2703Helper.n2703Setting.Langs == 0 ? string.Format("当前设备最大运行时间为{0}h，请重新设置运行信息", curMax) : string.Format("Current device max run time is {0}h,Please set new run Info", curMax), false);
                return;
            }
            if (GetRealRunFlow() > MaxFlow)
            {
                FormMsg.ShowMsg(N2703Helper.n2703Setting.Langs == 0 ? string.Format("当前设备最大运行流速为{0}mL/min，请重新设置运行信息", MaxFlow) : string.Format("Current device max run flow is {0}mL/min,Please set new run Info", MaxFlow), false);
                return;
            }

            // Sending may be deferred to a leak check or a serial number step; see
            // LeakCheckOrSendParameter.
            LeakCheckOrSendParameter();

            N2703Helper.isSendMsg = true;
        }
        /// <summary>
        /// Encodes numTime as hours and minutes, like Num_ValueChanged but without rounding first:
        /// 2.5 h becomes "0230", or "00230" with a three-digit hour field.
        /// </summary>
        private void SetRunTime()
        {
            int intTime = (int)(numTime.Value * 60);
            if (N2703Helper.n2703Setting.IsOverHundred == 1)
            {
                N2703Helper.runTimes = string.Format("{0}", intTime / 60).PadLeft(3, '0') + string.Format("{0}", intTime % 60).PadLeft(2, '0');
            }
            else
            {
                N2703Helper.runTimes = string.Format("{0}", intTime / 60).PadLeft(2, '0') + string.Format("{0}", intTime % 60).PadLeft(2, '0');
            }
        }
        /// <summary>
        /// Chooses the first command of the send sequence. This method itself sends at most one
        /// command. The 'R' run message is sent here only when there is no serial number, and
        /// otherwise stays with the helper through the Action_SendPara delegate.
        /// </summary>
        private void LeakCheckOrSendParameter()
        {
            // The leak check is offered only when the settings require it and none has passed yet.
            // Declining continues as if none were required.
            if (N2703Helper.n2703Setting.NeedLeakCheck == 1 && N2703Helper.isLeakCheck == false)
            {
                if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.WhetherLeakCheck), false) == DialogResult.OK)
                {
                    btnSave.Enabled = false;
                    btnSave.BackColor = Color.Gray;
                    N2703Helper.isAwaitingLeakResult = true;

                    N2703Helper._SendStatus = N2703Helper.SendStatus.SendQ;

                    UDPClient.Single.SendMsg("Q" + Environment.NewLine);
                    N2703Helper.Action_RefreshWarning?.Invoke(false);
                }
                else
                {
                    if (N2703Helper.isHaveSN)
                    {
                        // '#' ends the serial number field, so any '#' typed by the user becomes
                        // '$'. For example, "AB#1" is sent as "HAB$1#". The message is also kept
                        // in N2703Helper.msg with status SendSN.
                        string msgSN = "H" + txtSN.Text.Trim().Replace("#", "$") + "#" + Environment.NewLine;
                        N2703Helper._SendStatus = N2703Helper.SendStatus.SendSN;
                        N2703Helper.msg = msgSN;
                        UDPClient.Single.SendMsg(msgSN);
                        return;
                    }
                    SendParameter();
                }
            }
            else
            {
                if (N2703Helper.isHaveSN)
                {
                    string msgSN = "H" + txtSN.Text.Trim().Replace("#", "$") + "#" + Environment.NewLine;
                    N2703Helper._SendStatus = N2703Helper.SendStatus.SendSN;
                    N2703Helper.msg = msgSN;
                    UDPClient.Single.SendMsg(msgSN);
                    return;
                }
                SendParameter();
            }
        }

        private void RefreshMaxValue(bool obj)
        {
        }
        /// <summary>
        /// Builds the 'R' run message from the stored start time and the encoded runTimes and
        /// flowset, in one of four layouts chosen by the helper's version flags.
        /// </summary>
        private void SendParameter()
        {
            var start = N2703Helper.n2703Setting.StartData;
            if (N2703Helper.isSendVersionflag)
            {
                // Short layout: the weekday as 1 to 7 (Sunday is 1, because DayOfWeek starts at
                // 0), then HHmm, run time, flow and "01".
                N2703Helper.msg = string.Format("R{0}{1}{2}{3}01", (int)start.DayOfWeek + 1, start.ToString("HHmm"),
                N2703Helper.runTimes, N2703Helper.flowset) + Environment.NewLine;
            }
            else
            {
                if (N2703Helper.is133Version)
                {
                    if (N2703Helper.Is5VTrigger)
                    {
                        // The thirteen '5' characters fill the same width as yyMMdd (6), weekday
                        // (1), days ahead (2) and HHmm (4) in the dated layout.
                        N2703Helper.msg = "R5555555555555" + N2703Helper.runTimes + N2703Helper.flowset + "01" + m_p1 + m_endPressure + Environment.NewLine;
                    }
                    else
                    {
                        // The days-ahead field is the whole number of days from now until the
                        // start: a start 2 days and 3 hours away gives "02". This layout also
                        // appends the pressure fields m_p1 and m_endPressure.
                        N2703Helper.msg = string.Format("R{0}{1}{2}{3}{4}{5}01", start.ToString("yyMMdd"), (int)start.DayOfWeek + 1, start.Subtract(DateTime.Now).Days.ToString().PadLeft(2, '0'), start.ToString("HHmm"),
                    N2703Helper.runTimes, N2703Helper.flowset) + m_p1 + m_endPressure + Environment.NewLine;
                    }
                }
                else
                {
                    N2703Helper.msg = string.Format("R{0}{1}{2}{3}{4}{5}01", start.ToString("yyMMdd"), (int)start.DayOfWeek + 1, start.Subtract(DateTime.Now).Days.ToString().PadLeft(2, '0'), start.ToString("HHmm"),
                    N2703Helper.runTimes, N2703Helper.flowset) + Environment.NewLine;
                }
            }
            // The status and the copy in N2703Helper.msg let the reply handler know what was sent.
            N2703Helper._SendStatus = N2703Helper.SendStatus.SendData;
            UDPClient.Single.SendMsg(N2703Helper.msg);
            AppLog.Error("para Send:" + N2703Helper.msg);
            N2703Helper.isSendMsg = true;
        }
        /// <summary>
        /// Sets the device clock to the PC's weekday and time in hours and minutes; no date or
        /// seconds are sent.
        /// </summary>
        private void BtnSyncTime_Click(object sender, EventArgs e)
        {
            if (N2703Helper.isConnection == false)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }
            DateTime now = DateTime.Now;
            // For example, a Wednesday at 14:05 gives "T41405", because Wednesday's DayOfWeek is
            // 3, plus 1.
            string msg = string.Format("T{0}{1}", (int)now.DayOfWeek + 1, now.ToString("HHmm"));
            N2703Helper.isSendMsg = true;
            N2703Helper.msg = msg + Environment.NewLine;
            N2703Helper._SendStatus = N2703Helper.SendStatus.SyncTime;

            UDPClient.Single.SendMsg(msg + Environment.NewLine);
        }
        /// <summary>
        /// Switches between custom and computed modes. It recomputes the encoded values for the new
        /// mode first, then enables only the inputs that mode uses.
        /// </summary>
        private void RadioCustom_CheckedChanged(object sender, EventArgs e)
        {
            lblFlowTime.Text = string.Empty;

            // RunWay is 0 for custom and 1 for computed, the same encoding BtnSave_Click stores.
            N2703Helper.n2703Setting.RunWay = cbCustom.Checked ? 0 : 1;
            if (!cbCustom.Checked)
            {
                Parameter_Changed(null, null);
                numFlow_new.Enabled = numTime_new.Enabled = false;
                groupBoxFlowTime.Enabled = true;
            }
            else
            {
                Num_ValueChanged(null, null);
                numFlow_new.Enabled = numTime_new.Enabled = true;
                groupBoxFlowTime.Enabled = false;
            }
        }
        /// <summary>
        /// Loads the saved selections into the controls before any handlers exist, so the
        /// assignments below trigger no recalculation.
        /// </summary>
        private void InitialData()
        {
            cbEndPressure.Items.Clear();
            cbEndPressure.Items.AddRange(N2703Helper.GetEndPressDisplayItems(N2703Helper.n2703Setting.Unit));
            // These indices must be within the designer's elevation list and within the list
            // GetEndPressDisplayItems returns for the saved unit.
            cbElevation.SelectedIndex = N2703Helper.n2703Setting.ElevationIndex;
            cbEndPressure.SelectedIndex = N2703Helper.n2703Setting.EndPressIndex;
            numFlow_new.Maximum = N2703Helper.n2703Setting.AppType.Equals("Brilerel") ? 50 : 99.9m;
            dateTimePickerStartDate.Value = DateTime.Now;

            // Called directly to apply the current mode and produce the first encoded flowset and
            // runTimes, because the CheckedChanged handler is not attached yet.
            RadioCustom_CheckedChanged(null, null);
        }
        #endregion

    }

}
