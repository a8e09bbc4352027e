/*
 * Drives the app's settings page, the debug page and the fine-tune page through the same shared
 * fixture as the sample-page tests. Each test opens a page from a main-form toolbar item, acts on
 * its controls, and checks the commands sent, the message boxes, the log line or the values saved
 * through N2703DB. Tests that switch devices or users restore T001 in a finally block through
 * RestoreT001, which also waits for version probing to end and clears queued commands. Tests that
 * change the pressure unit, the leak-check choice or the language set them back and close their
 * pages so the next test starts the same way.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;
using Lornenix.UC;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraphControl = ZedGraph.ZedGraphControl;
using Xunit;

/// <summary>
/// Shares the App collection's single fixture and running app, so its tests never run at the same
/// time as the sample-page tests on the static N2703Helper state.
/// </summary>
[Collection("App")]
public class SettingPageTests
{
    /// <summary>
    /// Plain link reply for T001 with no serial-number or status fields.
    /// </summary>
    private const string T001 = "L(T001)(-1.23)(4.50)(25)";
    private readonly AppFixture app;

    public SettingPageTests(AppFixture app)
    {
        this.app = app;
    }

    private static T F<T>(object owner, string name) => AppFixture.Field<T>(owner, name);

    private static string Text(LangsEnum e) => N2703Helper.GetLangsText(e);

    /// <summary>
    /// Clicks a main-form toolbar item, then returns the one docked page of type T; Single throws
    /// if the click opened none or several.
    /// </summary>
    private T Open<T>(string button) where T : DockContent
    {
        app.Ui(() => F<ToolStripItem>(app.Main, button).PerformClick());
        return app.Ui(() => F<DockPanel>(app.Main, "dockPanel2").Contents.OfType<T>().Single());
    }

    /// <summary>
    /// Returns the newest log line with its prefix kept, so callers match on the ": " + text
    /// ending.
    /// </summary>
    private string LastMsg(UC_MoreSetting page) =>
        app.Ui(() => F<RichTextBox>(page, "richTextBoxMsg").Text.Split('\n')[0].TrimEnd('\r'));

    /// <summary>
    /// Waits up to 500 ms for any outgoing command and fails with the command that arrived.
    /// </summary>
    private void NothingSent() => Assert.False(app.Received.TryTake(out string msg, 500), "sent " + msg);

    /// <summary>
    /// The click is queued with UiAsync so this thread can answer the message box it opens; Msg
    /// returns that box's text.
    /// </summary>
    private string Click(Control page, string button, bool ok = true)
    {
        app.UiAsync(() => F<Button>(page, button).PerformClick());
        return app.Msg(ok);
    }

    private void UseDevice(string link, string version)
    {
        app.VersionReply = version;
        app.LinkReply = link;
        // The device ID is the four characters after "L(", so "L(T0D1)..." waits for "T0D1".
        string id = link.Substring(2, 4);
        AppFixture.WaitFor(() => N2703Helper.CurrentDevice == id && N2703Helper.versionCount == 0
            && N2703Helper._SendStatus == N2703Helper.SendStatus.Link, 15000);
    }

    /// <summary>
    /// Turns the fixture back to a talking T001 with a V1.50 reply, waits up to 15 s for the
    /// connection and for the version exchange to end, and then clears queued commands.
    /// </summary>
    private void RestoreT001()
    {
        app.Silent = false;
        app.VersionReply = "V1.50(Brilerel)5V";
        app.LinkReply = T001;
        AppFixture.WaitFor(() => N2703Helper.CurrentDevice == "T001" && !N2703Helper.isSendVersionflag
            && N2703Helper.isConnection && N2703Helper._SendStatus == N2703Helper.SendStatus.Link, 15000);
        ProbesOver();
        app.Clear();
    }

    /// <summary>A V reply of 1.41 or later asks for 5-digit run times until the next L reply without a status field.</summary>
    private static void ProbesOver() =>
        AppFixture.WaitFor(() => N2703Helper.versionCount == 0 && N2703Helper.n2703Setting.IsOverHundred == 0, 10000);

    /// <summary>
    /// Confirms the purge question, checks that a T time command comes first with today's weekday
    /// and four digits, and returns the command sent after it.
    /// </summary>
    private string Purge(UC_MoreSetting page)
    {
        Assert.Equal(Text(LangsEnum.IsPurgeSystem), Click(page, "btnPurgeSystem"));
        Assert.Matches($"^T{(int)DateTime.Now.DayOfWeek + 1}\\d{{4}}$", app.Next());
        return app.Next();
    }

    [Fact]
    public void PurgeSendsTheTimeThenTheRunAndShowsTheMessage()
    {
        var page = Open<UC_MoreSetting>("btnMore");
        try
        {
            // Probing must be over first, or the run command can take the five-digit run-time
            // form.
            ProbesOver();
            string run = Purge(page);
            // The purge run uses today's date and weekday with fixed run, flow and pressure
            // fields, and the log then reports that purging has begun.
            Assert.Matches($"^R{DateTime.Now:yyMMdd}{(int)DateTime.Now.DayOfWeek + 1}00\\d{{4}}72005000100000$", run);
            AppFixture.WaitFor(() => LastMsg(page).EndsWith(": " + Text(LangsEnum.BeginPurgeSystem)));
        }
        finally
        {
            app.Ui(() => page.Close());
        }
    }

    [Fact]
    public void FirmwarePicksThePurgeLayoutAndTheFineTuneButton()
    {
        var page = Open<UC_MoreSetting>("btnMore");
        try
        {
            // An empty version reply gives the shortest purge layout, with no date; V1.32 adds the
            // date; V1.41 on a device with a serial number adds a longer field and hides the
            // fine-tune button.
            UseDevice("L(T0D1)(-1.23)(4.50)(25)", version: "");
            Assert.Matches("^R[1-7]\\d{4}720050001$", Purge(page));

            UseDevice("L(T0D2)(-1.23)(4.50)(25)", "V1.32(Brilerel)");
            Assert.Matches("^R\\d{6}[1-7]00\\d{4}720050001$", Purge(page));

            UseDevice("L(T0D3)(-1.23)(4.50)(25)(SN01)(0)", "V1.41(Belvavia)");
            Assert.Matches("^R\\d{6}[1-7]00\\d{4}072009990100000$", Purge(page));
            Assert.False(app.Ui(() => F<Button>(page, "btnFlowFineTune").Visible));
        }
        finally
        {
            RestoreT001();
            // Back on T001 with V1.50, the fine-tune button shows again.
            Assert.True(app.Ui(() => F<Button>(page, "btnFlowFineTune").Visible));
            app.Ui(() => page.Close());
        }
    }

    [Fact]
    public void SettingPageSetsTheIdAndRefusesAShortOne()
    {
        var page = Open<UC_MoreSetting>("btnMore");
        TextBox txtID = F<TextBox>(page, "txtID");
        try
        {
            // The ID box shows for a plain link reply and hides while the reply carries a
            // serial-number field.
            AppFixture.WaitFor(() => app.Ui(() => txtID.Visible));
            app.LinkReply = "L(T001)(-1.23)(4.50)(25)(SN01)";
            AppFixture.WaitFor(() => app.Ui(() => !txtID.Visible));
            app.LinkReply = T001;
            AppFixture.WaitFor(() => app.Ui(() => txtID.Visible));

            // A three-character ID is refused with the FourID message, and nothing is sent.
            app.Ui(() => txtID.Text = "T0A");
            Assert.Equal(Text(LangsEnum.FourID), Click(page, "btnSetID"));
            NothingSent();

            app.Ui(() => txtID.Text = "T0A2");
            app.Ui(() => F<Button>(page, "btnSetID").PerformClick());
            Assert.Equal("IT0A2", app.Next());
            app.Reply("I");
            AppFixture.WaitFor(() => LastMsg(page).EndsWith(": " + Text(LangsEnum.IDComplete)));
            // The main form's ID label changes only once a link reply reports the new ID.
            app.LinkReply = "L(T0A2)(-1.23)(4.50)(25)";
            AppFixture.WaitFor(() => app.Ui(() => F<ToolStripItem>(app.Main, "lblID").Text) == "ID : T0A2");
        }
        finally
        {
            RestoreT001();
            app.Ui(() => page.Close());
        }
    }

    [Fact]
    public void DebugPageSetsTheIdAndRefusesAShortOne()
    {
        // These shared actions are saved so the finally block can put them back after the debug
        // page.
        Action flowMax = N2703Helper.Action_RefreshFlowMax, flowToZero = N2703Helper.Action_SetFlowToZero;
        var page = app.OpenAsSuper<UC_Debug>("btnDebug");
        TextBox txtID = F<TextBox>(page, "txtID");
        try
        {
            // Opening the debug page sends A2 first, which is taken off the queue before the ID
            // checks.
            Assert.Equal("A2", app.Next());
            app.Ui(() => txtID.Text = "AB");
            Assert.Equal(Text(LangsEnum.FourID), Click(page, "btnSetID"));
            NothingSent();

            app.Ui(() => txtID.Text = "T0B3");
            app.Ui(() => F<Button>(page, "btnSetID").PerformClick());
            Assert.Equal("IT0B3", app.Next());
            app.Reply("I");
            AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link);
            app.LinkReply = "L(T0B3)(-1.23)(4.50)(25)";
            AppFixture.WaitFor(() => app.Ui(() => F<ToolStripItem>(app.Main, "lblID").Text) == "ID : T0B3");
        }
        finally
        {
            app.Ui(() => page.Close());
            N2703Helper.Action_RefreshFlowMax = flowMax;
            N2703Helper.Action_SetFlowToZero = flowToZero;
            // The user is set back to General in both the field and the refresh action before T001
            // is restored.
            N2703Helper.UserName = "General";
            app.Ui(() => N2703Helper.Action_RefreshUser("General"));
            RestoreT001();
        }
    }

    [Fact]
    public void FineTuneCountsDownPlotsTheFlowAndStops()
    {
        var setting = Open<UC_MoreSetting>("btnMore");
        Assert.True(app.Ui(() => F<Button>(setting, "btnFlowFineTune").Visible));
        // Fine tune opens as its own docked page, found through the dock panel.
        app.Ui(() => F<Button>(setting, "btnFlowFineTune").PerformClick());
        var page = app.Ui(() => F<DockPanel>(app.Main, "dockPanel2").Contents.OfType<UC_FlowFineTune>().Single());
        Label remaining = F<Label>(page, "lblRemainingVal"), countdown = F<Label>(page, "lblCountdownVal");
        try
        {
            app.Ui(() =>
            {
                F<NumericUpDown>(page, "numTotalMinutes").Value = 2;
                F<TextBox>(page, "txtTargetFlow").Text = "5.5";
                F<Button>(page, "btnApply").PerformClick();
            });
            // Apply sends K with the minutes and the flow; once the reply echoes it, the
            // remaining-minutes label shows 2 and the countdown falls below 120 seconds.
            Assert.Equal("K(2)(5.5)", app.Next());
            app.Reply("K(2)(5.5)");
            AppFixture.WaitFor(() => app.Ui(() => remaining.Text) == "2");
            AppFixture.WaitFor(() => int.Parse(app.Ui(() => countdown.Text)) < 120);
            // The page's chart is found by name among all of its nested controls, and its first
            // curve must get a point; the first point is checked to be 4.5.
            var points = app.Ui(() => page.Controls.Find("zedGraphControl1", true).OfType<ZedGraphControl>().Single().GraphPane.CurveList[0].Points);
            AppFixture.WaitFor(() => app.Ui(() => points.Count) > 0);
            Assert.Equal(4.5, app.Ui(() => points[0].Y));

            // Stop sends K with zero minutes and the same flow, and once the reply is seen the
            // remaining label reads 0 and the countdown timer is off.
            app.Ui(() => F<Button>(page, "btnStop").PerformClick());
            Assert.Equal("K(0)(5.5)", app.Next());
            app.Reply("K(0)(5.5)");
            AppFixture.WaitFor(() => app.Ui(() => remaining.Text) == "0");
            Assert.False(app.Ui(() => F<System.Windows.Forms.Timer>(page, "timerCountdown").Enabled));
        }
        finally
        {
            app.Ui(() => page.Close());
            app.Ui(() => setting.Close());
        }
    }

    [Fact]
    public void FineTuneRefusesAnEmptyFlowAndStopFallsBackToTheLastFlow()
    {
        var setting = Open<UC_MoreSetting>("btnMore");
        app.Ui(() => F<Button>(setting, "btnFlowFineTune").PerformClick());
        var page = app.Ui(() => F<DockPanel>(app.Main, "dockPanel2").Contents.OfType<UC_FlowFineTune>().Single());
        TextBox flow = F<TextBox>(page, "txtTargetFlow");
        try
        {
            app.Ui(() => flow.Text = "");
            // Apply with an empty flow shows FineTuneInvalidValue and sends nothing.
            Assert.Equal(Text(LangsEnum.FineTuneInvalidValue), Click(page, "btnApply"));
            NothingSent();

            app.Ui(() =>
            {
                F<NumericUpDown>(page, "numTotalMinutes").Value = 3;
                flow.Text = "7.25";
                F<Button>(page, "btnApply").PerformClick();
            });
            // 7.25 is rounded to one decimal and sent as 7.3.
            Assert.Equal("K(3)(7.3)", app.Next());
            app.Ui(() => flow.Text = "");
            // Stop with the flow box empty reuses the last flow sent, 7.3.
            app.Ui(() => F<Button>(page, "btnStop").PerformClick());
            Assert.Equal("K(0)(7.3)", app.Next());
        }
        finally
        {
            app.Ui(() => page.Close());
            app.Ui(() => setting.Close());
        }
    }

    [Fact]
    public void PressureUnitReachesTheSamplePageTheMainLabelAndTheDataChartAndIsSaved()
    {
        var page = Open<UC_MoreSetting>("btnMore");
        var sample = app.Ui(() => F<DockPanel>(app.Main, "dockPanel2").Contents.OfType<UC_Setting>().Single());
        try
        {
            // in.Hg saves unit 1 and switches the sample page's end-pressure label and choices;
            // the pressure label becomes the link reply's -1.23 times PsigToInHg to four decimals.
            app.Ui(() => F<RadioButton>(page, "radioINHG").PerformClick());
            Assert.Equal(1, N2703DB.GetN2703Setting().Unit);
            Assert.Equal(Text(LangsEnum.EndPressure) + "(in.Hg)", app.Ui(() => F<Label>(sample, "lblEndPress").Text));
            Assert.Equal(N2703Helper.Arr_InHg, app.Ui(() => F<ComboBox>(sample, "cbEndPressure").Items.Cast<string>().ToArray()));
            string press = $"P : {-1.23 * N2703Helper.PsigToInHg:F4} (in.Hg)";
            AppFixture.WaitFor(() => app.Ui(() => F<ToolStripItem>(app.Main, "lblPress").Text) == press);
            var data = Open<UC_Data>("btnData");
            // The data chart opened after the switch labels its second Y axis in in.Hg.
            Assert.Equal(Text(LangsEnum.Pressure) + "(in.Hg)", app.Ui(() => F<ZedGraphControl>(data, "zedGraphControl1").GraphPane.Y2Axis.Title.Text));
            app.Ui(() => data.Close());

            // psia saves unit 2.
            app.Ui(() => F<RadioButton>(page, "radioPSIA").PerformClick());
            Assert.Equal(2, N2703DB.GetN2703Setting().Unit);
            Assert.Equal(Text(LangsEnum.EndPressure) + "(psia)", app.Ui(() => F<Label>(sample, "lblEndPress").Text));
        }
        finally
        {
            // psi is clicked back and checked as unit 0 so later tests see the default unit.
            app.Ui(() => F<RadioButton>(page, "radioPSI").PerformClick());
            Assert.Equal(0, N2703DB.GetN2703Setting().Unit);
            app.Ui(() => page.Close());
        }
    }

    [Fact]
    public void LeakCheckChoiceIsSavedBothWays()
    {
        var page = Open<UC_MoreSetting>("btnMore");
        int was = N2703Helper.n2703Setting.NeedLeakCheck;
        try
        {
            // The radio button opposite to the stored choice is clicked, giving 1 - was, and then
            // the first one, giving was again, which checks both directions.
            app.Ui(() => F<RadioButton>(page, was == 1 ? "radioLeakNo" : "radioLeakYes").PerformClick());
            Assert.Equal(1 - was, N2703DB.GetN2703Setting().NeedLeakCheck);
            app.Ui(() => F<RadioButton>(page, was == 1 ? "radioLeakYes" : "radioLeakNo").PerformClick());
            Assert.Equal(was, N2703DB.GetN2703Setting().NeedLeakCheck);
        }
        finally
        {
            app.Ui(() => page.Close());
        }
    }

    [Fact]
    public void CancellingTheLanguageRestartKeepsTheLanguageAndAsksAgainNextTime()
    {
        var page = Open<UC_MoreSetting>("btnMore");
        RadioButton cn = F<RadioButton>(page, "radioCN"), en = F<RadioButton>(page, "radioEN");
        try
        {
            // Declined twice, to show that each click asks again rather than remembering the
            // refusal.
            for (int i = 0; i < 2; i++)
            {
                app.UiAsync(() => cn.PerformClick());
                Assert.Equal(Text(LangsEnum.RestartSystem), app.Msg(ok: false));
                // After the restart is declined, EN stays checked and Langs stays 1 both in memory
                // and in the database.
                Assert.True(app.Ui(() => en.Checked && !cn.Checked));
                Assert.Equal(1, N2703Helper.n2703Setting.Langs);
                Assert.Equal(1, N2703DB.GetN2703Setting().Langs);
            }
        }
        finally
        {
            app.Ui(() => page.Close());
        }
    }

    [Fact]
    public void SilentPumpGoesOfflineAndAnotherIdIsProbedAgain()
    {
        var page = Open<UC_MoreSetting>("btnMore");
        ToolStripItem status = F<ToolStripItem>(app.Main, "toolStripStatusLabelConnection");
        try
        {
            app.Silent = true;
            // With the fixture silent the connection label turns dark orange and shows Offline,
            // and both device buttons answer NoDevice without sending.
            AppFixture.WaitFor(() => app.Ui(() => status.BackColor) == System.Drawing.Color.DarkOrange, 10000);
            Assert.Equal(Text(LangsEnum.Offline), app.Ui(() => status.ToolTipText));
            Assert.Equal(Text(LangsEnum.NoDevice), Click(page, "btnPurgeSystem"));
            Assert.Equal(Text(LangsEnum.NoDevice), Click(page, "btnFlowFineTune"));
            NothingSent();

            // The probe count is taken before the device returns, so the wait can require a fresh
            // version probe for the new ID T0C4.
            int probes = app.VersionProbes;
            app.LinkReply = "L(T0C4)(-1.23)(4.50)(25)";
            app.Silent = false;
            AppFixture.WaitFor(() => app.Ui(() => F<ToolStripItem>(app.Main, "lblID").Text) == "ID : T0C4" && app.VersionProbes > probes, 10000);
            // Back online, the connection label is light green.
            Assert.Equal(System.Drawing.Color.LightGreen, app.Ui(() => status.BackColor));
        }
        finally
        {
            RestoreT001();
            app.Ui(() => page.Close());
        }
    }
}
