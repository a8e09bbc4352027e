/*
 * Drives the app's sample page through the shared fixture. Each test sets page controls on the UI
 * thread and clicks a button, then reads the commands the page sends with app.Next, answers them
 * with app.Reply, and checks the message-box text or the first line of the message log. The
 * constructor waits until the simulated T001 device is connected and idle, then snapshots the page
 * inputs and the shared run and leak-check settings. Dispose closes leftover message forms,
 * restores the fixture replies, the inputs and the settings, and clears queued commands, so each
 * test starts from the same state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.UC;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

/// <summary>
/// Joins the App collection, so this class shares one fixture and one running app with the other
/// classes in it, and xUnit never runs two tests of the collection at once on the static
/// N2703Helper state.
/// </summary>
[Collection("App")]
public class SamplePageTests : IDisposable
{
    /// <summary>
    /// Link reply with two fields after the readings, which makes the page show the serial-number
    /// box; changing the last field from 0 to 2 makes the leak-check button report sampling.
    /// </summary>
    private const string SnLink = "L(T001)(-1.23)(4.50)(25)(SN0001)(0)";
    private readonly AppFixture app;
    private readonly UC_Setting page;
    private readonly string link, version;
    private readonly object[] inputs;
    /// <summary>
    /// Shared settings this class changes, put back in Dispose.
    /// </summary>
    private readonly (int need, DateTime start, decimal flow, decimal time, int run) saved;

    public SamplePageTests(AppFixture app)
    {
        this.app = app;
        link = app.LinkReply;
        version = app.VersionReply;
        // The sample page is the first UC_Setting docked in the main form's dockPanel2.
        page = app.Ui(() => AppFixture.Field<DockPanel>(app.Main, "dockPanel2").Contents.OfType<UC_Setting>().First());
        Settle();
        // Dispose reads these back by index (0 to 8), so the order here and there must stay in
        // step.
        inputs = app.Ui(() => new object[]
        {
            Num("numFlow_new").Value, Num("numTime_new").Value, Num("numTime").Value, Num("num_volume").Value,
            Get<ComboBox>("cbElevation").SelectedIndex, Get<ComboBox>("cbEndPressure").SelectedIndex,
            Get<TextBox>("txtSN").Text, Get<DateTimePicker>("dateTimePickerStartDate").Value, Get<CheckBox>("cbCustom").Checked,
        });
        N2703Setting s = N2703Helper.n2703Setting;
        saved = (s.NeedLeakCheck, s.StartData, s.Flow, s.Time, s.RunIndex);
    }

    public void Dispose()
    {
        // Any message box a failed test left open is closed first so it does not stay up for the
        // next test.
        app.Ui(() => Application.OpenForms.OfType<FormMsg>().ToList().ForEach(f => f.Close()));
        app.Silent = false;
        app.LinkReply = link;
        app.VersionReply = version;
        // The fixture replies were just restored, so this waits for T001 to reconnect and go idle
        // before the page inputs are reset.
        Settle();
        app.Ui(() =>
        {
            Num("numFlow_new").Value = (decimal)inputs[0];
            Num("numTime_new").Value = (decimal)inputs[1];
            Num("numTime").Value = (decimal)inputs[2];
            Num("num_volume").Value = (decimal)inputs[3];
            Get<ComboBox>("cbElevation").SelectedIndex = (int)inputs[4];
            Get<ComboBox>("cbEndPressure").SelectedIndex = (int)inputs[5];
            Get<TextBox>("txtSN").Text = (string)inputs[6];
            Get<DateTimePicker>("dateTimePickerStartDate").Value = (DateTime)inputs[7];
            Get<CheckBox>("cbCustom").Checked = (bool)inputs[8];
            // A failed leak check in a test leaves the main form's warning visible; it is hidden
            // here.
            AppFixture.Field<ToolStripItem>(app.Main, "lblWarning").Visible = false;
        });
        N2703Setting s = N2703Helper.n2703Setting;
        (s.NeedLeakCheck, s.StartData, s.Flow, s.Time, s.RunIndex) = saved;
        N2703Helper.isLeakCheck = N2703Helper.isAwaitingLeakResult = false;
        N2703Helper.Action_RefreshSendButton(true);
        // Drops any commands still queued so they are not read by the next test.
        app.Clear();
    }

    /// <summary>
    /// Waits up to 15000 ms until T001 is connected, no version exchange is pending, no serial
    /// number is reported, the pump is idle and the send state is back to Link.
    /// </summary>
    private void Settle() => AppFixture.WaitFor(() => N2703Helper.CurrentDevice == "T001" && N2703Helper.isConnection
        && !N2703Helper.isSendVersionflag && N2703Helper.versionCount == 0 && N2703Helper.n2703Setting.IsOverHundred == 0
        && !N2703Helper.isHaveSN && N2703Helper._RunningStatus == N2703Helper.RunningStatus.idle
        && N2703Helper._SendStatus == N2703Helper.SendStatus.Link, 15000);

    private T Get<T>(string name) => AppFixture.Field<T>(page, name);
    private NumericUpDown Num(string name) => Get<NumericUpDown>(name);
    private static string Text(LangsEnum e) => N2703Helper.GetLangsText(e);

    /// <summary>
    /// Returns the newest line of the message log with its first 21 characters (the prefix before
    /// the message text) removed; a line of 21 characters or fewer is returned whole.
    /// </summary>
    private string LastMsg() => app.Ui(() =>
    {
        string line = Get<RichTextBox>("richTextBoxMsg").Text.Split('\n')[0].TrimEnd('\r');
        return line.Length > 21 ? line.Substring(21) : line;
    });

    private void WaitMsg(string text) => AppFixture.WaitFor(() => LastMsg() == text);

    private void Click(string button) => app.UiAsync(() => Get<Button>(button).PerformClick());

    /// <summary>
    /// The click is queued with UiAsync so this thread stays free to answer the message box it
    /// opens; app.Msg returns that box's text, answered with OK unless ok is false.
    /// </summary>
    private string ClickMsg(string button, bool ok = true)
    {
        Click(button);
        return app.Msg(ok);
    }

    /// <summary>Takes the next command that is not a resend of the previous one.</summary>
    private string NextAfter(string resent)
    {
        string msg;
        // Keeps taking commands while they equal the resent one; for example, if H is sent twice
        // before its reply is seen, the R that follows is still returned.
        while ((msg = app.Next()) == resent) { }
        return msg;
    }

    /// <summary>
    /// Lets an exchange finish: it waits for the send state to return to Link, then waits a further
    /// 300 ms for late commands before clearing them.
    /// </summary>
    private void Drain()
    {
        AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link);
        Thread.Sleep(300);
        app.Clear();
    }

    /// <summary>
    /// The page sends only hours and minutes, so the returned time is the picker value cut to the
    /// minute, for use with DatedR.
    /// </summary>
    private DateTime StartIn(TimeSpan span) => app.Ui(() =>
    {
        var picker = Get<DateTimePicker>("dateTimePickerStartDate");
        picker.Value = DateTime.Now.Add(span);
        return Convert.ToDateTime(picker.Value.ToString("yyyy-MM-dd HH:mm:00"));
    });

    /// <summary>
    /// Custom mode takes the flow in mL/min and the time in hours straight from the two boxes.
    /// </summary>
    private void Custom(decimal flow, decimal hours) => app.Ui(() =>
    {
        Get<CheckBox>("cbCustom").Checked = true;
        Num("numFlow_new").Value = flow;
        Num("numTime_new").Value = hours;
    });

    /// <summary>
    /// Computed mode derives the flow from volume, hours, elevation and end pressure, so custom
    /// mode is switched off first.
    /// </summary>
    private void Computed(decimal litres, decimal hours, int elevation, int endPressure) => app.Ui(() =>
    {
        Get<CheckBox>("cbCustom").Checked = false;
        Get<ComboBox>("cbElevation").SelectedIndex = elevation;
        Get<ComboBox>("cbEndPressure").SelectedIndex = endPressure;
        Num("num_volume").Value = litres;
        Num("numTime").Value = hours;
    });

    /// <summary>
    /// Builds the expected R command: "R", the date as yyMMdd, the weekday as 1 to 7, "02", the
    /// time as HHmm, then the run time, flow, "01" and pressure fields as given.
    /// </summary>
    private static string DatedR(DateTime start, string runTime, string flow, string pressures) =>
        "R" + start.ToString("yyMMdd") + ((int)start.DayOfWeek + 1) + "02" + start.ToString("HHmm") + runTime + flow + "01" + pressures;

    private void UseSnDevice(string reply = SnLink)
    {
        app.LinkReply = reply;
        // The serial-number box only shows once the page has seen a link reply with the extra
        // fields, so a visible box means the device has switched.
        AppFixture.WaitFor(() => app.Ui(() => Get<TextBox>("txtSN").Visible));
    }

    [Fact]
    public void SendParametersWithASerialNumberSendsHThenRAndShowsTheRunTimeInfo()
    {
        UseSnDevice();
        DateTime start = StartIn(TimeSpan.FromHours(49));
        Custom(5, 2);
        app.Ui(() => Get<TextBox>("txtSN").Text = "AB#1");

        Click("btnSave");
        // "AB#1" goes out as "HAB$1#", with the text's # sent as $ and a # added at the end.
        Assert.Equal("HAB$1#", app.Next());
        app.Reply("H");
        // A device with a serial number takes a five-digit run time, so 2 h gives "00200" next to
        // flow "050" for 5 mL/min.
        Assert.Equal(DatedR(start, "00200", "050", "00000"), NextAfter("HAB$1#"));
        Assert.Equal(Text(LangsEnum.SNComplete), LastMsg());

        // The reply's date and time are shown as "26-06-15 14:30,Mon", with 00200 shown as 120min
        // and 050 as 5mL/min.
        app.Reply("R(2606152021430)(00200)(050)");
        WaitMsg("Run Time Info:26-06-15 14:30,Mon,120min,5mL/min");
        Drain();
    }

    [Fact]
    public void NeedLeakCheckOffersALeakCheckUntilOnePasses()
    {
        N2703Helper.n2703Setting.NeedLeakCheck = 1;
        DateTime start = StartIn(TimeSpan.FromHours(49));
        Computed(3, 12, 0, 3);
        string r = DatedR(start, "1200", "033", "14730");

        // Declining the leak-check offer sends the parameters straight away.
        Assert.Equal(Text(LangsEnum.WhetherLeakCheck), ClickMsg("btnSave", ok: false));
        Assert.Equal(r, app.Next());
        app.Reply("R");
        WaitMsg(Text(LangsEnum.ParameterComplete));
        Drain();

        Assert.Equal(Text(LangsEnum.WhetherLeakCheck), ClickMsg("btnSave"));
        // Accepting sends Q and keeps btnSave disabled until the leak-check result arrives.
        Assert.Equal("Q", app.Next());
        Assert.False(app.Ui(() => Get<Button>("btnSave").Enabled));
        app.Reply("QOPASS(-1.20)(-1.21)");
        AppFixture.WaitFor(() => app.Ui(() => Get<Button>("btnSave").Enabled));
        Drain();

        // After a passed check no leak-check question is asked, and the R command goes out on the
        // click.
        Click("btnSave");
        Assert.Equal(r, app.Next());
        app.Reply("R");
        Drain();
    }

    [Fact]
    public void SendParametersShowsEachFailedCheckAndSendsNothing()
    {
        // With the fixture silent the app drops the connection within 10 s, so the first check met
        // is the missing device.
        app.Silent = true;
        AppFixture.WaitFor(() => !N2703Helper.isConnection, 10000);
        Assert.Equal(Text(LangsEnum.NoDevice), ClickMsg("btnSave"));
        app.Silent = false;
        Settle();

        // The later checks are met one at a time: a start time in the past, a blank serial number,
        // a serial number of only #, and then a zero flow or a zero time.
        StartIn(TimeSpan.FromHours(-1));
        Assert.Equal(Text(LangsEnum.EarlierDate), ClickMsg("btnSave"));

        StartIn(TimeSpan.FromHours(2));
        UseSnDevice();
        app.Ui(() => Get<TextBox>("txtSN").Text = " ");
        Assert.Equal(Text(LangsEnum.NotBeNull), ClickMsg("btnSave"));
        app.Ui(() => Get<TextBox>("txtSN").Text = "##");
        Assert.Equal(Text(LangsEnum.CheckInput) + ":" + Text(LangsEnum.SN), ClickMsg("btnSave"));

        app.Ui(() => Get<TextBox>("txtSN").Text = "A1");
        Custom(0, 2);
        Assert.Equal(Text(LangsEnum.Flow) + Text(LangsEnum.ParaError), ClickMsg("btnSave"));
        Custom(5, 0);
        Assert.Equal(Text(LangsEnum.Time) + Text(LangsEnum.ParaError), ClickMsg("btnSave"));
        // None of the refused clicks sent a command.
        Assert.Empty(app.Received);
    }

    [Fact]
    public void APumpThatGivesNoVersionIsHeldTo24HoursAnd50MilliLitresPerMinute()
    {
        // A device reporting V1.50 raises the custom flow limit to 99.9, which is needed before 80
        // mL/min and 30 h can be entered.
        app.VersionReply = "V1.50(Belvavia)5V";
        app.LinkReply = "L(T005)(-1.23)(4.50)(25)";
        AppFixture.WaitFor(() => app.Ui(() => Num("numFlow_new").Maximum) == 99.9m, 10000);
        StartIn(TimeSpan.FromHours(2));
        Custom(80, 30);

        // An empty version reply marks the next device as one without a version, and the same
        // inputs are then refused with its 24 h and 50 mL/min limits.
        app.VersionReply = "";
        app.LinkReply = "L(T006)(-1.23)(4.50)(25)";
        AppFixture.WaitFor(() => N2703Helper.CurrentDevice == "T006" && N2703Helper.versionCount == 0, 10000);
        Assert.Equal("Current device max run time is 24h,Please set new run Info", ClickMsg("btnSave"));
        Custom(80, 2);
        Assert.Equal("Current device max run flow is 50mL/min,Please set new run Info", ClickMsg("btnSave"));
        Assert.Empty(app.Received);
    }

    [Fact]
    public void VolumeTimeElevationAndEndPressureGiveTheFlow()
    {
        // 3 L over 12 h at elevation index 0 and end-pressure index 3 gives flow field "033" and
        // run time "1200".
        Computed(3, 12, 0, 3);
        Assert.Equal(("033", "1200"), (N2703Helper.flowset, N2703Helper.runTimes));
        // Elevation index 6 sets the atmospheric pressure to 13.03 and lowers the flow to "028";
        // end-pressure index 4 lowers it to "027".
        Computed(3, 12, 6, 3);
        Assert.Equal(13.03m, N2703Helper.n2703Setting.AtmPressure);
        Assert.Equal("028", N2703Helper.flowset);
        Computed(3, 12, 6, 4);
        Assert.Equal("027", N2703Helper.flowset);
        // Halving the time to 6 h doubles the flow to "054", shown as 5.4 mL/min.
        Computed(3, 6, 6, 4);
        Assert.Equal(("054", "0600"), (N2703Helper.flowset, N2703Helper.runTimes));
        Assert.Equal("Flow:5.4(mL/min)Time:6(h)", app.Ui(() => Get<Label>("lblFlowTime").Text));
    }

    [Fact]
    public void AFlowOverTheLimitShowsInRedAndBlocksSending()
    {
        StartIn(TimeSpan.FromHours(2));
        // 50 L in 1 h needs 663.7 mL/min, which is over the limit, so the label turns red and
        // sending is refused with a volume error.
        Computed(50, 1, 0, 3);
        Assert.Equal(("Flow:663.7(mL/min) " + Text(LangsEnum.Invalid), Color.Red),
            app.Ui(() => (Get<Label>("lblFlowTime").Text, Get<Label>("lblFlowTime").ForeColor)));
        Assert.Equal(Text(LangsEnum.Volume) + Text(LangsEnum.ParaError), ClickMsg("btnSave"));
        Assert.Empty(app.Received);

        // 1 L in 1 h gives 13.3 mL/min, inside the limit, and the label returns to black.
        Computed(1, 1, 0, 3);
        Assert.Equal(("Flow:13.3(mL/min)Time:1(h)", Color.Black),
            app.Ui(() => (Get<Label>("lblFlowTime").Text, Get<Label>("lblFlowTime").ForeColor)));
    }

    [Fact]
    public void CustomModeEncodesFlowAndTimeRoundedToOneDecimal()
    {
        // 12.46 rounds to 12.5 and is sent as "125"; 1.55 h rounds to 1.6 h, which is 1 h 36 min
        // and is sent as "0136".
        Custom(12.46m, 1.55m);
        Assert.Equal(("125", "0136"), (N2703Helper.flowset, N2703Helper.runTimes));
        Assert.Equal("Flow:12.5(mL/min)Time:1.6(h)", app.Ui(() => Get<Label>("lblFlowTime").Text));
    }

    [Fact]
    public void SyncTimeSendsWeekdayAndTimeAndShowsTheReply()
    {
        // The expected command is built before and after the click, because the minute can change
        // in between.
        string before = "T" + ((int)DateTime.Now.DayOfWeek + 1) + DateTime.Now.ToString("HHmm");
        Click("btnSyncTime");
        string sent = app.Next();
        string after = "T" + ((int)DateTime.Now.DayOfWeek + 1) + DateTime.Now.ToString("HHmm");
        Assert.Contains(sent, new[] { before, after });

        // In the reply, 2 is shown as Mon and 1430 as 14:30.
        app.Reply("T(21430)");
        WaitMsg("Sync Time Info:14:30,Mon");
        Drain();
    }

    [Fact]
    public void LeakCheckStartsThenAFailureWarnsWithAdviceAndAPassClearsIt()
    {
        ToolStripItem warning = AppFixture.Field<ToolStripItem>(app.Main, "lblWarning");
        Assert.Equal(Text(LangsEnum.IsLeakCheck), ClickMsg("btnLeakCheck"));
        Assert.Equal("Q", app.Next());
        Assert.Equal(Text(LangsEnum.WaitLeak), app.Ui(() => Get<Button>("btnSave").Text));
        // QS is the start reply; QF with the two readings is a failure, which shows a message box,
        // logs the readings and shows the warning item.
        app.Reply("QS");
        WaitMsg(Text(LangsEnum.LeakCheckStart));

        app.Reply("QFFAILURE(-1.20)(-1.80)");
        Assert.Equal(Text(LangsEnum.LeakFail), app.Msg());
        WaitMsg(Text(LangsEnum.LeakCheckHasFail) + " :(-1.20)(-1.80)");
        Assert.True(app.Ui(() => warning.Visible));
        // Clicking the warning shows the leak advice, with each "/r" in the text shown as a line
        // break.
        app.UiAsync(() => warning.PerformClick());
        Assert.Equal(Text(LangsEnum.LeakMsg).Replace("/r", Environment.NewLine), app.Msg());
        Drain();

        Assert.Equal(Text(LangsEnum.IsLeakCheck), ClickMsg("btnLeakCheck"));
        Assert.Equal("Q", app.Next());
        // A pass reply logs the readings, hides the warning and turns btnSave back to
        // SendParameter.
        app.Reply("QOPASS(-1.20)(-1.21)");
        WaitMsg(Text(LangsEnum.LeakCheckHasPass) + " :(-1.20)(-1.21)");
        Assert.False(app.Ui(() => warning.Visible));
        Assert.Equal(Text(LangsEnum.SendParameter), app.Ui(() => Get<Button>("btnSave").Text));
        Drain();
    }

    [Fact]
    public void ARunningPumpDisablesTheLeakCheckButtonUntilItIsIdle()
    {
        // Status 2 in the link reply disables the leak-check button and marks it as sampling;
        // status 0 enables it again.
        UseSnDevice("L(T001)(-1.23)(4.50)(25)(SN0001)(2)");
        string leak = Text(LangsEnum.LeakCheck);
        AppFixture.WaitFor(() => app.Ui(() => !Get<Button>("btnLeakCheck").Enabled
            && Get<Button>("btnLeakCheck").Text == leak + "(" + Text(LangsEnum.Sampling) + ")"));
        app.LinkReply = SnLink;
        AppFixture.WaitFor(() => app.Ui(() => Get<Button>("btnLeakCheck").Enabled && Get<Button>("btnLeakCheck").Text == leak));
    }

    [Fact]
    public void TheLeakCheckMenuItemAsksLikeTheToolbarButton()
    {
        app.UiAsync(() => AppFixture.Field<ToolStripItem>(app.Main, "leakCheckToolStripMenuItem").PerformClick());
        Assert.Equal(Text(LangsEnum.IsLeakCheck), app.Msg(ok: false));
        // Cancelling the question from the menu item starts nothing, so the send state stays at
        // Link.
        Assert.Equal(N2703Helper.SendStatus.Link, N2703Helper._SendStatus);
    }
}
