/*
 * Drives the Super-only debug page against the fixture's simulated pump. Each test clicks controls
 * and checks the command strings the pump receives (app.Next) and what the page logs or shows.
 * Open records the user and two N2703Helper callbacks, opens the page and waits for the Z0
 * handshake. Close closes the page, waits for the link status, clears queued commands and puts the
 * user and callbacks back. Every test therefore calls Close in finally. Pump replies that the page
 * collects as points go through Say, which waits until each one is logged before the next is sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.UC;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[Collection("App")]
public class DebugPageTests
{
    /// <summary>
    /// Coefficient reply in the pump's line format; it is reused for the readback check and the
    /// expected export text.
    /// </summary>
    private const string Coefficients = "A=1.2345 B=-0.5000 C=0.0010\r\nLA=2.0000 LB=-1.0000 LC=0.5000\r\nD=0.0150\r\nPA=+1.01000 PB=-0.02000";
    private readonly AppFixture app;
    private string user;
    /// <summary>
    /// Values at Open time; Close assigns them back to the helper after the page has closed.
    /// </summary>
    private Action flowMax, flowToZero;

    public DebugPageTests(AppFixture app)
    {
        this.app = app;
    }

    private UC_Debug Open()
    {
        user = N2703Helper.UserName;
        (flowMax, flowToZero) = (N2703Helper.Action_RefreshFlowMax, N2703Helper.Action_SetFlowToZero);
        UC_Debug page = app.OpenAsSuper<UC_Debug>("btnDebug");
        // Opening the page sends A2. The Z0 reply makes the page log the OpenAdjust text, which is
        // the sign that it is ready.
        Assert.Equal("A2", app.Next());
        app.Reply("Z0");
        AppFixture.WaitFor(() => Messages(page).Contains(T(LangsEnum.OpenAdjust)));
        return page;
    }

    private void Close(UC_Debug page)
    {
        app.Ui(() => page.Close());
        // The page is only considered closed once polling is back in Link status. The short sleep
        // lets late commands arrive before app.Clear drops them, so the next test's app.Next sees
        // only its own commands.
        AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link);
        System.Threading.Thread.Sleep(200);
        app.Clear();
        (N2703Helper.Action_RefreshFlowMax, N2703Helper.Action_SetFlowToZero) = (flowMax, flowToZero);
        N2703Helper.UserName = user;
        // The label refresh runs on the UI thread, so the window shows the restored user again.
        app.Ui(() => N2703Helper.Action_RefreshUser(user));
    }

    private static string T(LangsEnum text) => N2703Helper.GetLangsText(text);

    private static T F<T>(UC_Debug page, string name) => AppFixture.Field<T>(page, name);

    private void Click(UC_Debug page, string button) => app.Ui(() => F<Button>(page, button).PerformClick());

    /// <summary>
    /// Used where the click opens a message box. A blocking Ui call would hang on the modal box, so
    /// app.Msg reads and closes it instead.
    /// </summary>
    private void ClickAsync(UC_Debug page, string button) => app.UiAsync(() => F<Button>(page, button).PerformClick());

    private string Messages(UC_Debug page) => app.Ui(() => F<RichTextBox>(page, "richTxtMsg").Text);

    /// <summary>Sends a reply and waits until the page has logged it, as a pump paces its calibration points.</summary>
    private void Say(UC_Debug page, string reply)
    {
        app.Reply(reply);
        AppFixture.WaitFor(() => Messages(page).Contains(reply));
    }

    /// <summary>
    /// Each row is rendered as "label=value", for example the Calibration text followed by
    /// "1=5.012".
    /// </summary>
    private string[] Rows() => app.Ui(() => N2703Helper.n2703CaliDatas.Select(c => c.RefeValue + "=" + c.Value).ToArray());

    private void Set(UC_Debug page, string box, decimal value) => app.Ui(() => F<NumericUpDown>(page, box).Value = value);

    [Fact]
    public void CalibrationFillsTheGridShowsTheVerdictAndReadsTheCoefficientsBack()
    {
        UC_Debug page = Open();
        try
        {
            // B starts calibration. Each "Cali:value:index" reply adds one grid row, and "Cali
            // Pass" ends the run. The page then sends CR and shows the verdict in lblResult.
            Click(page, "btnCalibration");
            Assert.Equal("B", app.Next());
            Say(page, "Cali Start");
            Say(page, "Cali:5.012:1");
            Say(page, "Cali:10.031:2");
            Say(page, "Cali Pass");
            Assert.Equal("CR", app.Next());
            Assert.Equal(new[] { T(LangsEnum.Calibration) + "1=5.012", T(LangsEnum.Calibration) + "2=10.031" }, Rows());
            Assert.Equal(2, app.Ui(() => F<DataGridView>(page, "dataGridView1").Rows.Count));
            Assert.Equal("Cali Pass", app.Ui(() => F<Label>(page, "lblResult").Text));

            app.Reply(Coefficients);
            // numPressB is filled from the last value in the reply, so once it reads -0.02 all
            // eight boxes have been set.
            AppFixture.WaitFor(() => app.Ui(() => F<NumericUpDown>(page, "numPressB").Value) == -0.02m);
            // Mapping from the reply: A, B, C go to the 010 curve; LA, LB, LC to the 1045 curve; D
            // to the leak threshold; PA to numPressA.
            Assert.Equal(new[] { 1.2345m, -0.5m, 0.001m, 2m, -1m, 0.5m, 0.015m, 1.01m },
                app.Ui(() => new[] { "num010A", "num010B", "num010C", "num1045A", "num1045B", "num1045C", "numLeakThreshold", "numPressA" }
                    .Select(n => F<NumericUpDown>(page, n).Value).ToArray()));
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void ReverseCalibrationAddsItsRowsAndExportWritesBothBlocksCoefficientsAndVerdict()
    {
        UC_Debug page = Open();
        try
        {
            Click(page, "btnCalibration");
            Assert.Equal("B", app.Next());
            // Before any point exists, Clean still asks for confirmation and Export answers NoData
            // instead of opening a file dialog.
            ClickAsync(page, "btnCleanCali");
            Assert.Equal(T(LangsEnum.WhetherCleanData), app.Msg());
            ClickAsync(page, "btnExportCali");
            Assert.Equal(T(LangsEnum.NoData), app.Msg());

            Say(page, "Cali Start");
            Say(page, "Cali:5.012:1");
            Say(page, "Cali Fail");
            Assert.Equal("CR", app.Next());
            app.Reply(Coefficients);
            // The coefficient reply returns the page to Link polling. Clearing the queue
            // afterwards makes F, sent by btnReverse, the next command.
            AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link);
            app.Clear();
            Click(page, "btnReverse");
            Assert.Equal("F", app.Next());
            Say(page, "RCal:4.98:1");
            Say(page, "RCal:9.97:2");
            // Reverse points are appended after the forward point rather than replacing it.
            Assert.Equal(new[] { T(LangsEnum.Calibration) + "1=5.012", T(LangsEnum.ReverseCalibration) + "1=4.98", T(LangsEnum.ReverseCalibration) + "2=9.97" }, Rows());

            string path = SaveDialog.NewPath();
            ClickAsync(page, "btnExportCali");
            SaveDialog.Answer(app, path);
            Assert.Equal(T(LangsEnum.ExportSuccess), app.Msg());
            // Export layout: each block is a line of indices led by a comma, then the label with
            // its values, then a blank line. After the blocks come the coefficient heading, the
            // raw reply lines, a blank line and the verdict text.
            Assert.Equal(new[]
            {
                ",1", T(LangsEnum.Calibration) + ",5.012", "", ",1,2", T(LangsEnum.ReverseCalibration) + ",4.98,9.97", "",
                T(LangsEnum.Coeffi), "A=1.2345 B=-0.5000 C=0.0010", "LA=2.0000 LB=-1.0000 LC=0.5000", "D=0.0150", "PA=+1.01000 PB=-0.02000", "",
                "Cali Fail",
            }, File.ReadAllLines(path));
            File.Delete(path);
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void CoefficientButtonsSendSignedSixDigitTenThousandths()
    {
        UC_Debug page = Open();
        try
        {
            Set(page, "num010A", 1.2345m);
            Set(page, "num010B", -0.5m);
            Set(page, "num010C", 0m);
            // Worked example: 1.2345 × 10000 = 12345, zero-padded to six digits gives "012345". A
            // space marks a positive value and '-' a negative one, so -0.5 becomes "-005000".
            Click(page, "btnCurve010");
            Assert.Equal(new[] { "CA 012345", "CB-005000", "CC 000000" }, new[] { app.Next(), app.Next(), app.Next() });
            Set(page, "num1045A", -12.3456m);
            Set(page, "num1045B", 0.0123m);
            Set(page, "num1045C", 10m);
            Click(page, "btnCurve1045");
            Assert.Equal(new[] { "CLA-123456", "CLB 000123", "CLC 100000" }, new[] { app.Next(), app.Next(), app.Next() });
            Set(page, "numPressA", 1.01m);
            Set(page, "numPressB", -0.02m);
            Click(page, "btnSetPress");
            Assert.Equal(new[] { "CPA 010100", "CPB-000200" }, new[] { app.Next(), app.Next() });
            Set(page, "numLeakThreshold", 0.015m);
            Click(page, "btnLeakThreshold");
            // The leak threshold has no sign position: 0.015 × 10000 = 150, padded to "000150".
            Assert.Equal("CD000150", app.Next());
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void SetFlowSendsTenthsInThreeDigits()
    {
        UC_Debug page = Open();
        try
        {
            Set(page, "numFlow", 2.5m);
            Click(page, "btnSetFlow");
            // The flow is sent in tenths: 2.5 becomes 25, padded to three digits as "W025".
            Assert.Equal("W025", app.Next());
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void ParameterClearSendsC0OnlyAfterConfirmation()
    {
        UC_Debug page = Open();
        try
        {
            ClickAsync(page, "btnParaClean");
            // Answering No must send nothing. The 500 ms wait gives a stray C0 time to arrive
            // before the check.
            Assert.Equal(T(LangsEnum.ParameterClean), app.Msg(ok: false));
            System.Threading.Thread.Sleep(500);
            Assert.DoesNotContain("C0", app.Received.ToArray());
            app.Clear();
            ClickAsync(page, "btnParaClean");
            app.Msg();
            Assert.Equal("C0", app.Next());
            app.Reply("C0 done");
            AppFixture.WaitFor(() => Messages(page).Contains("C0 done"));
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void ReadFlowEchoesOneLReplyAndTheLoopEchoesEachOne()
    {
        string link = app.LinkReply;
        app.LinkReply = "L(T001)(-1.23)(7.77)(25)";
        UC_Debug page = Open();
        try
        {
            // Waiting for the status bar to show 7.77 confirms the replaced link reply is in use
            // before the button is clicked.
            AppFixture.WaitFor(() => app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "lblFlow").Text) == "F : 7.77 (mL/min)");
            Click(page, "btnReadFlow");
            AppFixture.WaitFor(() => Messages(page).Contains(app.LinkReply));
            System.Threading.Thread.Sleep(1500);
            // After 1.5 s there is still exactly one echo, so a single click reads once. Checking
            // cbReadFlow then starts repeated reads, and three echoes show the loop.
            Assert.Single(Regex.Matches(Messages(page), Regex.Escape(app.LinkReply)));

            app.Ui(() => F<CheckBox>(page, "cbReadFlow").Checked = true);
            AppFixture.WaitFor(() => Regex.Matches(Messages(page), Regex.Escape(app.LinkReply)).Count >= 3);
        }
        finally
        {
            // The loop is stopped before LinkReply is restored and the page is closed.
            app.Ui(() => F<CheckBox>(page, "cbReadFlow").Checked = false);
            app.LinkReply = link;
            Close(page);
        }
    }

    [Fact]
    public void AdjustBoxSendsA1AndA0AndShowsTheZReply()
    {
        UC_Debug page = Open();
        try
        {
            Assert.True(app.Ui(() => F<CheckBox>(page, "cbAdjust").Visible));
            app.Ui(() => F<CheckBox>(page, "cbAdjust").Checked = true);
            Assert.Equal("A1", app.Next());
            app.Reply("Z1");
            // The test expects the newest log entry at the start of the text, so it checks
            // StartsWith rather than Contains.
            AppFixture.WaitFor(() => Messages(page).StartsWith(T(LangsEnum.CloseAdjust)));
            Assert.Equal(N2703Helper.SendStatus.Link, N2703Helper._SendStatus);
            Assert.True(app.Ui(() => F<CheckBox>(page, "cbAdjust").Checked));
            app.Clear();

            app.Ui(() => F<CheckBox>(page, "cbAdjust").Checked = false);
            Assert.Equal("A0", app.Next());
            app.Reply("Z0");
            AppFixture.WaitFor(() => Messages(page).StartsWith(T(LangsEnum.OpenAdjust)));
            Assert.False(app.Ui(() => F<CheckBox>(page, "cbAdjust").Checked));
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void FreeCommandIsSentAsTypedAndEachReplyShows()
    {
        UC_Debug page = Open();
        try
        {
            app.Ui(() => F<TextBox>(page, "textBoxMsg").Text = "   ");
            Click(page, "btnSend");
            // Whitespace-only text must send nothing; TryTake waits 300 ms for a command.
            Assert.False(app.Received.TryTake(out _, 300));
            app.Ui(() => F<TextBox>(page, "textBoxMsg").Text = "X12");
            for (int i = 1; i <= 2; i++)
            {
                Click(page, "btnSend");
                Assert.Equal("X12", app.Next());
                app.Reply("X12:done");
                // The count must equal the round number, so each reply adds a new log entry
                // instead of replacing the last one.
                AppFixture.WaitFor(() => Regex.Matches(Messages(page), "X12:done").Count == i);
            }
        }
        finally
        {
            Close(page);
        }
    }
}
