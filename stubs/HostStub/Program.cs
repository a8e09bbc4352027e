/*
 * A stand-in for the QC web service, for trying the program's Upload on this machine.
 * Run as "HostStub.exe <port>"; it listens on http://127.0.0.1:<port>/ only and answers
 * POST /api/Sampling/Send the way HttpHelper.Post expects: an N2703Msg in JSON. A sample with a
 * potNo is kept as one JSON line in samples.jsonl beside the exe and answered with result true,
 * stateCode 200 and the running total of kept samples. A sample without a potNo, or a body that
 * does not parse, is answered with HTTP 400 and result false, stateCode 400 and the reason; nothing
 * is kept. HttpWebRequest.GetResponse throws on the 400, so Post logs it as an error with the URL
 * and returns false, rather than failing silently. Any other path or method gets 404. Requests are
 * handled one at a time until Ctrl+C.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Lornenix.Model;
using Newtonsoft.Json;

namespace HostStub
{
    internal static class Program
    {
        private const string SendPath = "/api/Sampling/Send";

        private static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("usage: HostStub.exe <port>");
                return 2;
            }

            string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples.jsonl");
            int total = File.Exists(store) ? File.ReadLines(store).Count(l => l.Trim().Length > 0) : 0;

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            try { listener.Start(); }
            catch (Exception ex) when (ex is HttpListenerException || ex is System.Net.Sockets.SocketException)
            {
                Console.Error.WriteLine("cannot listen on port {0}: {1}", port, ex.Message);
                return 1;
            }
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; listener.Stop(); };
            Console.WriteLine("HostStub listening on http://127.0.0.1:{0}{1}; {2} sample(s) in {3}; Ctrl+C to stop",
                port, SendPath, total, store);

            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) when (!listener.IsListening) { break; }
                catch (HttpListenerException ex) { Console.Error.WriteLine(ex.Message); continue; }

                try { Handle(ctx, store, ref total); }
                catch (Exception ex) { Console.Error.WriteLine("request failed: " + ex.Message); }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }

            listener.Close();
            Console.WriteLine("HostStub stopped");
            return 0;
        }

        private static void Handle(HttpListenerContext ctx, string store, ref int total)
        {
            HttpListenerRequest req = ctx.Request;
            bool isSend = req.HttpMethod == "POST"
                && string.Equals(req.Url.AbsolutePath.TrimEnd('/'), SendPath, StringComparison.OrdinalIgnoreCase);
            if (!isSend)
            {
                Console.WriteLine("{0} {1} -> 404", req.HttpMethod, req.Url.AbsolutePath);
                Reply(ctx, 404, new N2703Msg { result = false, stateCode = 404, message = "not found: " + req.HttpMethod + " " + req.Url.AbsolutePath });
                return;
            }

            string body;
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();

            samplePara sample;
            string why = null;
            try
            {
                sample = JsonConvert.DeserializeObject<samplePara>(body);
                if (sample == null) why = "empty body";
                else if (string.IsNullOrEmpty(sample.potNo)) why = "potNo is missing";
            }
            catch (JsonException ex)
            {
                sample = null;
                why = "body is not a samplePara: " + ex.Message;
            }

            if (why != null)
            {
                Console.WriteLine("POST {0} -> 400 {1}", SendPath, why);
                Reply(ctx, 400, new N2703Msg { result = false, stateCode = 400, total = total, message = why });
                return;
            }

            File.AppendAllText(store, JsonConvert.SerializeObject(sample) + Environment.NewLine, new UTF8Encoding(false));
            total++;
            Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} saved potNo={1} sampleNo={2} devCode={3} (total {4})",
                DateTime.Now, sample.potNo, sample.sampleNo, sample.devCode, total);
            Reply(ctx, 200, new N2703Msg { result = true, stateCode = 200, total = total, message = "saved" });
        }

        private static void Reply(HttpListenerContext ctx, int status, N2703Msg msg)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(JsonConvert.SerializeObject(msg));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
