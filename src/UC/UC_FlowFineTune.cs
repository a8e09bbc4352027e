/*
 * Sends timed flow commands to the instrument and mirrors its replies. Apply and Stop turn the
 * minutes box and the flow box into a K command sent over UDP, and the display changes only when
 * the device reports back through N2703Helper's events. A report with minutes above zero starts a
 * session: a one-second timer counts the seconds down, and flow reports are plotted against
 * minutes since the first sample. The session ends on a report of zero or less, on Stop, on a new
 * Apply, or when the countdown reaches zero. The event handlers are attached at load and detached
 * when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.UDPHelper;

namespace Lornenix.UC
{
    public partial class UC_FlowFineTune : DockContent
    {
        /// <summary>
        /// Bound to the curve, so adding a point here is all the plot needs before a redraw; Apply
        /// clears it.
        /// </summary>
        private readonly PointPairList _flowPoints = new PointPairList();
        /// <summary>
        /// Time of the first sample in a session, null until then; cleared by Apply and by an end
        /// report so each session plots from minute 0.
        /// </summary>
        private DateTime? _chartOriginUtc;
        /// <summary>
        /// Rounded flow last sent by Apply; Stop falls back to it when the text box doesn't parse,
        /// and it is 0 if Apply never ran.
        /// </summary>
        private double _lastFlow;
        private LineItem _flowLine;
        /// <summary>
        /// True only from a report with minutes above zero until the session ends; flow samples are
        /// dropped while it is false.
        /// </summary>
        private bool _fineTuneLive;
        /// <summary>
        /// Countdown in seconds: a report of 3 minutes sets 180, and each timer tick subtracts one.
        /// </summary>
        private int _countdownDisplay;

        /// <summary>最近一次来自下位机的剩余分钟</summary>
        private int _lastKRemainMinutes = -1;

        public UC_FlowFineTune()
        {
            InitializeComponent();
            DockAreas = DockAreas.Document;
            Load += UC_FlowFineTune_Load;
            FormClosed += UC_FlowFineTune_FormClosed;
        }

        private void UC_FlowFineTune_Load(object sender, EventArgs e)
        {
            try
            {
                // DoubleBuffered is protected on Control, so it is set through reflection; if that
                // fails the chart still draws, only without buffering.
                var pi = zedGraphControl1.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                pi?.SetValue(zedGraphControl1, true, null);
            }
            catch
            {
                // ignored
            }

            // InitialLangs runs before InitialChart creates the curve, so its curve-label step is
            // skipped on this first call.
            Initial();
        }

        private void UC_FlowFineTune_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Dropping the helper's event subscriptions stops it from calling into this closed
            // window.
            txtTargetFlow.KeyPress -= TxtTargetFlow_KeyPress;
            txtTargetFlow.Leave -= TxtTargetFlow_Leave;
            timerCountdown.Tick -= TimerCountdown_Tick;
            timerCountdown.Enabled = false;
            N2703Helper.Action_FlowFineTuneFeedback -= OnFlowFineTuneKFeedback;
            N2703Helper.Action_RefreshPressAndID -= OnPressAndIdForFineTune;
        }

        private void Initial()
        {
            InitialLangs();
            InitialChart();
            InitialEvent();
        }

        private void InitialLangs()
        {
            N2703Helper.UpdateUI(this, () =>
            {
                TabText = N2703Helper.GetLangsText(LangsEnum.FlowFineTune);
                lblTotalMinutes.Text = N2703Helper.GetLangsText(LangsEnum.FineTuneTotalMinutes) + ":";
                lblTargetFlow.Text = N2703Helper.GetLangsText(LangsEnum.FineTuneTargetFlowMl) + ":";
                lblRemaining.Text = N2703Helper.GetLangsText(LangsEnum.FineTuneRemainingMin) + ":";
                lblCountdown.Text = N2703Helper.GetLangsText(LangsEnum.FineTuneCountdown) + ":";
                btnApply.Text = N2703Helper.GetLangsText(LangsEnum.FineTuneApply);
                btnStop.Text = N2703Helper.GetLangsText(LangsEnum.FineTuneStop);

                GraphPane myPane = zedGraphControl1.GraphPane;
                // A Langs value of 0 selects the Chinese title, and any other value selects
                // English.
                myPane.XAxis.Title.Text = N2703Helper.n2703Setting.Langs == 0 ? "时间(min)" : "Time (min)";
                myPane.YAxis.Title.Text = N2703Helper.GetLangsText(LangsEnum.FlowRate) + " (mL/min)";
                if (_flowLine != null)
                    _flowLine.Label.Text = N2703Helper.GetLangsText(LangsEnum.FlowRate);
            });
        }

        private void InitialChart()
        {
            GraphPane myPane = zedGraphControl1.GraphPane;
            myPane.Chart.Fill.Color = Color.White;
            myPane.Title.IsVisible = false;

            myPane.XAxis.Title.Text = N2703Helper.n2703Setting.Langs == 0 ? "时间(min)" : "Time (min)";
            myPane.XAxis.Title.FontSpec.Family = "Arial";
            myPane.YAxis.Title.Text = N2703Helper.GetLangsText(LangsEnum.FlowRate) + " (mL/min)";
            myPane.YAxis.Title.FontSpec.Family = "Arial";
            myPane.IsFontsScaled = false;

            // 固定小数格式
            myPane.YAxis.Scale.Format = "0.###";
            myPane.XAxis.Scale.Format = "0.###";

            _flowLine = myPane.AddCurve(N2703Helper.GetLangsText(LangsEnum.FlowRate), _flowPoints, Color.Blue, SymbolType.None);
            _flowLine.Line.Width = 1.2F;
            myPane.Legend.Border.IsVisible = false;
            myPane.Legend.FontSpec.Size = 9F;

            zedGraphControl1.IsShowHScrollBar = true;
            zedGraphControl1.IsShowVScrollBar = true;
            // RestoreScale undoes any zoom, then all bounds go back to automatic so AxisChange
            // fits them to the data.
            zedGraphControl1.RestoreScale(myPane);
            myPane.XAxis.Scale.MinAuto = true;
            myPane.XAxis.Scale.MaxAuto = true;
            myPane.YAxis.Scale.MinAuto = true;
            myPane.YAxis.Scale.MaxAuto = true;
            zedGraphControl1.AxisChange();
        }

        private void InitialEvent()
        {
            btnApply.Click += BtnApply_Click;
            btnStop.Click += BtnStop_Click;
            txtTargetFlow.KeyPress += TxtTargetFlow_KeyPress;
            txtTargetFlow.Leave += TxtTargetFlow_Leave;
            timerCountdown.Tick += TimerCountdown_Tick;

            // Removing before adding keeps a single subscription even if this runs twice.
            N2703Helper.Action_FlowFineTuneFeedback -= OnFlowFineTuneKFeedback;
            N2703Helper.Action_FlowFineTuneFeedback += OnFlowFineTuneKFeedback;

            N2703Helper.Action_RefreshPressAndID -= OnPressAndIdForFineTune;
            N2703Helper.Action_RefreshPressAndID += OnPressAndIdForFineTune;
        }

        /// <summary>停止本次微调会话：本地标志与图表采样；不发送 K</summary>
        private void StopFineTuneSession()
        {
            // Chart points and the value labels are left as they are; callers clear them when
            // needed.
            _fineTuneLive = false;
            _lastKRemainMinutes = -1;
            timerCountdown.Enabled = false;
        }

        private void BtnApply_Click(object sender, EventArgs e)
        {
            if (!N2703Helper.isConnection)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }

            int minutes = (int)numTotalMinutes.Value;
            double flow;
            if (!TryGetFlow(out flow))
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.FineTuneInvalidValue), false);
                return;
            }

            // Ending the old session first stops its countdown and sampling, so nothing is plotted
            // on the cleared chart until the device confirms the new command.
            StopFineTuneSession();
            SendK(minutes, flow);
            _lastFlow = flow;
            _flowPoints.Clear();
            _chartOriginUtc = null;
            lblRemainingVal.Text = "-";
            lblCountdownVal.Text = "-";
            zedGraphControl1.Invalidate();
            // 下位机收到合法 K 后回传，再进入倒计时与曲线；
            // 非法/未识别 K 下位机不回传，界面不误动。
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            if (!N2703Helper.isConnection)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice), false);
                return;
            }

            StopFineTuneSession();
            // Stop is sent as K with 0 minutes; the flow comes from the box when it parses,
            // otherwise from _lastFlow.
            double flow = TryGetFlow(out var prefillFlow) ? prefillFlow : _lastFlow;
            SendK(0, flow);
        }

        private static void SendK(int minutes, double flow)
        {
            // 30 minutes and 12.25 give "K(30)(12.3)" plus a newline; the invariant culture keeps
            // a dot as the separator under any locale.
            double flowRounded = Math.Round(flow, 1, MidpointRounding.AwayFromZero);
            string flowStr = flowRounded.ToString("0.0", CultureInfo.InvariantCulture);
            UDPClient.Single.SendMsg($"K({minutes})({flowStr})" + Environment.NewLine);
            N2703Helper.isSendMsg = true;
        }

        private void TxtTargetFlow_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            string cur = txtTargetFlow.Text ?? "";
            int selStart = txtTargetFlow.SelectionStart;
            int selLen = txtTargetFlow.SelectionLength;

            if (e.KeyChar == '-' || e.KeyChar == '+')
            {
                // A sign is accepted only as the first character, and each sign only once.
                if (selStart != 0 || (e.KeyChar == '-' && cur.Contains("-")) || (e.KeyChar == '+' && cur.Contains("+")))
                    e.Handled = true;
                return;
            }

            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if (cur.IndexOf('.') >= 0 || cur.IndexOf(',') >= 0)
                    e.Handled = true;
                return;
            }

            if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            int dot = cur.IndexOf('.');
            if (dot < 0)
                dot = cur.IndexOf(',');
            // Only one digit is allowed after the separator. With "12.3" and the caret at the end,
            // decimals is 1 and the key is refused; with "3" selected, it is 0 and the key
            // replaces it.
            if (dot >= 0 && selStart > dot)
            {
                int decimals = cur.Length - dot - 1 - selLen;
                if (decimals >= 1)
                    e.Handled = true;
            }
        }

        /// <summary>失焦时将流量规范为一位小数</summary>
        private void TxtTargetFlow_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtTargetFlow.Text))
                return;
            // Commas become dots so both separators parse alike, so "7,25" turns into "7.3"; text
            // that doesn't parse is left untouched.
            if (!double.TryParse(txtTargetFlow.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v))
                return;
            txtTargetFlow.Text = Math.Round(v, 1, MidpointRounding.AwayFromZero).ToString("0.0", CultureInfo.InvariantCulture);
        }

        private bool TryGetFlow(out double flow)
        {
            flow = 0;
            if (string.IsNullOrWhiteSpace(txtTargetFlow.Text))
                return false;
            // Parses the same way as the Leave handler, so text that hasn't been normalized yet
            // reads the same; empty or bad text returns false with flow 0.
            if (!double.TryParse(txtTargetFlow.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out flow))
                return false;
            flow = Math.Round(flow, 1, MidpointRounding.AwayFromZero);
            return true;
        }

        private void OnFlowFineTuneKFeedback(int remainMinutes)
        {
            // BeginInvoke needs a live handle, so reports that arrive before creation or after
            // disposal are dropped.
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                // Reports may come from another thread; the call is queued to the UI thread and
                // re-enters here.
                BeginInvoke(new Action<int>(OnFlowFineTuneKFeedback), remainMinutes);
                return;
            }

            _lastKRemainMinutes = remainMinutes;

            // Negative minutes display as 0; a report of 5 shows 5 and a countdown of 300.
            int rm = Math.Max(0, remainMinutes);
            lblRemainingVal.Text = rm.ToString(CultureInfo.InvariantCulture);
            _countdownDisplay = rm * 60;
            lblCountdownVal.Text = _countdownDisplay.ToString(CultureInfo.InvariantCulture);

            // 下位机：B_ControlFlow(RemainTime)，RemainTime<=0 表示 K 已结束（含 K(0) 与电机或时间结束）
            if (remainMinutes <= 0)
            {
                StopFineTuneSession();
                _chartOriginUtc = null;
                return;
            }

            // Sampling starts only here, once the device has acknowledged a command.
            _fineTuneLive = true;
            timerCountdown.Enabled = true;
        }

        /// <summary>##(...)(流量,计时) 回传，通过共享处理；绘成 实际时间(min) - 流量曲线</summary>
        private void OnPressAndIdForFineTune(List<string> lst)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            if (!_fineTuneLive || lst == null || lst.Count < 3)
                return;
            // A three-item report whose second item is "Null" carries no reading.
            if (lst.Count <= 3 && string.Equals(lst[1]?.Trim(), "Null", StringComparison.OrdinalIgnoreCase))
                return;
            // Parsing before the thread switch keeps unusable reports from being queued.
            if (!double.TryParse(lst[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var flow))
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<List<string>>(OnPressAndIdForFineTune), lst);
                return;
            }

            if (_chartOriginUtc == null)
                _chartOriginUtc = DateTime.UtcNow;

            // X is minutes since the first sample, so a sample 90 seconds later plots at 1.5.
            double t = (DateTime.UtcNow - _chartOriginUtc.Value).TotalMinutes;
            _flowPoints.Add(t, flow);

            GraphPane pane = zedGraphControl1.GraphPane;
            // Auto scaling is restored on each sample so the axes keep following the data after a
            // zoom or scroll.
            pane.XAxis.Scale.MaxAuto = true;
            pane.XAxis.Scale.MinAuto = true;
            pane.YAxis.Scale.MaxAuto = true;
            pane.YAxis.Scale.MinAuto = true;
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        private void TimerCountdown_Tick(object sender, EventArgs e)
        {
            // With the designer's 1000 ms interval this counts whole seconds on its own; the next
            // device report resets it.
            if (_countdownDisplay > 0)
                _countdownDisplay--;

            lblCountdownVal.Text = Math.Max(0, _countdownDisplay).ToString(CultureInfo.InvariantCulture);

            // Reaching zero ends the session locally without waiting for the device, but leaves
            // the chart origin set.
            if (_countdownDisplay <= 0)
            {
                timerCountdown.Enabled = false;
                _fineTuneLive = false;
                _lastKRemainMinutes = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the countdown timer, so disposing it releases the timer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
