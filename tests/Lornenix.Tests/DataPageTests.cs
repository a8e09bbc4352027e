/*
 * Tests for the record page (UC_Data), run against the one program instance and fake pump shared
 * by the App collection. Each test opens the page from the main toolbar and reaches its private
 * controls by field name. It plays the pump by answering the D and E commands the page sends, then
 * checks the grid, graph, labels, database rows and exported CSV. Message boxes are answered
 * through the fixture, and the save dialog through SaveDialog. Close runs in every finally block,
 * so a failing test still frees the page and deletes its dp- records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;
using Lornenix.UC;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using ZedGraph;

/// <summary>Answers the program's save dialog (a managed form under Mono) with a file path.</summary>
internal static class SaveDialog
{
    public static void Answer(AppFixture app, string path)
    {
        // The save dialog shows as a nested DialogForm, and its private owner field leads back to
        // the FileDialog whose name box and button are set below.
        Form form = null;
        AppFixture.WaitFor(() => (form = app.Ui(() => Application.OpenForms.Cast<Form>()
            .FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm"))) != null);
        var dialog = app.Ui(() => (FileDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
        // Mono's dialog lists the folder on a worker thread, which a click during the listing can
        // deadlock with; answer once it is done.
        object vfs = typeof(FileDialog).GetField("vfs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        // The worker field may be null or a thread that has ended; either way the wait stops.
        AppFixture.WaitFor(() => !(vfs.GetType().GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vfs) is System.Threading.Thread worker && worker.IsAlive));
        app.Ui(() =>
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
        });
    }

    /// <summary>
    /// The Guid in "N" format is 32 hex digits with no hyphens, so each call gives a new file name
    /// in the temp folder.
    /// </summary>
    public static string NewPath() => Path.Combine(Path.GetTempPath(), "lornenix-" + Guid.NewGuid().ToString("N") + ".csv");
}

[Collection("App")]
public class DataPageTests
{
    private readonly AppFixture app;

    public DataPageTests(AppFixture app)
    {
        this.app = app;
    }

    private UC_Data Open()
    {
        // The page is opened only after the helper's versionCount and IsOverHundred are both zero.
        AppFixture.WaitFor(() => N2703Helper.versionCount == 0 && N2703Helper.n2703Setting.IsOverHundred == 0, 10000);
        // Single fails if an earlier test left a UC_Data page open, so every test must reach
        // Close.
        app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "btnData").PerformClick());
        return app.Ui(() => AppFixture.Field<DockPanel>(app.Main, "dockPanel2").Contents.OfType<UC_Data>().Single());
    }

    private void Close(UC_Data page)
    {
        app.Ui(() => page.Close());
        // Waiting for Link status and then clearing the queue keeps commands from this test out of
        // the next test's Next calls.
        AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link);
        app.Clear();
        // The LIKE pattern 'dp-%' matches every name made by NewName and removes records left by
        // earlier tests too.
        foreach (DataRow row in N2703DB.SQLite.ExecuteTable("select ID from N2703Data where Name like 'dp-%'").Rows)
            N2703DB.DeleteN2703Data(Convert.ToInt32(row[0]));
    }

    /// <summary>
    /// The Guid makes each name unique, which Seed's Single lookup and Query's name search rely on.
    /// </summary>
    private static string NewName(string kind) => "dp-" + kind + "-" + Guid.NewGuid().ToString("N");

    private static T F<T>(UC_Data page, string name) => AppFixture.Field<T>(page, name);

    private void Click(UC_Data page, string button) => app.Ui(() => F<ToolStripItem>(page, button).PerformClick());

    private void ClickAsync(UC_Data page, string button) => app.UiAsync(() => F<ToolStripItem>(page, button).PerformClick());

    /// <summary>
    /// Expected texts come from the same language lookup as the program's, so the assertions hold
    /// in any language the helper is set to.
    /// </summary>
    private static string T(LangsEnum text) => N2703Helper.GetLangsText(text);

    /// <summary>The leak summary the program builds from D(...) with no serial number on pump T001.</summary>
    private static string Summary(string leak) =>
        $"{T(LangsEnum.SampleTime)},26-05-04 09:15&{T(LangsEnum.SampleHour)},(2){T(LangsEnum.Hour)} 0 {T(LangsEnum.Minutes)}&{T(LangsEnum.SN)},{N2703Helper.CurrentSN}&{leak}&{T(LangsEnum.Flow)}(mL/min),4.5&Device ID,T001";

    /// <summary>
    /// Only the leak part varies between tests. Summary and the lines asserted from it show what
    /// the program builds from this reply.
    /// </summary>
    private static string D(string leak) => "D20830012030915(" + leak + ")(0)(26,05,04,4.5)";

    /// <summary>Adds a record named name through the name dialog and answers the repeated D000 with the D reply.</summary>
    private void StartRun(UC_Data page, string name, string dReply)
    {
        ClickAsync(page, "btnAdd");
        FormInputName dialog = app.Dialog<FormInputName>();
        app.Ui(() => { dialog.Controls["txtName"].Text = name; ((Button)dialog.Controls["btnOK"]).PerformClick(); });
        // The program sends D000 twice before any reply, and both are checked here before the D
        // reply goes back.
        Assert.Equal("D000", app.Next());
        Assert.Equal("D000", app.Next());
        app.Reply(dReply);
    }

    /// <summary>Answers the E requests for indexes from..to of a count-point series as the pump would, once each.</summary>
    private void AnswerE(int from, int to, int count, string interval)
    {
        var answered = new HashSet<int>();
        for (int i = from; i <= to;)
        {
            string cmd = app.Next();
            // Commands that are not E, and E requests for an index already answered, are skipped.
            // The first new index must be the next one in order. For i = 1 with count 3 and
            // interval "5", the reply is "E(-1.3)(4.51)(3)(001)5".
            if (!cmd.StartsWith("E") || !answered.Add(int.Parse(cmd.Substring(1)))) continue;
            Assert.Equal($"E{i:000}", cmd);
            app.Reply($"E(-1.{i + 2})(4.5{i})({count})({i:000}){interval}");
            i++;
        }
    }

    private void WaitRunEnd(UC_Data page)
    {
        // The run counts as over only when the status is back to Link and the left panel is
        // enabled again. WaitFor gives this 10 seconds by default.
        AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link
            && app.Ui(() => F<SplitContainer>(page, "splitContainer1").Panel1.Enabled));
        app.Clear();
    }

    private int Seed(string name, int rows)
    {
        Assert.True(N2703DB.AddN2703Data(new N2703Data { Name = name, CreateTime = DateTime.Now }));
        int id = app.Ui(() => N2703DB.GetAllN2703Data(name).Single().ID);
        // Rows get times 0 to rows-1. One more detail with only backup set is added, so Seed(name,
        // 2) stores three details, as the delete test expects.
        var details = Enumerable.Range(0, rows).Select(i => new N2703DataDetail { NID = id, Time = i, Flow = 4.5, Press = -1.2 }).ToList();
        details.Add(new N2703DataDetail { NID = id, backup = "a&b" });
        Assert.True(N2703DB.AddN2703DataDetailLst(details));
        return id;
    }

    private void Query(UC_Data page, string text)
    {
        app.Ui(() => F<ToolStripItem>(page, "txtQuery").Text = text);
        Click(page, "btnQuery");
    }

    private int[] Times(UC_Data page) =>
        app.Ui(() => F<DataGridView>(page, "dataGridViewDetail").Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["Col_Time"].Value).ToArray());

    [Fact]
    public void NameDialogRefusesAnEmptyNameAndCancelLeavesTheMainButtonsEnabled()
    {
        UC_Data page = Open();
        try
        {
            ClickAsync(page, "btnAdd");
            FormInputName dialog = app.Dialog<FormInputName>();
            // UiAsync is needed because the click opens a modal message box, which would block Ui
            // until app.Msg answers it.
            app.UiAsync(() => ((Button)dialog.Controls["btnOK"]).PerformClick());
            Assert.Equal(T(LangsEnum.NotBeNull), app.Msg());
            Assert.True(app.Ui(() => dialog.Visible));
            app.Ui(() => ((Button)dialog.Controls["btnCancel"]).PerformClick());
            AppFixture.WaitFor(() => app.Ui(() => !dialog.Visible));
            Assert.True(app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "btnStart").Enabled));
            // No command may reach the pump within 500 ms after Cancel.
            Assert.False(app.Received.TryTake(out _, 500));
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void AddRunsDThenERequestsDrawsRowsLiveAndSavesTheSeriesWithTheLeakSummary()
    {
        UC_Data page = Open();
        try
        {
            StartRun(page, NewName("run"), D("-1.50,-1.40,0"));
            AnswerE(0, 0, 3, "5");
            // After only E000 is answered, one point and one grid row are already shown, while the
            // left panel and toolStrip2 stay disabled until the run ends.
            AppFixture.WaitFor(() => app.Ui(() => F<PointPairList>(page, "pointPairsFlow").Count == 1 && F<DataGridView>(page, "dataGridViewDetail").Rows.Count == 1));
            Assert.False(app.Ui(() => F<SplitContainer>(page, "splitContainer1").Panel1.Enabled || F<ToolStrip>(page, "toolStrip2").Enabled));
            AnswerE(1, 3, 3, "5");
            WaitRunEnd(page);

            // The pressures -1.50 and -1.40 from the D reply give the difference -0.1000 shown
            // here.
            string leak = "Leak Check Result,Pass[(-1.5000)-(-1.4000)=-0.1000]";
            Assert.Equal(leak, app.Ui(() => F<ToolStripItem>(page, "lblLeakResult").Text));
            UC_Setting sample = app.Ui(() => AppFixture.Field<DockPanel>(app.Main, "dockPanel2").Contents.OfType<UC_Setting>().Single());
            string box = app.Ui(() => AppFixture.Field<RichTextBox>(sample, "richTextBoxMsg").Text);
            Assert.Contains($"{T(LangsEnum.LastSetTime)} :  Monday 08:30 (2){T(LangsEnum.Hour)} 0 {T(LangsEnum.Minutes)}.  {T(LangsEnum.ActSetTime)} : Tuesday 09:15", box);
            Assert.Contains(leak, box);

            List<N2703DataDetail> saved = N2703DB.GetAllN2703DataDetail(N2703Helper.CurrentID);
            // Three readings at 0, 5 and 10 minutes, then the summary row, which has time 0 and
            // carries the leak summary in backup.
            Assert.Equal(new[] { 0, 5, 10, 0 }, saved.Select(d => d.Time));
            // E replies for indexes 0, 1 and 2 carry pressures -1.2, -1.3, -1.4 and flows 4.50,
            // 4.51, 4.52.
            Assert.Equal(new[] { -1.2, -1.3, -1.4 }, saved.Take(3).Select(d => d.Press));
            Assert.Equal(new[] { 4.5, 4.51, 4.52 }, saved.Take(3).Select(d => d.Flow));
            Assert.Equal(Summary(leak), saved[3].backup);

            Assert.Equal(new[] { 0, 5, 10 }, Times(page));
            Assert.Equal(T(LangsEnum.Pressure) + "(psig)", app.Ui(() => F<DataGridView>(page, "dataGridViewDetail").Columns["Col_Press"].HeaderText));
            Assert.Equal(3, app.Ui(() => F<PointPairList>(page, "pointPairsPress").Count));
            Assert.Equal("1", app.Ui(() => F<ToolStripItem>(page, "lblAllCount").Text));
            Assert.True(app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, "btnStart").Enabled));
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void ACommaDecimalLocaleStillReadsThePumpsDotDecimals()
    {
        UC_Data page = Open();
        // de-DE uses a comma as its decimal mark. This applies to threads that set no culture of
        // their own, and it is reset to null in finally so later tests parse as before.
        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
        try
        {
            StartRun(page, NewName("comma"), D("-1.50,-1.40,0"));
            AnswerE(0, 3, 3, "5");
            WaitRunEnd(page);
            Assert.Equal(new[] { -1.2, -1.3, -1.4 }, app.Ui(() => N2703DB.GetAllN2703DataDetail(N2703Helper.CurrentID)).Take(3).Select(d => d.Press));
        }
        finally
        {
            CultureInfo.DefaultThreadCurrentCulture = null;
            Close(page);
        }
    }

    [Fact]
    public void APumpThatStopsAnsweringEndsTheRunAndFreesThePage()
    {
        UC_Data page = Open();
        try
        {
            StartRun(page, NewName("silent"), D("-1.50,-1.40,0"));
            // Only E000 is answered and nothing answers the later E requests. The test expects the
            // program itself to end the run, and then both toolbars must be enabled again.
            AnswerE(0, 0, 3, "5");
            WaitRunEnd(page);
            Assert.True(app.Ui(() => F<ToolStrip>(page, "toolStrip2").Enabled && AppFixture.Field<ToolStripItem>(app.Main, "btnStart").Enabled));
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void QueryFindsTheRecordAndThePagerWalksItsRows()
    {
        string name = NewName("pages"), empty = NewName("nopages");
        Seed(name, 25);
        Seed(empty, 0);
        UC_Data page = Open();
        try
        {
            Query(page, name);
            AppFixture.WaitFor(() => app.Ui(() => F<DataGridView>(page, "dataGridViewData").Rows.Count) == 1 && Times(page).Length == 25);
            // Page size index 0 gives 10 rows a page, so 25 rows make 3 pages: 0-9, 10-19 and
            // 20-24.
            app.Ui(() => F<ToolStripComboBox>(page, "cmbPageSize").SelectedIndex = 0);
            Assert.Equal("3", app.Ui(() => F<ToolStripItem>(page, "lblAllCount").Text));
            Assert.Equal(Enumerable.Range(0, 10), Times(page));
            Click(page, "btnNext");
            Assert.Equal(Enumerable.Range(10, 10), Times(page));
            Click(page, "btnLast");
            Assert.Equal(Enumerable.Range(20, 5), Times(page));
            // Next on the last page stays on page 3, and Previous on page 1 stays on page 1.
            Click(page, "btnNext");
            Assert.Equal("3", app.Ui(() => F<ToolStripItem>(page, "txtCurrentPage").Text));
            Click(page, "btnPrevious");
            Assert.Equal(Enumerable.Range(10, 10), Times(page));
            Click(page, "btnFirst");
            Click(page, "btnPrevious");
            Assert.Equal("1", app.Ui(() => F<ToolStripItem>(page, "txtCurrentPage").Text));
            Assert.Equal(Enumerable.Range(0, 10), Times(page));
            app.Ui(() => F<ToolStripItem>(page, "txtCurrentPage").Text = "3");
            Click(page, "btnJump");
            Assert.Equal(Enumerable.Range(20, 5), Times(page));
            app.Ui(() => F<ToolStripItem>(page, "txtCurrentPage").Text = "x");
            // A page number that is not a number, or is 0, is refused with a message. So is a page
            // size of "10.", which is reset to 10 afterwards.
            ClickAsync(page, "btnJump");
            Assert.Equal(T(LangsEnum.CurrentPageValueError), app.Msg());
            app.Ui(() => F<ToolStripItem>(page, "txtCurrentPage").Text = "0");
            ClickAsync(page, "btnJump");
            Assert.Equal(T(LangsEnum.CurrentPageValueError), app.Msg());
            app.Ui(() => { F<ToolStripItem>(page, "txtCurrentPage").Text = "1"; F<ToolStripItem>(page, "cmbPageSize").Text = "10."; });
            ClickAsync(page, "btnNext");
            Assert.Equal(T(LangsEnum.CurrentPageValueError), app.Msg());
            app.Ui(() => F<ToolStripItem>(page, "cmbPageSize").Text = "10");

            Query(page, empty);
            AppFixture.WaitFor(() => app.Ui(() => F<DataGridView>(page, "dataGridViewData").Rows.Count) == 1 && Times(page).Length == 0);
            // With no detail rows the page count stays at 1, so Last and Next leave page 1 shown.
            ClickAsync(page, "btnLast");
            ClickAsync(page, "btnNext");
            Assert.Equal("1", app.Ui(() => F<ToolStripItem>(page, "txtCurrentPage").Text));

            Query(page, "no-such-" + name);
            // A name that matches nothing leaves both grids empty.
            AppFixture.WaitFor(() => app.Ui(() => F<DataGridView>(page, "dataGridViewData").Rows.Count) == 0 && Times(page).Length == 0);
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void ExportWritesTheLeakSummaryThenTheUnitHeaderThenTheRows()
    {
        UC_Data page = Open();
        try
        {
            Assert.True(N2703DB.AddN2703Data(new N2703Data { Name = NewName("empty"), CreateTime = DateTime.Now }));
            Query(page, "dp-empty-");
            // The queried record has no detail rows, so export stops with NoData before any save
            // dialog opens.
            ClickAsync(page, "btnExport");
            Assert.Equal(T(LangsEnum.NoData), app.Msg());
            string failed = SaveDialog.NewPath();
            // A list with no rows makes SaveCSV return false. FileMode.Open throws on a missing
            // file, so the next line checks that the failed save still created the file, which is
            // then deleted.
            Assert.False(CSVHelper.SaveCSV(new List<N2703DataDetail>(), failed).Key);
            new FileStream(failed, FileMode.Open, FileAccess.Write).Dispose();
            File.Delete(failed);

            StartRun(page, NewName("export"), D("-1.50,-1.20,1"));
            // Interval "10#" with count 2 gives rows at 0 and 10 minutes. Pressures -1.50 and
            // -1.20 give -0.3000, which the expected summary reports as Fail.
            AnswerE(0, 2, 2, "10#");
            WaitRunEnd(page);
            string path = SaveDialog.NewPath();
            ClickAsync(page, "btnExport");
            SaveDialog.Answer(app, path);
            Assert.Equal(T(LangsEnum.ExportSuccess), app.Msg());
            // The file holds the summary fields one per line, a blank line, the unit header, then
            // each row with two empty trailing fields.
            Assert.Equal(Summary("Leak Check Result,Fail[(-1.5000)-(-1.2000)=-0.3000]").Split('&')
                .Concat(new[] { "", "Time(min),Flow(mL/min),Press(psig)", "0,4.5,-1.2,,", "10,4.51,-1.3,," }), File.ReadAllLines(path));
            File.Delete(path);
        }
        finally
        {
            Close(page);
        }
    }

    [Fact]
    public void DeleteAsksFirstThenRemovesTheRecordAndItsRows()
    {
        string name = NewName("del");
        int id = Seed(name, 2);
        UC_Data page = Open();
        try
        {
            Query(page, name);
            ClickAsync(page, "btnDel");
            // Cancel on the confirmation must leave the record and all three of its details.
            Assert.Equal(T(LangsEnum.DeleteAll), app.Msg(ok: false));
            Assert.Equal(3, N2703DB.GetAllN2703DataDetail(id).Count);
            ClickAsync(page, "btnDel");
            app.Msg();
            AppFixture.WaitFor(() => N2703DB.GetAllN2703DataDetail(id).Count == 0);
            // After OK, the details are gone from the database and the record is gone from the
            // helper's in-memory list.
            Assert.DoesNotContain(app.Ui(() => N2703Helper.n2703Datas.ToList()), d => d.ID == id);

            Query(page, name);
            ClickAsync(page, "btnDel");
            // After the record is deleted the query finds nothing, so Delete asks for a selection
            // instead of deleting.
            Assert.Equal(T(LangsEnum.PleaseSelect), app.Msg());
        }
        finally
        {
            Close(page);
        }
    }
}
