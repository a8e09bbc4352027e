/*
 * PumpStub: a stand-in for the gas sampling pump, for trying the program (Lornenix.exe) on a
 * machine without the device. It listens on UDP 127.0.0.2:8899 and answers every command of
 * shared/DEVICE.md to the sender, computing each reply from what it was sent and from its own
 * state (Pump.cs). Before it serves, it points the program's stored settings at itself through the
 * program's own N2703DB code, so start it first and then the program, both from the program's
 * output folder (src/bin/Debug/net48):
 *
 *     MONO_IOMAP=all mono PumpStub.exe [options]      then      MONO_IOMAP=all mono Lornenix.exe
 *
 * It only ever sends to the sender of a command, and only to senders on 127.0.0.x.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Lornenix.Helper;
using Lornenix.SQL;

namespace PumpStub
{
    internal static class Program
    {
        const string ListenIp = "127.0.0.2";
        const int ListenPort = 8899;

        const string Usage =
            "usage: mono PumpStub.exe [--version 1.50] [--apptype Brilerel|Belvavia] [--id A001] [--sn SN0001]\n" +
            "                         [--no5v] [--qc] [--leak 0.005] [--help]\n" +
            "  stand-in for the pump on udp " + ListenIp + ":8899; run it from the program's folder, before the program";

        static int Main(string[] args)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var pump = new Pump();
            string error = ParseOptions(args, pump, out bool help);
            if (help)
            {
                Console.WriteLine(Usage);
                return 0;
            }
            if (error != null)
            {
                Console.Error.WriteLine("PumpStub: " + error);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            if (!PointProgramAtStub(pump.Qc, out bool wide))
            {
                return 1;
            }
            pump.Begin(wide);

            Socket socket;
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Shares port 8899 with the program's own 0.0.0.0:8899 socket.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                socket.Bind(new IPEndPoint(IPAddress.Parse(ListenIp), ListenPort));
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("PumpStub: cannot listen on " + ListenIp + ":" + ListenPort + ": " + e.Message);
                return 1;
            }
            Console.WriteLine($"PumpStub: pump {pump.Id} (V{pump.Version} {pump.AppType}{(pump.Report5V ? " 5V" : "")}" +
                              $"{(pump.Sn != null ? ", SN " + pump.Sn : "")}{(pump.Qc ? ", QC" : "")}) listening on {ListenIp}:{ListenPort}");
            Console.WriteLine("PumpStub: " + pump.Describe());

            var buffer = new byte[2048];
            while (true)
            {
                if (socket.Poll(50_000, SelectMode.SelectRead))
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int n;
                    try
                    {
                        n = socket.ReceiveFrom(buffer, ref from);
                    }
                    catch (SocketException)
                    {
                        continue;
                    }
                    var sender = (IPEndPoint)from;
                    if (!IsLoopback127(sender.Address))
                    {
                        Console.WriteLine($"?? ignored {n} bytes from {sender}");
                        continue;
                    }
                    string text = Encoding.ASCII.GetString(buffer, 0, n);
                    foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string command = line.Trim();
                        if (command.Length == 0)
                        {
                            continue;
                        }
                        Console.WriteLine($"<- {sender} {command}");
                        string reply;
                        try
                        {
                            reply = pump.Handle(command, sender);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("!! " + e.GetType().Name + ": " + e.Message);
                            reply = null;
                        }
                        if (reply != null)
                        {
                            Send(socket, sender, reply);
                        }
                    }
                }
                pump.Tick();
                foreach (var message in pump.TakeDueMessages())
                {
                    Send(socket, message.To, message.Text);
                }
            }
        }

        /// <summary>
        /// Writes DeviceIP 127.0.0.2, DevicePort 8899, HostIP 127.0.0.1 and IsQC into the program's
        /// database with the program's own code, and reads them back to make sure. N2703DB finds its
        /// file at Application.StartupPath\Data\N2703Db.db, which is the program's because this exe
        /// sits beside Lornenix.exe. GetN2703Setting and AddorUpdateN2703Cfg pass the setting to
        /// N2703Helper.EnsureLstUnit explicitly and never read N2703Helper.n2703Setting; it is set
        /// all the same, for any helper code that would.
        /// </summary>
        static bool PointProgramAtStub(bool qc, out bool wide)
        {
            wide = false;
            try
            {
                N2703DB.CreateTakeSample();
                var s = N2703DB.GetN2703Setting();
                N2703Helper.n2703Setting = s;
                s.DeviceIP = ListenIp;
                s.DevicePort = ListenPort;
                s.HostIP = "127.0.0.1";
                s.IsQC = qc ? 1 : 0;
                bool saved = N2703DB.AddorUpdateN2703Cfg(s);
                var check = N2703DB.GetN2703Setting();
                if (!saved || check.DeviceIP != ListenIp || check.DevicePort != ListenPort || check.HostIP != "127.0.0.1" || check.IsQC != s.IsQC)
                {
                    Console.Error.WriteLine("PumpStub: could not store the settings in the program's database " +
                                            "(is PumpStub.exe beside Lornenix.exe, and run with MONO_IOMAP=all?)");
                    return false;
                }
                // The program starts with the stored flag until the first L or V reply changes it.
                wide = check.IsOverHundred == 1;
                Console.WriteLine($"PumpStub: program settings now DeviceIP {check.DeviceIP}:{check.DevicePort}, HostIP {check.HostIP}, IsQC {check.IsQC}");
                return true;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("PumpStub: cannot open the program's settings: " + e.GetBaseException().Message +
                                        " (run it from the program's folder with MONO_IOMAP=all)");
                return false;
            }
        }

        static bool IsLoopback127(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return b.Length == 4 && b[0] == 127 && b[1] == 0 && b[2] == 0;
        }

        /// <summary>
        /// One datagram per reply, text plus CRLF. The checks mirror the program's splitter
        /// (UDPClient.GetNeedResultInRecicve), so a reply that would be misrouted shows up here.
        /// </summary>
        static void Send(Socket socket, IPEndPoint to, string text)
        {
            if (!IsLoopback127(to.Address))
            {
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(text + "\r\n");
            if (bytes.Length >= 1024)
            {
                Console.WriteLine($"!! reply of {bytes.Length} bytes not sent (the program reads 1024 at most): {text}");
                return;
            }
            bool coefficientBlock = text.StartsWith("A=");
            if (!text.StartsWith("L") && !coefficientBlock && text.Contains("A") && text.Contains("B"))
            {
                Console.WriteLine("!! warning: the program will read this reply as a coefficient block");
            }
            if (!text.StartsWith("Q") && Regex.IsMatch(text, "Q[ASOF]"))
            {
                Console.WriteLine("!! warning: the program will read this reply as a leak-check reply");
            }
            try
            {
                socket.SendTo(bytes, to);
                Console.WriteLine($"-> {to} {text.Replace("\r\n", "\\r\\n")}");
            }
            catch (SocketException e)
            {
                Console.WriteLine($"!! send to {to} failed: {e.Message}");
            }
        }

        static string ParseOptions(string[] args, Pump pump, out bool help)
        {
            help = false;
            for (int i = 0; i < args.Length; i++)
            {
                string option = args[i];
                string Value()
                {
                    if (i + 1 >= args.Length)
                    {
                        throw new ArgumentException(option + " needs a value");
                    }
                    return args[++i];
                }
                try
                {
                    switch (option)
                    {
                        case "--help":
                        case "-h":
                            help = true;
                            break;
                        case "--version":
                            pump.Version = Value();
                            if (!Regex.IsMatch(pump.Version, @"^\d+\.\d+$"))
                            {
                                return "--version takes major.minor, e.g. 1.50";
                            }
                            break;
                        case "--apptype":
                            string type = Value();
                            if (type != "Brilerel" && type != "Belvavia")
                            {
                                return "--apptype is Brilerel or Belvavia";
                            }
                            pump.AppType = type;
                            break;
                        case "--id":
                            pump.Id = Value();
                            if (!Regex.IsMatch(pump.Id, "^[A-Za-z0-9]{4}$"))
                            {
                                return "--id takes 4 letters or digits, e.g. A001";
                            }
                            break;
                        case "--sn":
                            pump.Sn = Value();
                            if (pump.Sn.Length == 0 || Regex.IsMatch(pump.Sn, @"[()\s]"))
                            {
                                return "--sn takes a serial number without spaces or parentheses";
                            }
                            break;
                        case "--no5v":
                            pump.Report5V = false;
                            break;
                        case "--qc":
                            pump.Qc = true;
                            break;
                        case "--leak":
                            if (!double.TryParse(Value(), NumberStyles.Float, CultureInfo.InvariantCulture, out double leak) || leak < 0 || leak > 5)
                            {
                                return "--leak takes the pressure rise in psi, e.g. 0.005";
                            }
                            pump.LeakRise = leak;
                            break;
                        default:
                            return "unknown option " + option;
                    }
                }
                catch (ArgumentException e)
                {
                    return e.Message;
                }
            }
            return null;
        }
    }
}
