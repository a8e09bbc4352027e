/*
 * Starts the program once for all tests, as Program.Main does, after pointing its stored settings
 * at a fake pump on 127.0.0.3 (a free port) and the host at 127.0.0.1, so nothing leaves this
 * machine. The fake pump answers Link/L and V from its fields and keeps every other command for the
 * tests, which answer it with Reply; Silent makes it stop answering. Ui/UiAsync run code on the
 * program's UI thread; Dialog waits for a modal window, and Msg for a message box, which it answers.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lornenix;
using Lornenix.Helper;
using Lornenix.SQL;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppFixture> { }

public class AppFixture : IDisposable
{
    public const string DeviceIP = "127.0.0.3";
    public readonly UdpClient Pump;
    public readonly int Port;
    public readonly BlockingCollection<string> Received = new BlockingCollection<string>();
    public volatile string LinkReply = "L(T001)(-1.23)(4.50)(25)";
    public volatile string VersionReply = "V1.50(Brilerel)5V";
    /// <summary>While set, the fake pump answers nothing and keeps nothing.</summary>
    public volatile bool Silent;
    /// <summary>How many V probes the program has sent.</summary>
    public int VersionProbes;
    public MainForm Main { get; private set; }
    private readonly Thread uiThread;

    public AppFixture()
    {
        Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
        foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
        {
            File.Delete(f);
        }
        Pump = new UdpClient(new IPEndPoint(IPAddress.Parse(DeviceIP), 0));
        Port = ((IPEndPoint)Pump.Client.LocalEndPoint).Port;
        N2703DB.CreateTakeSample();
        var setting = N2703DB.GetN2703Setting();
        setting.DeviceIP = DeviceIP;
        setting.DevicePort = Port;
        setting.HostIP = "127.0.0.1";
        N2703DB.AddorUpdateN2703Cfg(setting);
        new Thread(PumpLoop) { IsBackground = true }.Start();

        uiThread = new Thread(() => typeof(MainForm).Assembly.GetType("Lornenix.Program")
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        uiThread.SetApartmentState(ApartmentState.STA);
        uiThread.IsBackground = true;
        uiThread.Start();
        WaitFor(() => Application.OpenForms.OfType<MainForm>().Any(f => f.IsHandleCreated && f.Visible), 30000);
        Main = Application.OpenForms.OfType<MainForm>().First();
        WaitFor(() => N2703Helper.isConnection && !N2703Helper.isSendVersionflag, 15000);
    }

    private void PumpLoop()
    {
        while (true)
        {
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            string msg;
            try { msg = Encoding.ASCII.GetString(Pump.Receive(ref from)).Trim(); }
            catch (Exception e) when (e is ObjectDisposedException || e is SocketException) { return; }
            if (Silent) continue;
            if (msg == "Link" || msg == "L") Reply(LinkReply);
            else if (msg == "V") { Interlocked.Increment(ref VersionProbes); Reply(VersionReply); }
            else Received.Add(msg);
        }
    }

    /// <summary>Sends one reply datagram to the program, as the pump does.</summary>
    public void Reply(string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text + "\r\n");
        Pump.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, Port));
    }

    /// <summary>Drops the commands received so far.</summary>
    public void Clear()
    {
        while (Received.TryTake(out _)) { }
    }

    /// <summary>The next command the program sends (other than Link/L/V).</summary>
    public string Next(int timeout = 5000)
    {
        Assert.True(Received.TryTake(out string msg, timeout), "the program sent nothing");
        return msg;
    }

    public void Ui(Action action) => Main.Invoke(action);

    public T Ui<T>(Func<T> func) => (T)Main.Invoke(func);

    public void UiAsync(Action action) => Main.BeginInvoke(action);

    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

    public static void Call(object owner, string method, params object[] args) =>
        owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);

    public static void WaitFor(Func<bool> condition, int timeout = 10000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(timeout);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out waiting");
            Thread.Sleep(50);
        }
    }

    /// <summary>Waits for an open window of type T.</summary>
    public T Dialog<T>(int timeout = 5000) where T : Form
    {
        T form = null;
        WaitFor(() => (form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null, timeout);
        return form;
    }

    /// <summary>Fills in the user dialog and presses its OK.</summary>
    public void LogIn(FrmUser user, string name, string password) => UiAsync(() =>
    {
        user.Controls["cmbUser"].Text = name;
        user.Controls["txtPassword"].Text = password;
        ((Button)user.Controls["btnOK"]).PerformClick();
    });

    /// <summary>Clicks a toolbar button that asks for a user, signs in as Super and returns the page it opens.</summary>
    public T OpenAsSuper<T>(string button) where T : DockContent
    {
        Clear();
        UiAsync(() => Field<ToolStripItem>(Main, button).PerformClick());
        LogIn(Dialog<FrmUser>(), "Super", "2703");
        T page = null;
        WaitFor(() => (page = Ui(() => Field<DockPanel>(Main, "dockPanel2").Contents.OfType<T>().FirstOrDefault())) != null);
        return page;
    }

    /// <summary>Waits for a message box, answers it with OK (or Cancel) and returns its text.</summary>
    public string Msg(bool ok = true, int timeout = 5000)
    {
        FormMsg msg = Dialog<FormMsg>(timeout);
        string text = Ui(() => msg.Controls["lblMsg"].Text);
        Ui(() => ((Button)msg.Controls[ok ? "btnOK" : "btnCancel"]).PerformClick());
        WaitFor(() => Ui(() => msg.IsDisposed));
        return text;
    }

    public void Dispose()
    {
        Ui(() => Main.Close());
        uiThread.Join(10000);
        Pump.Close();
    }
}
