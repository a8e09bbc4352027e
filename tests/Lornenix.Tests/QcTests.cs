/*
 * Tests QC-mode sample records and their upload. A data run whose D reply carries a
 * semicolon-separated record stores or updates a TakeSample row. Upload posts pending samples to a
 * host set through HostFrm. Each test sets n2703Setting.IsQC to 1, restores it in finally and
 * deletes its rows by a unique pot-number prefix. Open clicks a toolbar button and waits for the
 * docked page to become visible. Close waits for both link status and connection.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;
using Lornenix.UC;
using Newtonsoft.Json.Linq;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[Collection("App")]
public class QcTests
{
    private readonly AppFixture app;

    public QcTests(AppFixture app)
    {
        this.app = app;
    }

    [Fact]
    public void DReplyInQcModeStoresTheSampleRecordAndASecondWithThatPotNoUpdatesIt()
    {
        // The eight-character GUID prefix keeps this test's rows apart, so cleanup can delete by
        // like '{potNo}%'.
        string potNo = "Pot" + Guid.NewGuid().ToString("N").Substring(0, 8);
        int qc = N2703Helper.n2703Setting.IsQC;
        N2703Helper.n2703Setting.IsQC = 1;
        UC_Data page = Open<UC_Data>("btnData");
        try
        {
            Run(page, Record(potNo, "-3.20", "-0.45", "2026-01-15T10:00:00.000Z", "90"));
            // Record fields used: 1 pot, 2 client, 13 start pressure, 14 end pressure, 15 start
            // time, 16 minutes. "-3.20" is stored as "-3.2". endTime is startTime plus minutes:
            // 10:00 + 90 min = 11:30.
            N2703Sample sample = N2703DB.GetAllSampleData().Single(s => s.potNo == potNo);
            Assert.Equal("client-1", sample.client);
            Assert.Equal("-3.2", sample.startPressure);
            Assert.Equal("-0.45", sample.endPressure);
            Assert.Equal("2026-01-15T10:00:00.000Z", sample.startTime);
            Assert.Equal("2026-01-15T11:30:00.000Z", sample.endTime);

            // A second run with the same pot: 08:15 on the 16th + 1440 min = 08:15 on the 17th.
            // The existing row is updated, so exactly one row matches.
            Run(page, Record(potNo, "-2.75", "-0.50", "2026-01-16T08:15:00.000Z", "1440"));
            sample = N2703DB.GetAllSampleData().Single(s => s.potNo == potNo);
            Assert.Equal("-2.75", sample.startPressure);
            Assert.Equal("-0.5", sample.endPressure);
            Assert.Equal("2026-01-17T08:15:00.000Z", sample.endTime);
            // SQLite returns count(*) as a long, hence 1L.
            Assert.Equal(1L, N2703DB.SQLite.ExecuteTable($"select count(*) from TakeSample where potNo like '{potNo}%'").Rows[0][0]);
        }
        finally
        {
            N2703Helper.n2703Setting.IsQC = qc;
            N2703DB.SQLite.ExecuteSql($"delete from TakeSample where potNo like '{potNo}%'");
            foreach (N2703Data run in N2703DB.GetAllN2703Data(potNo))
            {
                N2703DB.DeleteN2703Data(run.ID);
            }
            Close(page);
        }
    }

    [Fact]
    public void UploadPostsPendingSamplesToTheHostSetInHostFrmAndMarksOnlyTheAccepted()
    {
        string tag = "Up" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string[] pots = { tag + "x", tag + "y", tag + "z" };
        foreach (string pot in pots)
        {
            Assert.True(N2703DB.AddN2703TakeSampleData(new N2703Sample { potNo = pot, client = "c", startTime = "2026-01-15T10:00:00.000Z" }));
        }
        N2703Setting setting = N2703Helper.n2703Setting;
        int qc = setting.IsQC, hostPort = setting.HostPort;
        string hostIP = setting.HostIP;
        setting.IsQC = 1;
        // Binding port 0 lets the OS pick a free port. The probe is then stopped so HttpListener
        // can take that port.
        int port = FreePort();
        var posted = new ConcurrentQueue<string>();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // Serve answers result false only for pots[1], so the other two count as accepted.
        Task.Run(() => Serve(listener, posted, pots[1]));
        UC_MoreSetting page = Open<UC_MoreSetting>("btnMore");
        try
        {
            app.UiAsync(() => AppFixture.Field<Button>(page, "btnHostSetting").PerformClick());
            HostFrm host = app.Dialog<HostFrm>();
            // An empty IP is rejected with CheckInput. A valid IP and port gives SetSuccess and is
            // saved to sysCfg, which is checked below.
            app.Ui(() => host.Controls["txtIP"].Text = "");
            app.UiAsync(() => ((Button)host.Controls["btnOK"]).PerformClick());
            Assert.Equal(N2703Helper.GetLangsText(LangsEnum.CheckInput), app.Msg());
            app.Ui(() => { host.Controls["txtIP"].Text = "127.0.0.1"; host.Controls["txtPort"].Text = port.ToString(); });
            app.UiAsync(() => ((Button)host.Controls["btnOK"]).PerformClick());
            Assert.Equal(N2703Helper.GetLangsText(LangsEnum.SetSuccess), app.Msg());
            AppFixture.WaitFor(() => app.Ui(() => !host.Visible));
            app.Ui(() => host.Dispose());
            Assert.Equal(port, N2703DB.GetN2703Setting().HostPort);

            app.UiAsync(() => AppFixture.Field<Button>(page, "btnUpload").PerformClick());
            // The message joins the accepted pots with commas before the UploadSuccess text. The
            // longer timeout allows for the three HTTP posts.
            Assert.Equal($"{pots[0]},{pots[2]} " + N2703Helper.GetLangsText(LangsEnum.UploadSuccess), app.Msg(timeout: 20000));
            // All three pending samples are posted to /api/Sampling/Send in insertion order.
            Assert.Equal(pots.Select(p => "/api/Sampling/Send " + p), posted);
            // Only the refused sample is still returned as pending.
            Assert.Equal(new[] { pots[1] }, N2703DB.GetAllSampleData().Select(s => s.potNo));
            var uploaded = N2703DB.SQLite.ExecuteTable($"select potNo from TakeSample where isUpload = '1' and potNo like '{tag}%' order by id");
            // The accepted rows are found with isUpload '1' and their potNo carrying a "-1"
            // suffix.
            Assert.Equal(new[] { pots[0] + "-1", pots[2] + "-1" }, uploaded.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
        }
        finally
        {
            listener.Close();
            setting.IsQC = qc;
            setting.HostIP = hostIP;
            setting.HostPort = hostPort;
            N2703DB.AddorUpdateN2703Cfg(setting);
            N2703DB.SQLite.ExecuteSql($"delete from TakeSample where potNo like '{tag}%'");
            Close(page);
        }
    }

    [Fact]
    public void UploadWithNoPendingSampleOrNoHostSaysSo()
    {
        int qc = N2703Helper.n2703Setting.IsQC;
        string hostIP = N2703Helper.n2703Setting.HostIP;
        N2703Helper.n2703Setting.IsQC = 1;
        UC_MoreSetting page = Open<UC_MoreSetting>("btnMore");
        try
        {
            // Requires no pending sample at this point, since the other tests delete their rows.
            Assert.Empty(N2703DB.GetAllSampleData());
            app.UiAsync(() => AppFixture.Field<Button>(page, "btnUpload").PerformClick());
            Assert.Equal(N2703Helper.GetLangsText(LangsEnum.ReadDataFirst), app.Msg());

            // With samples absent the first click reports ReadDataFirst. An empty HostIP then
            // gives HostError.
            N2703Helper.n2703Setting.HostIP = "";
            app.UiAsync(() => AppFixture.Field<Button>(page, "btnUpload").PerformClick());
            Assert.Equal(N2703Helper.GetLangsText(LangsEnum.HostError), app.Msg());
        }
        finally
        {
            N2703Helper.n2703Setting.IsQC = qc;
            N2703Helper.n2703Setting.HostIP = hostIP;
            Close(page);
        }
    }

    /// <summary>
    /// Builds a 29-field record; the other tests assert only the pot, client, pressures, start time
    /// and minutes.
    /// </summary>
    private static string Record(string potNo, string startPressure, string endPressure, string startTime, string minutes) =>
        string.Join(";", "1", potNo, "client-1", "T001", "S-01", "PL-7", "North", "2026-01-15", "121.47", "31.23", "Sunny", "1.5", "x",
            startPressure, endPressure, startTime, minutes, "21.5", "40", "101.3", "2.1", "NE", "12", "0.5", "19.5", "45", "Tester", "none", "end");

    /// <summary>Adds a run on the Data page and answers the pump's side of it with a one-point series.</summary>
    private void Run(UC_Data page, string record)
    {
        // Clearing the queue makes the run's D000 the first command checked.
        app.Clear();
        app.UiAsync(() => AppFixture.Field<ToolStripItem>(page, "btnAdd").PerformClick());
        FormInputName input = app.Dialog<FormInputName>();
        string potNo = record.Split(';')[1];
        // The run name starts with the pot number, so GetAllN2703Data(potNo) finds it during
        // cleanup.
        app.Ui(() => input.Controls["txtName"].Text = potNo + "-" + Guid.NewGuid().ToString("N").Substring(0, 4));
        app.Ui(() => ((Button)input.Controls["btnOK"]).PerformClick());
        Assert.Equal("D000", app.Next());
        // The D reply carries the record inside its second bracket group. Two E points follow, and
        // the run ends back in Link status.
        app.Reply($"D2093000903100(-3.20,-3.10,0)({record})(26,01,15,50)");
        // Requests can arrive repeatedly until answered, so repeats of the previous command are
        // skipped.
        Assert.Equal("E000", NextOtherThan("D000"));
        app.Reply("E(-1.20)(5.00)(1)(000)5");
        Assert.Equal("E001", NextOtherThan("E000"));
        app.Reply("E(-1.20)(5.00)(1)(001)5");
        AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link);
    }

    private string NextOtherThan(string repeated)
    {
        string msg;
        while ((msg = app.Next()) == repeated) { }
        return msg;
    }

    private static void Serve(HttpListener listener, ConcurrentQueue<string> posted, string refused)
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            // GetContext throws once the listener is closed, which ends the serving task.
            try { ctx = listener.GetContext(); }
            catch (Exception) { return; }
            // Reads potNo from the posted JSON body. The reply is result true, or false for the
            // refused pot, always with stateCode 200.
            string potNo = (string)JObject.Parse(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd())["potNo"];
            posted.Enqueue(ctx.Request.Url.AbsolutePath + " " + potNo);
            byte[] reply = Encoding.UTF8.GetBytes($"{{\"result\":{(potNo == refused ? "false" : "true")},\"stateCode\":200}}");
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Response.Close();
        }
    }

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private T Open<T>(string button) where T : DockContent
    {
        app.Ui(() => AppFixture.Field<ToolStripItem>(app.Main, button).PerformClick());
        DockPanel dock = AppFixture.Field<DockPanel>(app.Main, "dockPanel2");
        T page = null;
        // The assignment inside the lambda passes the found page out of WaitFor.
        AppFixture.WaitFor(() => (page = app.Ui(() => dock.Contents.OfType<T>().FirstOrDefault(p => p.Visible))) != null);
        return page;
    }

    private void Close(DockContent page)
    {
        app.Ui(() => page.Close());
        AppFixture.WaitFor(() => N2703Helper._SendStatus == N2703Helper.SendStatus.Link && N2703Helper.isConnection, 10000);
    }
}
