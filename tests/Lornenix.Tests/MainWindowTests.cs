/*
 * Checks the main window's start state and how link replies from the simulated pump reach the
 * status bar. The fixture's pump answers polling with app.LinkReply. Each test swaps that reply
 * and waits for the labels or N2703Helper state to change. It then restores the T001 reply and
 * waits for the device state to settle before the next test.
 */
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.UC;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[Collection("App")]
public class MainWindowTests
{
    private readonly AppFixture app;

    public MainWindowTests(AppFixture app)
    {
        this.app = app;
    }

    [Fact]
    public void StartsToTheMainWindowWithTheSamplePageDocked()
    {
        DockPanel dock = AppFixture.Field<DockPanel>(app.Main, "dockPanel2");
        Assert.True(app.Ui(() => dock.Contents.OfType<UC_Setting>().Any(p => p.Visible && p.DockState == DockState.Document)));
        Assert.Equal("Sample", app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "btnSetting").Text));
    }

    [Fact]
    public void LinkReplyReachesIdPressureAndFlowLabelsAfterAPieceWhoseRestIsLost()
    {
        byte[] piece = Encoding.ASCII.GetBytes("QA(1.20");
        // A bare fragment with no rest is sent straight to the app's port. The following full L
        // reply must still be parsed.
        app.Pump.Send(piece, piece.Length, new IPEndPoint(IPAddress.Loopback, app.Port));
        app.LinkReply = "L(T002)(-2.50)(12.345)(25)";
        try
        {
            AppFixture.WaitFor(() => app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "lblID").Text) == "ID : T002");
            Assert.Equal("P : -2.50 (psig)", app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "lblPress").Text));
            // 12.345 is shown with two decimals as 12.35.
            Assert.Equal("F : 12.35 (mL/min)", app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "lblFlow").Text));
            Assert.Equal(System.Drawing.Color.LightGreen, app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "toolStripStatusLabelConnection").BackColor));
        }
        finally
        {
            app.LinkReply = "L(T001)(-1.23)(4.50)(25)";
            // Waits up to 10 s for T001 to be current again and for the version-send flag to
            // clear.
            AppFixture.WaitFor(() => N2703Helper.CurrentDevice == "T001" && !N2703Helper.isSendVersionflag, 10000);
        }
    }

    [Fact]
    public void ANewDeviceWithRunningStatusGetsItsRunTimeInFiveDigits()
    {
        // This reply adds serial and status fields for a new device T003. With it, runTimes holds
        // five entries; back on T001 without a serial it holds four.
        app.LinkReply = "L(T003)(-1.23)(4.50)(25)(SN0003)(0)";
        try
        {
            AppFixture.WaitFor(() => N2703Helper.CurrentDevice == "T003", 10000);
            Assert.Equal(5, N2703Helper.runTimes.Length);
        }
        finally
        {
            app.LinkReply = "L(T001)(-1.23)(4.50)(25)";
            AppFixture.WaitFor(() => N2703Helper.CurrentDevice == "T001" && !N2703Helper.isHaveSN && !N2703Helper.isSendVersionflag, 10000);
        }
        Assert.Equal(4, N2703Helper.runTimes.Length);
    }
}
