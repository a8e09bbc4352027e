/*
 * The pump's state and the replies computed from it, one method per command of shared/DEVICE.md.
 * Every reply was checked against the program's parser, src/UDPHelper/UDPClient.cs: no reply but
 * the CR block may hold both an uppercase 'A' and 'B', none may hold QA/QS/QO/QF unless it is a
 * leak-check reply, and the D reply never holds "ok". Times of the device (run start, set time,
 * clock) follow the pump's own clock, which T sets; timers of the stand-in itself (leak check,
 * calibration, fine-tune) use the machine's clock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace PumpStub
{
    /// <summary>A message the pump sends later without being asked.</summary>
    internal sealed class Outgoing
    {
        public DateTime Due;
        public IPEndPoint To;
        public string Text;
    }

    internal sealed class Pump
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        /// <summary>Reading of an evacuated canister when a run starts, psig.</summary>
        const double StartPressure = -14.0;

        // Options.
        public string Version = "1.50";
        public string AppType = "Brilerel";
        public bool Report5V = true;
        public bool Qc;
        public double LeakRise = 0.005;
        public string Id = "A001";
        public string Sn;

        /// <summary>
        /// Whether the program will read 5-digit run times (HHHmm) in the R and D replies. The
        /// program keeps this in n2703Setting.IsOverHundred, which two places write: the V handler
        /// (UDPClient, version >= 1.41) and MainForm.RefreshPressAndID on every L reply (1 when the
        /// reply has a 6th field, the status, else 0). The timer sends V only three times after a
        /// reset and "Link" every second otherwise, and sends neither while it waits for an R or
        /// D reply, so at that moment the program believes whatever the last V or L reply told
        /// it. The stand-in therefore tracks the same flag as it sends V and L (and starts from
        /// the value stored in the program's settings). For a pump like the real ones, version >=
        /// 1.41 together with SN+status, or neither, this is the rule "version >= 1.41 AND SN +
        /// status"; with mixed options (--sn with a version below 1.41, or 1.41+ without --sn)
        /// the L reply wins except in the 3 s after the V probes, and using the fixed rule there
        /// would make the program fail on the R reply ("Parameter error") or misread the D reply.
        /// </summary>
        public bool Wide;

        sealed class Run
        {
            public DateTime Start;
            public int Minutes;
            public double Flow;
            public string Flow3;
            public DateTime SetAt;
            public double EndPressure;
            public string Echo;
            public double Seed;
            public DateTime End => Start.AddMinutes(Minutes);
        }

        TimeSpan clockOffset = TimeSpan.Zero;
        bool reportSn;
        Run run;
        int interval = 5;
        decimal coefA, coefB, coefC, coefLA, coefLB, coefLC, coefD, coefPA, coefPB;
        double setFlow;
        int adjust;

        bool fineTune;
        DateTime fineTuneStart;
        int fineTuneMinutes, fineTuneReported;
        double fineTuneFlow, fineTuneFrom;
        IPEndPoint fineTuneTo;

        bool leakRunning;
        DateTime leakStart, leakEnd;
        int leakCount;
        double leakP1, leakP2, nextP1, nextP2;
        bool leakFail, nextFail;
        IPEndPoint leakTo;

        DateTime caliBusyUntil, reverseBusyUntil;
        readonly List<Outgoing> outbox = new List<Outgoing>();

        /// <summary>The pump's clock: the machine's until T sets weekday and time.</summary>
        DateTime Now => DateTime.Now + clockOffset;

        /// <summary>
        /// Called once the options are known: one completed 1-hour run at 5.0 mL/min that ended
        /// two minutes ago (set half an hour before it began), and a leak check before it (passed
        /// unless --leak exceeds the threshold), so that reading data works at once.
        /// </summary>
        public void Begin(bool wide)
        {
            Wide = wide;
            reportSn = Sn != null;
            ResetCoefficients();
            DateTime start = Minute(Now).AddMinutes(-62);
            run = NewRun(start, 60, "050", start.AddMinutes(-30), null, null);
            MeasureLeak();
            leakP1 = nextP1;
            leakP2 = nextP2;
            leakFail = nextFail;
        }

        public string Describe() =>
            $"last run {run.Start:yyyy-MM-dd HH:mm} for {run.Minutes} min at {run.Flow:0.0} mL/min, status {Status()}, " +
            $"pressure {StartPressure:0.0} -> {run.EndPressure:0.00} psig; leak threshold {coefD:0.0000}, leak rise {LeakRise:0.0000}";

        // ------------------------------------------------------------------ dispatch

        public string Handle(string command, IPEndPoint from)
        {
            Match m;
            if (command == "Link" || command == "L") return ReplyL();
            if (command == "V") return ReplyV();
            if (command == "Q") return ReplyQ(from);
            if (Regex.IsMatch(command, @"^R\d+$")) return ReplyR(command) ?? Unknown(command);
            if ((m = Regex.Match(command, @"^T([1-7])(\d\d)(\d\d)$")).Success) return ReplyT(m) ?? Unknown(command);
            if ((m = Regex.Match(command, @"^H(.+)#$")).Success)
            {
                // The program sends '#' in the SN as '$', and '#' ends the field.
                Sn = m.Groups[1].Value.Replace('$', '#');
                return "H";
            }
            if ((m = Regex.Match(command, @"^I([A-Za-z0-9]{4})$")).Success)
            {
                Id = m.Groups[1].Value;
                return "I";
            }
            if (Regex.IsMatch(command, @"^D\d{3}$")) return ReplyD();
            if ((m = Regex.Match(command, @"^E(\d{3,6})$")).Success) return ReplyE(m.Groups[1].Value);
            if (command == "CR") return ReplyCR();
            if (command == "C0")
            {
                ResetCoefficients();
                return "C0 defaults restored";
            }
            if ((m = Regex.Match(command, @"^CI(\d{1,2})$")).Success && int.Parse(m.Groups[1].Value) > 0)
            {
                interval = int.Parse(m.Groups[1].Value);
                return "CI=" + interval;
            }
            if ((m = Regex.Match(command, @"^CD(\d{6,7})$")).Success)
            {
                coefD = int.Parse(m.Groups[1].Value) / 10000m;
                return "CD=" + Coef(coefD);
            }
            if ((m = Regex.Match(command, @"^C(A|B|C|LA|LB|LC|PA|PB)([ +-]?)(\d{6,7})$")).Success) return ReplyCoefficient(m);
            if (command == "B") return StartCalibration(from);
            if (command == "F") return StartReverseCalibration(from);
            if ((m = Regex.Match(command, @"^W(\d{3})$")).Success)
            {
                setFlow = int.Parse(m.Groups[1].Value) / 10.0;
                return "W(" + setFlow.ToString("0.0", Inv) + ")";
            }
            if ((m = Regex.Match(command, @"^A([012])$")).Success)
            {
                if (m.Groups[1].Value != "2") adjust = int.Parse(m.Groups[1].Value);
                return "Z" + adjust;
            }
            if ((m = Regex.Match(command, @"^K\((\d{1,6})\)\(([-+]?\d{0,6}\.?\d{1,6})\)$")).Success) return ReplyK(m, from);
            return Unknown(command);
        }

        /// <summary>
        /// Free text of the debug page: echoed after an 'M'. If the echo would hold both 'A' and
        /// 'B' or a QA/QS/QO/QF, the program would misroute it, so it is then sent in lower case.
        /// </summary>
        static string Unknown(string command)
        {
            string echo = command;
            if ((echo.Contains("A") && echo.Contains("B")) || Regex.IsMatch(echo, "Q[ASOF]"))
            {
                echo = echo.ToLowerInvariant();
            }
            return "M" + echo;
        }

        // ------------------------------------------------------------------ link, version, clock

        string ReplyL()
        {
            DateTime now = Now;
            int remaining = 0;
            int status = Status();
            if (status == 1) remaining = run.Minutes;
            if (status == 2) remaining = (int)Math.Ceiling((run.End - now).TotalMinutes);
            string reply = $"L({Id})({CurrentPressure().ToString("0.000", Inv)})({CurrentFlow().ToString("0.00", Inv)})({remaining})";
            if (reportSn)
            {
                string sn = Sn.Replace('(', '_').Replace(')', '_');
                reply += $"({sn})({status})";
            }
            // MainForm.RefreshPressAndID: IsOverHundred = 1 exactly when a 6th field is present.
            Wide = reportSn;
            return reply;
        }

        string ReplyV()
        {
            // UDPClient's V handler: IsOverHundred = version >= 1.41.
            Wide = double.Parse(Version, Inv) >= 1.41;
            return $"V{Version}({AppType})" + (Report5V ? "5V" : "");
        }

        /// <summary>
        /// T gives weekday (1 = Sunday, as the program sends DayOfWeek + 1) and HHmm only; the
        /// pump takes the date within three days of today that has that weekday.
        /// </summary>
        string ReplyT(Match m)
        {
            int weekday = int.Parse(m.Groups[1].Value);
            int hour = int.Parse(m.Groups[2].Value), minute = int.Parse(m.Groups[3].Value);
            if (hour > 23 || minute > 59) return null;
            DateTime machine = DateTime.Now;
            DateTime target = Enumerable.Range(-3, 7)
                .Select(d => machine.Date.AddDays(d).AddHours(hour).AddMinutes(minute))
                .First(d => (int)d.DayOfWeek + 1 == weekday);
            clockOffset = target - machine;
            return $"T({weekday}{Now:HHmm})";
        }

        // ------------------------------------------------------------------ run parameters

        /// <summary>
        /// Every R layout the program sends, told apart by length (the tail after the 13-character
        /// date group is run time HHmm or HHHmm, flow in tenths, "01", and in the 1.33 layouts the
        /// atmospheric pressure x10 and the end pressure x10 in 3 + 2 digits):
        ///   14/15  R w HHmm rt flow 01                  short layout, no version yet; purge "R w HHmm 7200 500 01"
        ///   22/23  R yyMMdd w dd HHmm rt flow 01         dated layout before 1.33; purge of both pages
        ///   27/28  ... 01 ppp ee                         1.33 layout, 5V layout "R5555555555555...", purge "...0100000"
        /// A short layout's date is the next one with that weekday; a 5V-triggered run is taken to
        /// be triggered at the next whole minute.
        /// </summary>
        string ReplyR(string command)
        {
            string body = command.Substring(1);
            bool dated = body.Length >= 22;
            bool tail = body.Length >= 27;
            int runTimeLength;
            switch (body.Length)
            {
                case 14: case 22: case 27: runTimeLength = 4; break;
                case 15: case 23: case 28: runTimeLength = 5; break;
                default: return null;
            }
            DateTime now = Minute(Now);
            DateTime start;
            string echo;
            int pos;
            if (!dated)
            {
                int weekday = body[0] - '0';
                int hour = int.Parse(body.Substring(1, 2)), minute = int.Parse(body.Substring(3, 2));
                if (weekday < 1 || weekday > 7 || hour > 23 || minute > 59) return null;
                start = Enumerable.Range(0, 8)
                    .Select(d => now.Date.AddDays(d).AddHours(hour).AddMinutes(minute))
                    .First(d => (int)d.DayOfWeek + 1 == weekday && d >= now);
                echo = $"{start:yyMMdd}{weekday}{(start.Date - now.Date).Days:00}{start:HHmm}";
                pos = 5;
            }
            else
            {
                echo = body.Substring(0, 13);
                if (echo == "5555555555555")
                {
                    start = now.AddMinutes(1);
                }
                else if (echo[6] < '1' || echo[6] > '7' ||
                         !DateTime.TryParseExact(echo.Substring(0, 6) + echo.Substring(9, 4), "yyMMddHHmm", Inv, DateTimeStyles.None, out start))
                {
                    return null;
                }
                pos = 13;
            }
            string runTime = body.Substring(pos, runTimeLength);
            int minutes = int.Parse(runTime.Substring(0, runTimeLength - 2)) * 60 + int.Parse(runTime.Substring(runTimeLength - 2));
            string flow3 = body.Substring(pos + runTimeLength, 3);
            if (minutes <= 0 || int.Parse(runTime.Substring(runTimeLength - 2)) > 59) return null;
            double? endPressure = null;
            if (tail)
            {
                int end = int.Parse(body.Substring(pos + runTimeLength + 3 + 2 + 3, 2));
                if (end > 0) endPressure = -end / 10.0;
            }
            run = NewRun(start, minutes, flow3, Now, endPressure, echo);
            return $"R({echo})({RunTime(minutes)})({flow3})";
        }

        Run NewRun(DateTime start, int minutes, string flow3, DateTime setAt, double? endPressure, string echo)
        {
            double flow = int.Parse(flow3) / 10.0;
            // Without an end pressure from the Sample page, the end pressure of a 6 L canister
            // (the page's default volume) filled at this flow for this time: the inverse of the
            // page's own formula flow = V * 1000 * (pEnd + atm) / 14.69 / minutes.
            double end = endPressure ?? Math.Max(StartPressure + 0.03, Math.Min(0, -14.69 + 14.69 * flow * minutes / 6000));
            return new Run
            {
                Start = start,
                Minutes = minutes,
                Flow = flow,
                Flow3 = flow3,
                SetAt = Minute(setAt),
                EndPressure = end,
                Echo = echo,
                Seed = start.Minute * 0.37 + start.Hour * 0.11,
            };
        }

        string RunTime(int minutes) =>
            (minutes / 60).ToString(Wide ? "000" : "00", Inv) + (minutes % 60).ToString("00", Inv);

        /// <summary>0 idle (no run), 1 ready (start not reached), 2 running, 3 complete.</summary>
        int Status()
        {
            if (run == null) return 0;
            DateTime now = Now;
            if (now < run.Start) return 1;
            return now < run.End ? 2 : 3;
        }

        // ------------------------------------------------------------------ readings

        /// <summary>A smooth, repeatable wobble in [-1, 1], so re-reading a run gives the same data.</summary>
        static double Wobble(double t, double seed) => 0.6 * Math.Sin(t * 0.9 + seed) + 0.4 * Math.Sin(t * 2.3 + seed * 1.7);

        /// <summary>
        /// The canister fills at a constant mass flow, so the pressure rises in a straight line from
        /// about -14.0 psig to the run's end pressure, with a few thousandths of sensor noise.
        /// </summary>
        static double PressureAt(Run r, double minute)
        {
            double f = Math.Max(0, Math.Min(1, minute / r.Minutes));
            return StartPressure + (r.EndPressure - StartPressure) * f + 0.004 * Wobble(minute, r.Seed);
        }

        static double FlowAt(Run r, double minute) => r.Flow * (1 + 0.006 * Wobble(minute * 1.1, r.Seed + 1));

        double CurrentPressure()
        {
            if (leakRunning)
            {
                double f = Math.Min(1, (DateTime.UtcNow - leakStart).TotalSeconds / (leakEnd - leakStart).TotalSeconds);
                return nextP1 + (nextP2 - nextP1) * f;
            }
            double liveT = (DateTime.UtcNow - DateTime.UtcNow.Date).TotalSeconds / 7;
            switch (Status())
            {
                case 0: return 0.002 * Wobble(liveT, 0);
                case 1: return StartPressure + 0.002 * Wobble(liveT, 0);
                case 2: return PressureAt(run, (Now - run.Start).TotalMinutes);
                default: return PressureAt(run, run.Minutes);
            }
        }

        double CurrentFlow()
        {
            double liveT = (DateTime.UtcNow - DateTime.UtcNow.Date).TotalSeconds / 5;
            if (fineTune)
            {
                // Settles on the fine-tune flow within about half a minute.
                double seconds = (DateTime.UtcNow - fineTuneStart).TotalSeconds;
                return fineTuneFlow + (fineTuneFrom - fineTuneFlow) * Math.Exp(-seconds / 10) + 0.004 * fineTuneFlow * Wobble(liveT, 2);
            }
            if (setFlow > 0) return setFlow * (1 + 0.004 * Wobble(liveT, 3));
            if (Status() == 2) return FlowAt(run, (Now - run.Start).TotalMinutes);
            return 0;
        }

        // ------------------------------------------------------------------ data

        /// <summary>
        /// D&lt;w&gt;&lt;HHmm&gt;&lt;minutes&gt;&lt;w&gt;&lt;HHmm&gt;(p1,p2,r)(record)(yy,MM,dd,flow): the set start
        /// time, the run length (5 digits when the program reads them), the time the parameters
        /// were set, the last leak check, the QC record (empty without --qc: BeginReadData takes the
        /// date and flow summary from the third group only) and the date the parameters were set
        /// with the flow (the program shows it with the set time as "Sample Time").
        /// </summary>
        string ReplyD()
        {
            Run r = run;
            string minutes = r.Minutes.ToString(Wide ? "00000" : "0000", Inv);
            string leak = $"{leakP1.ToString("0.0000", Inv)},{leakP2.ToString("0.0000", Inv)},{(leakFail ? 1 : 0)}";
            // A D reply holding "ok" would be taken for an acknowledgement.
            string record = Qc ? Record(r).Replace("ok", "o_k") : "";
            return $"D{Weekday(r.Start)}{r.Start:HHmm}{minutes}{Weekday(r.SetAt)}{r.SetAt:HHmm}({leak})({record})" +
                   $"({r.SetAt:yy},{r.SetAt:MM},{r.SetAt:dd},{r.Flow.ToString("0.0", Inv)})";
        }

        /// <summary>
        /// The 29-field sample record (BeginReadData reads fields 1-11 and 13-27). All text is
        /// lower case and free of "ok", so the reply holds no 'A'/'B' pair and is not taken for an
        /// acknowledgement. potNo comes from the ID and the run's start, so it changes per run and
        /// stays the same when the same run is read again.
        /// </summary>
        string Record(Run r)
        {
            int done = Math.Min(r.Minutes, Math.Max(0, (int)(Now - r.Start).TotalMinutes));
            string id = Id.ToLowerInvariant();
            string potNo = $"{id}-{r.Start:yyMMddHHmm}";
            double temp = 18 + 6 * Math.Sin((r.Start.Hour - 9) / 24.0 * 2 * Math.PI);
            double tempEnd = 18 + 6 * Math.Sin((r.End.Hour - 9) / 24.0 * 2 * Math.PI);
            var f = new[]
            {
                "v1",                                                   // 0 (not read)
                potNo,                                                  // 1 potNo
                "bench",                                                // 2 client
                id,                                                     // 3 devCode
                Regex.Replace((Sn ?? "s-" + potNo).ToLowerInvariant(), "[;()]", "_"), // 4 sampleNo
                $"p{r.Start:yyMMdd}",                                   // 5 planNo
                "stand-in",                                             // 6 station
                r.Start.ToString("yyyy-MM-dd", Inv),                    // 7 samplingDate
                "116.3975",                                             // 8 longitude
                "39.9087",                                              // 9 latitude
                "sunny",                                                // 10 weather
                "1.5",                                                  // 11 samplingHeight
                "2",                                                    // 12 (not read)
                PressureAt(r, 0).ToString("0.00", Inv),                 // 13 startPressure
                PressureAt(r, done).ToString("0.00", Inv),              // 14 endPressure
                r.Start.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv) + "Z", // 15 startTime
                r.Minutes.ToString(Inv),                                // 16 minutes
                temp.ToString("0.0", Inv),                              // 17 temp
                (55 - temp).ToString("0.0", Inv),                       // 18 hum
                "101.3",                                                // 19 pressure (kPa)
                "1.2",                                                  // 20 windSpeed
                "nw",                                                   // 21 windDirection
                "45",                                                   // 22 height
                r.Flow.ToString("0.0", Inv),                            // 23 speed
                tempEnd.ToString("0.0", Inv),                           // 24 tempEnd
                (55 - tempEnd).ToString("0.0", Inv),                    // 25 humEnd
                "stub",                                                 // 26 createUser
                "pump stand-in run",                                    // 27 remark
                interval.ToString(Inv),                                 // 28 (not read)
            };
            return string.Join(";", f);
        }

        /// <summary>Points so far: elapsed run minutes / interval, capped at the run length.</summary>
        int PointCount()
        {
            int status = Status();
            if (status < 2) return 0;
            int elapsed = Math.Min(run.Minutes, (int)(Now - run.Start).TotalMinutes);
            return elapsed / interval;
        }

        /// <summary>
        /// E(pressure)(flow)(count)(index)&lt;interval&gt;: point n lies at n x interval minutes (the
        /// program's time axis); the interval is one digit, or two then '#'. The program saves
        /// the series on the reply whose index equals the count, so that one is answered too.
        /// </summary>
        string ReplyE(string index)
        {
            int count = PointCount();
            int n = Math.Min(int.Parse(index), count);
            double minute = Math.Min(run.Minutes, n * interval);
            string tailInterval = interval < 10 ? interval.ToString(Inv) : interval.ToString(Inv) + "#";
            return $"E({PressureAt(run, minute).ToString("0.00", Inv)})({FlowAt(run, minute).ToString("0.00", Inv)})({count})({index}){tailInterval}";
        }

        // ------------------------------------------------------------------ leak check

        string ReplyQ(IPEndPoint from)
        {
            if (leakRunning) return "QN";
            MeasureLeak();
            leakRunning = true;
            leakStart = DateTime.UtcNow;
            leakEnd = leakStart.AddSeconds(5);
            leakTo = from;
            return "QS";
        }

        /// <summary>
        /// The pump pulls a vacuum and watches it for a few seconds: the pressure rises by the
        /// --leak amount; a rise above the threshold D (set with CD) fails.
        /// </summary>
        void MeasureLeak()
        {
            leakCount++;
            nextP1 = Math.Round(-13.8 + 0.0137 * (leakCount % 5), 4);
            nextP2 = Math.Round(nextP1 + LeakRise, 4);
            nextFail = (long)Math.Round((nextP2 - nextP1) * 10000) > (long)Math.Round(coefD * 10000);
        }

        // ------------------------------------------------------------------ coefficients, calibration

        void ResetCoefficients()
        {
            coefA = 0; coefB = 1; coefC = 0;
            coefLA = 0; coefLB = 1; coefLC = 0;
            coefD = 0.015m;
            coefPA = 1; coefPB = 0;
        }

        /// <summary>Sign and five decimals, so PB is at least 8 characters (the program cuts 12 after "PB").</summary>
        static string Coef(decimal v) => v.ToString("+0.00000;-0.00000", Inv);

        string ReplyCR() =>
            $"A={Coef(coefA)} B={Coef(coefB)} C={Coef(coefC)}\r\n" +
            $"LA={Coef(coefLA)} LB={Coef(coefLB)} LC={Coef(coefLC)}\r\n" +
            $"D={Coef(coefD)}\r\n" +
            $"PA={Coef(coefPA)} PB={Coef(coefPB)}";

        /// <summary>The ack holds the command's own letter only (CPA has no 'B', CPB no 'A').</summary>
        string ReplyCoefficient(Match m)
        {
            decimal value = int.Parse(m.Groups[3].Value) / 10000m * (m.Groups[2].Value == "-" ? -1 : 1);
            switch (m.Groups[1].Value)
            {
                case "A": coefA = value; break;
                case "B": coefB = value; break;
                case "C": coefC = value; break;
                case "LA": coefLA = value; break;
                case "LB": coefLB = value; break;
                case "LC": coefLC = value; break;
                case "PA": coefPA = value; break;
                case "PB": coefPB = value; break;
            }
            return "C" + m.Groups[1].Value + "=" + Coef(value);
        }

        double[] FlowPoints() => AppType == "Brilerel"
            ? new double[] { 1, 2, 5, 10, 20, 30, 45 }
            : new double[] { 1, 2, 5, 10, 30, 60, 90 };

        /// <summary>Corrected flow from a raw reading: A r² + B r + C up to 10 mL/min, LA/LB/LC above.</summary>
        double Curve(double raw, double point)
        {
            bool low = point <= 10;
            double a = (double)(low ? coefA : coefLA), b = (double)(low ? coefB : coefLB), c = (double)(low ? coefC : coefLC);
            return a * raw * raw + b * raw + c;
        }

        /// <summary>Raw reading the sensor gives at a flow point (within 1 %).</summary>
        static double Raw(double point, int k) => point * (1 + 0.008 * Math.Sin(k * 1.7 + 0.3));

        /// <summary>
        /// Cali Start, then the corrected reading at each flow point, 400 ms apart, then Pass if
        /// every one is within 2 % of its point.
        /// </summary>
        string StartCalibration(IPEndPoint to)
        {
            if (DateTime.UtcNow < caliBusyUntil)
            {
                Console.WriteLine("   (calibration already running: B ignored)");
                return null;
            }
            double[] points = FlowPoints();
            bool pass = true;
            for (int k = 0; k < points.Length; k++)
            {
                double value = Curve(Raw(points[k], k), points[k]);
                pass &= Math.Abs(value - points[k]) <= 0.02 * points[k];
                Later(400 * (k + 1), to, $"Cali:{value.ToString("0.000", Inv)}:{points[k]}");
            }
            Later(400 * (points.Length + 1), to, pass ? "Cali Pass" : "Cali Fail");
            caliBusyUntil = DateTime.UtcNow.AddMilliseconds(400 * (points.Length + 1) + 50);
            return "Cali Start";
        }

        /// <summary>
        /// Reverse calibration: for each flow point, the raw reading that the current curve turns
        /// into that flow; the first at once, then 300 ms apart. F repeated while it runs is ignored.
        /// </summary>
        string StartReverseCalibration(IPEndPoint to)
        {
            if (DateTime.UtcNow < reverseBusyUntil)
            {
                Console.WriteLine("   (reverse calibration running: F ignored)");
                return null;
            }
            double[] points = FlowPoints();
            string first = null;
            for (int k = 0; k < points.Length; k++)
            {
                string text = $"RCal:{InverseCurve(points[k]).ToString("0.000", Inv)}:{points[k]}";
                if (k == 0) first = text;
                else Later(300 * k, to, text);
            }
            reverseBusyUntil = DateTime.UtcNow.AddMilliseconds(300 * points.Length);
            return first;
        }

        double InverseCurve(double point)
        {
            bool low = point <= 10;
            double a = (double)(low ? coefA : coefLA), b = (double)(low ? coefB : coefLB), c = (double)(low ? coefC : coefLC);
            if (Math.Abs(a) < 1e-12) return Math.Abs(b) < 1e-12 ? 0 : (point - c) / b;
            double disc = b * b - 4 * a * (c - point);
            if (disc < 0) return 0;
            double r1 = (-b + Math.Sqrt(disc)) / (2 * a), r2 = (-b - Math.Sqrt(disc)) / (2 * a);
            return Math.Abs(r1 - point) <= Math.Abs(r2 - point) ? r1 : r2;
        }

        // ------------------------------------------------------------------ fine-tune

        /// <summary>
        /// K(minutes)(flow) starts fine-tuning and is answered K(remaining)(flow) at once and each
        /// minute after; K(0)(flow) stops it. A flow outside the pump's range is not answered, as
        /// the program expects of the device (UC_FlowFineTune.BtnApply_Click).
        /// </summary>
        string ReplyK(Match m, IPEndPoint from)
        {
            int minutes = int.Parse(m.Groups[1].Value);
            double flow = double.Parse(m.Groups[2].Value, Inv);
            string flowText = flow.ToString("0.0", Inv);
            if (minutes == 0)
            {
                fineTune = false;
                return $"K(0)({flowText})";
            }
            double max = AppType == "Brilerel" ? 50 : 99.9;
            if (flow <= 0 || flow > max)
            {
                Console.WriteLine($"   (flow {flowText} outside 0-{max}: K not answered)");
                return null;
            }
            fineTuneFrom = CurrentFlow();
            fineTune = true;
            fineTuneStart = DateTime.UtcNow;
            fineTuneMinutes = fineTuneReported = minutes;
            fineTuneFlow = flow;
            fineTuneTo = from;
            return $"K({minutes})({flowText})";
        }

        // ------------------------------------------------------------------ timers

        void Later(int milliseconds, IPEndPoint to, string text) =>
            outbox.Add(new Outgoing { Due = DateTime.UtcNow.AddMilliseconds(milliseconds), To = to, Text = text });

        /// <summary>Leak-check verdict and fine-tune minutes, sent unasked when their time comes.</summary>
        public void Tick()
        {
            if (leakRunning && DateTime.UtcNow >= leakEnd)
            {
                leakRunning = false;
                leakP1 = nextP1;
                leakP2 = nextP2;
                leakFail = nextFail;
                string pressures = $"({leakP1.ToString("0.0000", Inv)})({leakP2.ToString("0.0000", Inv)})";
                Later(0, leakTo, (leakFail ? "QFFAILURE" : "QOPASS") + pressures);
            }
            if (fineTune)
            {
                int remaining = fineTuneMinutes - (int)(DateTime.UtcNow - fineTuneStart).TotalMinutes;
                if (remaining != fineTuneReported)
                {
                    fineTuneReported = remaining;
                    Later(0, fineTuneTo, $"K({Math.Max(0, remaining)})({fineTuneFlow.ToString("0.0", Inv)})");
                    if (remaining <= 0) fineTune = false;
                }
            }
        }

        public List<Outgoing> TakeDueMessages()
        {
            DateTime now = DateTime.UtcNow;
            var due = outbox.Where(o => o.Due <= now).OrderBy(o => o.Due).ToList();
            outbox.RemoveAll(o => o.Due <= now);
            return due;
        }

        static DateTime Minute(DateTime t) => new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0, t.Kind);

        /// <summary>Weekday digit as the program uses it: DayOfWeek + 1, so Sunday is 1.</summary>
        static int Weekday(DateTime t) => (int)t.DayOfWeek + 1;
    }
}
