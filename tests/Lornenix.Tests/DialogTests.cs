/*
 * Checks the dialogs opened from the main window: About, the help tutorial and user switching.
 * Modal dialogs are opened with UiAsync and then located with app.Dialog, while reads and clicks
 * go through app.Ui. The user-switch test logs back in as General in finally, so later tests start
 * without the debug button.
 */
using System.Reflection;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.Model;
using Xunit;

[Collection("App")]
public class DialogTests
{
    private readonly AppFixture app;

    public DialogTests(AppFixture app)
    {
        this.app = app;
    }

    private static string T(LangsEnum text) => N2703Helper.GetLangsText(text);

    [Fact]
    public void AboutShowsTheProgramAndFirmwareVersions()
    {
        app.UiAsync(() => AppFixture.Field<ToolStripItem>(app.Main, "btnAbout").PerformClick());
        FormAbout about = app.Dialog<FormAbout>();
        try
        {
            Assert.Equal(T(LangsEnum.SoftVersion) + " : " + typeof(MainForm).Assembly.GetName().Version, app.Ui(() => about.Controls["lblSoft"].Text));
            Assert.Equal(T(LangsEnum.HardwareVersion) + " : 1.50", app.Ui(() => about.Controls["lblHardware"].Text));
        }
        finally
        {
            app.Ui(() => about.Close());
        }
    }

    [Fact]
    public void HelpButtonWalksTheTutorialThenTheLinkTutorial()
    {
        // btnHelp is a private field declared on FrmBase. Reflection on the derived form type does
        // not return private base fields, so the lookup goes through typeof(FrmBase).
        Button help = (Button)typeof(FrmBase).GetField("btnHelp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.Main);
        app.Ui(() => help.PerformClick());
        HelpFrm frm = app.Dialog<HelpFrm>();
        try
        {
            Button next = app.Ui(() => (Button)frm.Controls["btnContinue"]);
            Assert.Equal((T(LangsEnum.Tutorial), T(LangsEnum.Step1)), app.Ui(() => (frm.Text, frm.Controls["lblStep"].Text)));
            // Ten clicks move from Step1 to Step11. One more switches to the link tutorial at
            // StepJoin1, and five further clicks reach StepJoin6, where Continue is disabled.
            for (int i = 1; i < 11; i++)
            {
                app.Ui(() => next.PerformClick());
            }
            Assert.Equal(T(LangsEnum.Step11), app.Ui(() => frm.Controls["lblStep"].Text));
            app.Ui(() => next.PerformClick());
            Assert.Equal((T(LangsEnum.LinkTutorial), T(LangsEnum.StepJoin1)), app.Ui(() => (frm.Text, frm.Controls["lblStep"].Text)));
            for (int i = 1; i < 6; i++)
            {
                app.Ui(() => next.PerformClick());
            }
            Assert.Equal((T(LangsEnum.StepJoin6), false), app.Ui(() => (frm.Controls["lblStep"].Text, next.Enabled)));
            Assert.NotNull(app.Ui(() => ((PictureBox)frm.Controls["picStep"]).Image));
        }
        finally
        {
            app.Ui(() => frm.Close());
        }
    }

    [Fact]
    public void SwitchUserChecksThePasswordAndOnlySuperGetsTheDebugButton()
    {
        ToolStripItem debug = AppFixture.Field<ToolStripItem>(app.Main, "btnDebug");
        try
        {
            // The same FrmUser is reused: an empty password gives CheckInput, "1234" gives
            // ErrorPassword and keeps the form open, and "2703" logs Super in.
            FrmUser user = Login("Super", "");
            Assert.Equal(T(LangsEnum.CheckInput), app.Msg());
            app.LogIn(user, "Super", "1234");
            Assert.Equal(T(LangsEnum.ErrorPassword), app.Msg());
            Assert.True(app.Ui(() => user.Visible));
            app.LogIn(user, "Super", "2703");
            AppFixture.WaitFor(() => app.Ui(() => !user.Visible));
            Assert.Equal(("Super", true), (N2703Helper.UserName, app.Ui(() => debug.Available)));
            Assert.Equal(T(LangsEnum.User) + " : Super", app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "lblUser").Text));
        }
        finally
        {
            // Switching back to General runs even if an assertion fails, so no later test runs as
            // Super.
            FrmUser user = Login("General", "1234");
            AppFixture.WaitFor(() => app.Ui(() => !user.Visible));
        }
        Assert.Equal(("General", false), (N2703Helper.UserName, app.Ui(() => debug.Available)));
    }

    private FrmUser Login(string name, string password)
    {
        // The menu click opens a modal form, so it runs asynchronously. The form is returned after
        // submitting so the caller can check its visibility or the message it raised.
        app.UiAsync(() => AppFixture.Field<ToolStripMenuItem>(app.Main, "switchUserToolStripMenuItem").PerformClick());
        FrmUser user = app.Dialog<FrmUser>();
        app.LogIn(user, name, password);
        return user;
    }
}
