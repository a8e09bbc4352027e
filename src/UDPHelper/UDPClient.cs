/*
 * Receives UDP replies from the pump on one background thread and passes them to a second thread
 * that interprets them. Datagrams that arrive in pieces are joined back into complete replies,
 * which are split into single reply strings and placed on the shared msgConcurrentQueue.
 * ProcessQueue drains that queue and routes each reply by its first letter. The handlers parse
 * fixed-position or parenthesised fields and update shared state on N2703Helper, such as send
 * status, firmware feature flags, leak-check flags and the measurement buffer, and every interface
 * update goes through RunOnUiThread. Measurement rows are held in memory until the series is
 * complete, then written to the database in one batch together with the stored leak-check summary,
 * while SendMsg sends ASCII commands to the same device endpoint.
 */
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Lornenix.UDPHelper
{
    /// <summary>
    /// Lazily created single instance that owns one UDP socket, used both to receive replies and to
    /// send commands. Construction starts the receive and queue-processing threads, so they run for
    /// the life of the process once Single is first read.
    /// </summary>
    public class UDPClient
    {
        /// <summary>
        /// Lock object used only by the double-checked creation in Single.
        /// </summary>
        public static object obj = new object();
        public static object objT = new object();

        /// <summary>
        /// Bound to a local port and connected to the device endpoint, so receives and sends both
        /// use this one socket.
        /// </summary>
        private Socket socket;
        private EndPoint _remote;    // 远端ip与端口
        private EndPoint _local;    // 本机ip与端口

        //UDP单例代码实现
        private static UDPClient _single;
        /// <summary>
        /// Double-checked locking means at most one instance is built even if several threads read
        /// Single at once. The device IP and port are read from the settings only on first access,
        /// so the settings must be loaded before then, and later changes to them do not move the
        /// existing socket.
        /// </summary>
        public static UDPClient Single
        {
            get
            {
                if (_single == null)
                {
                    lock (obj)
                    {
                        if (_single == null)
                        {
                            _single = new UDPClient(N2703Helper.n2703Setting.DeviceIP, N2703Helper.n2703Setting.DevicePort);
                        }
                    }
                }
                return _single;
            }
        }

        /// <summary>
        /// Any exception during setup, for example a malformed IP string in IPAddress.Parse or a
        /// port already in use in Bind, is caught and ignored, and Single still stores and returns
        /// the instance.
        /// </summary>
        private UDPClient(string remoteIp, int remotePort)
        {
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                _remote = new IPEndPoint(IPAddress.Parse(remoteIp), remotePort);
                // The local port number equals the device's port, on all local interfaces, so the
                // device's replies must be sent to that same port number.
                _local = new IPEndPoint(IPAddress.Any, remotePort);
                socket.Bind(_local);
                // Connecting a UDP socket sets its default peer, and the socket then receives
                // datagrams only from that endpoint.
                socket.Connect(_remote); //绑定服务器IP与接口
                // Both loops run on background threads, so they do not keep the process alive
                // after the forms close.
                new Thread(ReciveMsg)
                {
                    IsBackground = true
                }.Start();
                new Thread(ProcessQueue)
                {
                    IsBackground = true
                }.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Endless consumer loop. It sleeps 100 ms only when the queue is empty; after each handled
        /// reply it goes straight back to TryDequeue, so a backlog is drained without delay. Each
        /// reply is routed by its first character in upper case.
        /// </summary>
        private void ProcessQueue()
        {
            while (true)
            {
                if (N2703Helper.msgConcurrentQueue.TryDequeue(out string receivedMessage))
                {
                    if (string.IsNullOrEmpty(receivedMessage))
                    {
                        continue;
                    }
                    try
                    {
                        // Cannot fail on length, because empty strings are skipped just above.
                        switch (receivedMessage.Substring(0, 1).ToUpper())
                        {
                            case "Z"://16参数调整返回
                                string outputMsg = string.Empty;
                                // Any '1' anywhere in the reply selects the CloseAdjust text;
                                // every other reply selects OpenAdjust.
                                if (receivedMessage.Contains("1"))
                                {
                                    outputMsg = N2703Helper.GetLangsText(LangsEnum.CloseAdjust);
                                }
                                else
                                {
                                    outputMsg = N2703Helper.GetLangsText(LangsEnum.OpenAdjust);
                                }
                                bool isAdjust = true;
                                // The flag sent to the interface is derived from the chosen
                                // localized text: it is false when that text contains either
                                // keyword and true otherwise.
                                if (outputMsg.Contains("启用") || outputMsg.Contains("open"))
                                {
                                    isAdjust = false;
                                }
                                N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshAdjust?.Invoke(isAdjust));
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(outputMsg));
                                break;
                            case "L": //获取下发压力和ID
                                // The raw reply is echoed to the debug view only in loop mode, in
                                // one-shot mode, or when it contains "ok". The values are always
                                // parsed and sent to the interface.
                                if (N2703Helper.isLoop || N2703Helper.isOnce || receivedMessage.Contains("ok"))
                                {
                                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(receivedMessage));
                                }

                                // Uses the parenthesised groups if there are any. Otherwise it
                                // falls back to the fixed-width layout in GetResultStrings case 1,
                                // which returns "Null","0","0" for replies shorter than 17
                                // characters.
                                List<string> receivedLst = GetResultStrings(receivedMessage, 1);
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshPressAndID?.Invoke(receivedLst));
                                // One-shot mode lasts for a single L reply.
                                N2703Helper.isOnce = false;
                                break;
                            case "K": //流量微调指令反馈 K(目标)(微调百分比)
                            {
                                // Matches K followed by a parenthesised integer and a
                                // parenthesised signed decimal, with optional spaces. Only the
                                // integer is used; for example "K(12)(-0.5)" sends 12. Replies
                                // that do not match are ignored without any message.
                                var kMatch = Regex.Match(receivedMessage, @"[kK]\s*\(\s*(\d+)\s*\)\s*\(\s*([-+]?\d*\.?\d+)\s*\)");
                                if (kMatch.Success && int.TryParse(
                                        kMatch.Groups[1].Value,
                                        NumberStyles.Integer,
                                        CultureInfo.InvariantCulture,
                                        out int kRemain))
                                {
                                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_FlowFineTuneFeedback?.Invoke(kRemain));
                                }

                                break;
                            }
                            case "V":
                                N2703Helper.isSendVersionflag = false; //获取到版本号
                                                                       //设置泵流量与版本：v1.20
                                Match match = Regex.Match(receivedMessage, @"[vV]\s*(\d+)\.(\d+)");
                                string strValue = "0";
                                if (match.Success)
                                {
                                    strValue = match.Groups[1].Value + "." + match.Groups[2].Value;
                                }

                                double versionDouble = 0;
                                // If no version is found, strValue stays "0", so every threshold
                                // below sees 0. All feature flags are turned off and isOldVersion
                                // becomes true.
                                double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out versionDouble);
                                N2703Helper.FirmwareVersionNumber = versionDouble;
                                // Thresholds on the parsed value: at least 1.5 enables flow
                                // fine-tuning, at least 1.33 sets is133Version, below 1.32 marks
                                // old firmware (which shifts the time axis in ReadData), at least
                                // 1.41 switches R and D parsing to the wider hour field, and at
                                // least 1.42 sets isAdjust.
                                N2703Helper.IsFlowFineTuneSupported = versionDouble >= 1.5;
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshFlowFineTuneButton?.Invoke());
                                N2703Helper.is133Version = versionDouble >= 1.33;
                                N2703Helper.isOldVersion = versionDouble < 1.32;
                                N2703Helper.IsShow5VTrigger = receivedMessage.Contains("5V");//是否显示5V触发信号
                                N2703Helper.n2703Setting.IsOverHundred = versionDouble >= 1.41 ? 1 : 0;
                                N2703Helper.isAdjust = versionDouble >= 1.42;
                                // Index 0 has no fixed-width fallback in GetResultStrings, so a
                                // reply without parentheses yields an empty list, and AppType
                                // falls back to the default name below.
                                var resultStrs = GetResultStrings(receivedMessage, 0);
                                if (resultStrs == null || resultStrs.Count == 0 || resultStrs.Contains("Null"))
                                {
                                    N2703Helper.n2703Setting.AppType = "Brilerel";
                                }
                                else
                                {
                                    N2703Helper.n2703Setting.AppType = resultStrs[0];
                                }
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshFlowMax?.Invoke());
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshVersion?.Invoke(receivedMessage));

                                break;
                            case "E"://下位机返回运行模式，正在抽样中状态
                                // Measurement rows during a run; ReadData buffers them and saves
                                // the series.
                                ReadData(receivedMessage);
                                break;
                            case "Q"://下位机实时工作状态查询或漏气检查结果
                                // Clearing the pending command text and returning to Link happens
                                // before CheckSystem runs, even when CheckSystem then ignores the
                                // reply.
                                N2703Helper.msg = string.Empty;
                                N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                CheckSystem(receivedMessage);
                                break;
                            case "D":
                                // Acknowledgements containing "ok" are only echoed. Any other D
                                // reply starts a measurement series through BeginReadData.
                                if (receivedMessage.Contains("ok"))
                                {
                                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(receivedMessage));
                                    break;
                                }
                                BeginReadData(receivedMessage);
                                break;
                            case "R"://返回的运行时间信息
                                // Every R reply is logged at error level before it is parsed.
                                AppLog.Error("ReciveMsg:" + receivedMessage);
                                string message = string.Empty;
                                try
                                {
                                    // Calibration readings in an R reply are treated as
                                    // reverse-calibration values. They are passed to the
                                    // calibration table before the run-time fields are parsed.
                                    if (receivedMessage.Contains("Cal"))
                                    {
                                        if (receivedMessage.Contains("L"))
                                        {
                                            // Removes everything from the first "L" up to and
                                            // including the first character of the first line
                                            // break, or to the end when the trimmed reply has
                                            // none, which drops a piggy-backed L reply from the
                                            // text before the colon split.
                                            int start = receivedMessage.IndexOf("L");
                                            int lastIndex = receivedMessage.IndexOf(Environment.NewLine);
                                            string removeStr = lastIndex < 0 ? receivedMessage.Substring(start) : receivedMessage.Substring(start, lastIndex - start + 1);
                                            receivedMessage = receivedMessage.Replace(removeStr, "");
                                        }
                                        if (receivedMessage.Contains(":"))
                                        {
                                            string[] arr = receivedMessage.Trim().Split(':');
                                            string reContent = N2703Helper.GetLangsText(LangsEnum.ReverseCalibration);
                                            // The default label numbers reverse-calibration
                                            // entries in order: with two existing entries whose
                                            // label contains the text, the new one is labelled
                                            // with that text plus "3". A third colon field
                                            // replaces the number, so "…:12.3:4" is labelled with
                                            // the text plus "4".
                                            string refeValue = reContent + (N2703Helper.n2703CaliDatas.Count(t => t.RefeValue.Contains(reContent)) + 1).ToString();
                                            if (arr.Length > 2)
                                            {
                                                refeValue = N2703Helper.GetLangsText(LangsEnum.ReverseCalibration) + arr[2].Trim();
                                            }
                                            N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshCaliData?.Invoke(arr[1], refeValue, false));
                                        }
                                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(receivedMessage));
                                    }
                                    if (receivedMessage.Contains("(") && receivedMessage.Contains(")"))
                                    {
                                        // The run-time reply carries three parenthesised fields: a
                                        // 13-character timestamp, a run duration, and a flow in
                                        // tenths. Each is cut to its maximum length before
                                        // slicing.
                                        List<string> fields = GetResultStrings(receivedMessage, 3);
                                        string timestampStr = fields[0];
                                        timestampStr = timestampStr.Length > 13 ? timestampStr.Substring(0, 13) : timestampStr;
                                        string durationStr = fields[1];
                                        if (N2703Helper.n2703Setting.IsOverHundred == 1)
                                        {
                                            durationStr = durationStr.Length > 5 ? durationStr.Substring(0, 5) : durationStr;
                                        }
                                        else
                                        {
                                            durationStr = durationStr.Length > 4 ? durationStr.Substring(0, 4) : durationStr;
                                        }

                                        string flowStr = fields[2];
                                        flowStr = flowStr.Length > 3 ? flowStr.Substring(0, 3) : flowStr;
                                        // Characters 0-1, 2-3 and 4-5 are printed joined by
                                        // dashes, character 6 is the weekday digit, and characters
                                        // 9-10 and 11-12 are printed as minute:second. Characters
                                        // 7-8 are not read.
                                        string date = timestampStr.Substring(0, 2);
                                        string month = timestampStr.Substring(2, 2);
                                        string day = timestampStr.Substring(4, 2);
                                        int week = Convert.ToInt32(timestampStr.Substring(6, 1));
                                        // The device's weekday digit is shifted down by one, with
                                        // 1 mapped to 7: digit 1 gives 7 and digit 2 gives 1. The
                                        // result indexes weekArr in the English text.
                                        int realWeek = (week - 1) == 0 ? 7 : (week - 1);
                                        string minute = timestampStr.Substring(9, 2);
                                        string second = timestampStr.Substring(11, 2);
                                        var hourStr = N2703Helper.n2703Setting.IsOverHundred == 1 ? (durationStr.Substring(0, 3)) : durationStr.Substring(0, 2);
                                        var withoutHourStr = N2703Helper.n2703Setting.IsOverHundred == 1 ? (durationStr.Substring(3, 2)) : (durationStr.Substring(2, 2));
                                        // The duration is turned into total minutes; for example
                                        // "1230" gives 12*60+30 = 750, and with the wider field
                                        // "10005" gives 100*60+5 = 6005.
                                        var totalMinutes = Convert.ToInt32(hourStr) * 60 + Convert.ToInt32(withoutHourStr);
                                        var totalMinutesStr = totalMinutes.ToString();
                                        // The flow field is in tenths of mL/min, so "123" is shown
                                        // as 12.3.
                                        var flowLmin = (Convert.ToDouble(flowStr, CultureInfo.InvariantCulture) / 10).ToString();

                                        message = N2703Helper.n2703Setting.Langs == 0
                                            ? string.Format("运行时间信息:{0}-{1}-{2} {3}:{4},星期{5},{6}分钟,{7}mL/min", date, month, day, minute, second, realWeek, totalMinutesStr, flowLmin)
                                            : "Run Time Info:" + date + "-" + month + "-" + day + " " + minute + ":" + second + "," + N2703Helper.weekArr[realWeek] + "," + totalMinutesStr + "min," + flowLmin + "mL/min";
                                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(message, true));
                                    }
                                    else
                                    {
                                        // An R reply without parentheses is taken as confirmation
                                        // that the parameters were applied.
                                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.ParameterComplete), true));
                                    }
                                    // Reached only when parsing succeeded; a parse error leaves
                                    // isLeakCheck unchanged.
                                    N2703Helper.isLeakCheck = false;
                                }
                                catch (Exception er)
                                {
                                    // Any slicing or number-format error in the run-time fields
                                    // ends up here and is reported to the user as a parameter
                                    // error.
                                    AppLog.Error(er.Message + "[" + receivedMessage + "]");
                                    message = N2703Helper.n2703Setting.Langs == 0 ? ("参数有误,请重新输入") : "Parameter error,please check and input again";
                                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(message, true));
                                }
                                finally
                                {
                                    // Runs on success and on failure, so the link state always
                                    // returns to idle after an R reply.
                                    N2703Helper.msg = string.Empty;
                                    N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                }
                                break;
                            case "T"://04返回同步时间确认信息
                                string messageT = string.Empty;
                                try
                                {
                                    if (receivedMessage.Contains("(") && receivedMessage.Contains(")"))
                                    {
                                        // The first parenthesised group has a weekday digit at
                                        // position 0, then two 2-character fields shown as
                                        // time:second. The weekday is shifted the same way as in
                                        // the R reply.
                                        string str = GetResultStrings(receivedMessage, 3)[0];
                                        int week = Convert.ToInt32(str.Substring(0, 1));
                                        int realWeek = (week - 1) == 0 ? 7 : (week - 1);
                                        string time = str.Substring(1, 2);
                                        string second = str.Substring(3, 2);
                                        messageT = N2703Helper.n2703Setting.Langs == 0
                                            ? string.Format("同步时间信息:{0}:{1},星期{2},", time, second, realWeek)
                                            : "Sync Time Info:" + time + ":" + second + "," + N2703Helper.weekArr[realWeek];
                                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(messageT, true));
                                    }
                                    else
                                    {
                                        // A T reply without parentheses only confirms that the
                                        // time was synchronised.
                                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.TimeComplete), true));
                                    }
                                }
                                catch (Exception er)
                                {
                                    AppLog.Error(er);
                                    messageT = N2703Helper.n2703Setting.Langs == 0 ? ("发送错误,请重启设备和软件") : "Something error,please restart the device and App";
                                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(messageT, true));
                                    N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                }
                                finally
                                {
                                    N2703Helper.msg = string.Empty;
                                    N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                }

                                break;
                            case "I"://下位机返回设置ID信息
                                // ID confirmation needs no parsing; it clears the pending command
                                // and reports success.
                                N2703Helper.msg = string.Empty;
                                N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.IDComplete), true));
                                break;
                            case "M":
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(receivedMessage));
                                break;
                            case "C":
                                // Only replies starting with "Cali" are parsed. Every C reply is
                                // still echoed to the debug view and ends with status Link.
                                try
                                {
                                    N2703Helper.msg = string.Empty;
                                    if (receivedMessage.StartsWith("Cali"))
                                    {
                                        if (receivedMessage.Contains("L"))
                                        {
                                            int start = receivedMessage.IndexOf("L");
                                            int lastIndex = receivedMessage.IndexOf(Environment.NewLine);
                                            // Unlike the R branch, this removes up to and
                                            // including the whole two-character line break after
                                            // the first "L", or to the end when there is none.
                                            string removeStr = lastIndex < 0 ? receivedMessage.Substring(start) : receivedMessage.Substring(start, lastIndex - start + 2);
                                            receivedMessage = receivedMessage.Replace(removeStr, "");
                                        }
                                        // A "Start" reply resets the calibration view by sending
                                        // empty value and label strings.
                                        if (receivedMessage.Contains("Start"))
                                        {
                                            N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshCaliData?.Invoke(string.Empty, string.Empty, false));
                                        }
                                        else
                                        {
                                            if (receivedMessage.Contains(":"))
                                            {
                                                string[] arr = receivedMessage.Trim().Split(':');
                                                string content = N2703Helper.GetLangsText(LangsEnum.Calibration);
                                                // Same numbering scheme as the reverse-calibration
                                                // branch, based on entries whose label contains the
                                                // Calibration text.
                                                string refeValue = content + (N2703Helper.n2703CaliDatas.Count(t => t.RefeValue.Contains(content)) + 1).ToString();
                                                if (arr.Length > 2)
                                                {
                                                    refeValue = N2703Helper.GetLangsText(LangsEnum.Calibration) + arr[2].Trim();
                                                }
                                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshCaliData?.Invoke(arr[1], refeValue, false));
                                            }
                                            // A Pass or Fail verdict passes the whole reply with
                                            // the final flag set and then asks for the
                                            // coefficients to be read again.
                                            if (receivedMessage.Contains("Pass") || receivedMessage.Contains("Fail"))
                                            {
                                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshCaliData?.Invoke(receivedMessage, string.Empty, true));
                                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_ReadCoeffi?.Invoke());
                                            }
                                        }
                                    }
                                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(receivedMessage));
                                }
                                catch (Exception er)
                                {
                                    AppLog.Error(er);
                                }
                                finally
                                {
                                    N2703Helper.msg = string.Empty;
                                    N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                }

                                break;
                            case "H"://获取SN
                                // Once the SN is acknowledged the parameters are sent next, and
                                // the status moves to SendData rather than Link.
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.SNComplete), true));
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_SendPara?.Invoke());
                                N2703Helper._SendStatus = N2703Helper.SendStatus.SendData;
                                break;
                            case "A":
                                try
                                {
                                    // The raw coefficient text is kept before parsing, so it stays
                                    // available even if GetCoefficient fails.
                                    N2703Helper.coffiMsg = receivedMessage;
                                    GetCoefficient(receivedMessage);
                                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(receivedMessage));
                                }
                                catch (Exception er)
                                {
                                    AppLog.Error(er);
                                }
                                finally
                                {
                                    N2703Helper.msg = string.Empty;
                                    N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                                }
                                break;
                            default:
                                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(receivedMessage));
                                break;
                        }
                        // Skips the sleep at the bottom, so the next queued reply is handled at
                        // once.
                        continue;
                    }
                    catch (Exception er)
                    {
                        AppLog.Error(er);
                        continue;
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// async void loop on its own background thread. Each blocking ReceiveFrom runs on the
        /// thread pool and is awaited, so datagrams are still handled one at a time in order. A new
        /// 1024-byte buffer is allocated for each receive.
        /// </summary>
        private async void ReciveMsg()
        {
            while (true)
            {
                byte[] buffer = new byte[1024];//定义接受字节数组
                try
                {
                    int len = await Task.Run(() => socket.ReceiveFrom(buffer, ref _remote));

                    // Replies are decoded as UTF-8, although SendMsg encodes commands as ASCII.
                    string receivedMessage = Encoding.UTF8.GetString(buffer, 0, len);
                    // Any received datagram marks the device as connected and resets the times
                    // counter, before the content is checked at all.
                    N2703Helper.isConnection = true;
                    N2703Helper.times = 0;
                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshConnect?.Invoke(true));
                    // SetCompleteMsg returns empty while a reply is still incomplete.
                    receivedMessage = SetCompleteMsg(receivedMessage);
                    if (string.IsNullOrEmpty(receivedMessage))
                    {
                        continue;
                    }
                    GetNeedResultInRecicve(receivedMessage);
                }
                catch (Exception)
                {
                    // A receive failure sets versionCount to 3 and raises isSendVersionflag, and
                    // the loop goes on to the next receive.
                    try
                    {
                        N2703Helper.versionCount = 3;
                        N2703Helper.isSendVersionflag = true;
                    }
                    catch
                    {
                        SendMsg("V" + Environment.NewLine);
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.ConnectionError)));
                    }
                }
            }
        }

        private void GetCoefficient(string receiveMsg)
        {

            string[] arr = receiveMsg.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length < 3)
            {
                return;
            }
            CoefficientModel coefficient = new CoefficientModel();
            var list = GetDecimalFormStr(arr[0]);
            if (list.Count == 3)
            {
                coefficient.A = list[0];
                coefficient.B = list[1];
                coefficient.C = list[2];
            }
            var list2 = GetDecimalFormStr(arr[1]);
            if (list2.Count == 3)
            {
                coefficient.LA = list2[0];
                coefficient.LB = list2[1];
                coefficient.LC = list2[2];
            }
            var list3 = GetDecimalFormStr(arr[2]);
            if (list3.Count == 1)
            {
                coefficient.D = list3[0];
            }

            if (arr.Length > 3)
            {
                var list4 = GetDecimalFormStr(arr[3]);
                if (list4.Count == 2)
                {
                    coefficient.PA = list4[0];
                    coefficient.PB = list4[1];
                }
            }


            N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshCoefficient?.Invoke(coefficient));

        }

        /// <summary>
        /// Splits on '=' and spaces and keeps only the tokens that parse as decimals. For example
        /// "A=1.2 B=3 C=-0.5" yields 1.2, 3 and -0.5, and the labels are dropped. The device writes
        /// a dot before decimals whatever the culture.
        /// </summary>
        private List<decimal> GetDecimalFormStr(string str)
        {
            List<decimal> list = new List<decimal>();
            foreach (var item in str.Split(new char[] { '=', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                decimal t = new decimal();
                if (decimal.TryParse(item, NumberStyles.Number, CultureInfo.InvariantCulture, out t))
                {
                    list.Add(t);
                }
            }
            return list;
        }

        /// <summary>
        /// Puts complete replies back together from datagrams. Line breaks inside a closed pair of
        /// parentheses are removed first, both real CRLF and the literal text "/r/n", so a group is
        /// never split across lines.
        /// </summary>
        private string SetCompleteMsg(string msg)
        {
            msg = Regex.Replace(msg, @"\(([^()]*)\)", (match) =>
            {
                var str = match.Groups[1].Value;
                str = str.Replace("/r/n", "").Replace("\r\n", "");
                return "(" + str + ")";
            });

            // A datagram that starts with a letter and ends with a line break counts as complete
            // on its own. Fragments still queued then lost their rest, so they are dropped.
            if (msg.ToCharArray().Length > 0 && Char.IsLetter(msg.ToCharArray()[0]))
            {
                if (msg.EndsWith(Environment.NewLine))
                {
                    N2703Helper.ClearMsgFragmentQueue();
                    return msg;
                }
            }
            // Text that does not end with a line break is held as a fragment and reported as
            // empty. A line-ending piece that does not start with a letter is appended to all held
            // fragments. For example "QA(1.2" is held, then ",3.4)\r\n" returns "QA(1.2,3.4)\r\n".
            if (!msg.EndsWith(Environment.NewLine))
            {
                N2703Helper.msgQueue.Enqueue(msg);
            }
            else
            {
                var dataStr = string.Empty;
                while (true)
                {

                    if (!N2703Helper.msgQueue.TryDequeue(out string dequeueMsg))
                    {
                        break;
                    }
                    dataStr += dequeueMsg;
                }
                dataStr += msg;
                return dataStr;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first Q reply, from the first 'Q' through its closing CRLF, or the whole
        /// input when there is no Q or no CRLF after it.
        /// </summary>
        private string ExtractFirstSubstring(string input) //QA 长度为26
        {
            int qStart = input.IndexOf("Q");
            if (qStart != -1)
            {
                int qEnd = input.IndexOf("\r\n", qStart);
                if (qEnd != -1)
                {
                    return input.Substring(qStart, qEnd - qStart + 2);
                }
            }
            return input;
        }

        /// <summary>
        /// Splits one reassembled datagram into the reply strings placed on msgConcurrentQueue. The
        /// checks run in order: coefficient block, Q status, single line, identical repeated lines,
        /// last line while reading data, and otherwise each distinct line.
        /// </summary>
        private void GetNeedResultInRecicve(string reciveStr)
        {
            // A coefficient block spans several lines and must reach GetCoefficient in one piece.
            // It runs from the first 'A' to 12 characters past the start of "PB", or past the
            // first 'D' when there is no PB line. For example, A at 0 and PB at 40 gives
            // Substring(0, 52).
            if (!reciveStr.StartsWith("L") && reciveStr.Contains("A") && reciveStr.Contains("B"))
            {
                int aIndex = reciveStr.IndexOf("A");
                int pbIndex = reciveStr.IndexOf("PB");
                string needMsg = reciveStr;
                if (pbIndex == -1)
                {
                    int dIndex = reciveStr.IndexOf("D");
                    needMsg = reciveStr.Substring(aIndex, dIndex - aIndex + 12);
                }
                else
                {
                    needMsg = reciveStr.Substring(aIndex, pbIndex - aIndex + 12);
                }
                N2703Helper.msgConcurrentQueue.Enqueue(needMsg.Trim());
                return;
            }

            // For Q status or leak-check replies only the first Q line is kept, and anything else
            // in the datagram is discarded.
            if (reciveStr.Contains("QA") || reciveStr.Contains("QS") || reciveStr.Contains("QO") || reciveStr.Contains("QF"))
            {
                string needMsg = ExtractFirstSubstring(reciveStr);
                N2703Helper.msgConcurrentQueue.Enqueue(needMsg.Trim());
                return;
            }
            string splitStr = "\r\n";
            int stringCount = 0;
            int index = 0;
            string lastStr = reciveStr.Trim();
            // A line break just before a closing parenthesis is removed, so that the group stays
            // on its own line when the text is split below.
            if (reciveStr.Contains(splitStr + ")"))
            {
                reciveStr = reciveStr.Replace(splitStr + ")", ")");
            }
            // Counts CRLF pairs. Exactly one means a single reply, which is queued whole after
            // trimming.
            while ((index = reciveStr.IndexOf(splitStr, index)) != -1)
            {
                stringCount++;
                index += splitStr.Length;
            }

            if (stringCount == 1)
            {
                N2703Helper.msgConcurrentQueue.Enqueue(lastStr);
                return;
            }

            string[] lines = reciveStr.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string first = lines[0].Trim();
            // A datagram that repeats the same line is queued once.
            if (lines.All(t => t.Equals(first)))
            {
                N2703Helper.msgConcurrentQueue.Enqueue(first);
                return;
            }
            // During a measurement run only the last line is queued, so ReadData sees at most one
            // row per datagram.
            if (N2703Helper._SendStatus == N2703Helper.SendStatus.ReadData)
            {
                N2703Helper.msgConcurrentQueue.Enqueue(lines[lines.Length - 1]);
                return;
            }

            // Otherwise each line is queued except lines starting with "L" and lines identical to
            // a reply already waiting in the queue.
            foreach (string line in lines)
            {
                if (!string.IsNullOrEmpty(line)
                    && !line.StartsWith("L")
                    && !N2703Helper.msgConcurrentQueue.Any(T => T.Equals(line.Trim())))
                {
                    N2703Helper.msgConcurrentQueue.Enqueue(line.Trim());
                }
            }
        }

        /// <summary>
        /// Parses a D reply at fixed character positions. Position 1 holds a weekday digit,
        /// positions 2-5 hold two 2-character time fields, and from position 6 there is a 4-digit
        /// minute total (5 digits with IsOverHundred), followed by a second weekday and time pair
        /// that starts one position later in the wider layout.
        /// </summary>
        private void BeginReadData(string receivedMessage)
        {
            try
            {
                // The minute total is shown as hours and minutes: 750 gives 750/60 = 12 and 750%60
                // = 30.
                var timeNum = Convert.ToInt32(N2703Helper.n2703Setting.IsOverHundred == 1 ? receivedMessage.Substring(6, 5) : receivedMessage.Substring(6, 4));
                var message1 = string.Format("{0} :  {1} {2}:{3} ({4}){5} {6} {7}.  {8} : {9} {10}:{11}",
                N2703Helper.GetLangsText(LangsEnum.LastSetTime),
                (DayOfWeek)Convert.ToInt32(receivedMessage.Substring(1, 1)) - 1,
                receivedMessage.Substring(2, 2),
                receivedMessage.Substring(4, 2),
                timeNum / 60,
                N2703Helper.GetLangsText(LangsEnum.Hour),
                timeNum % 60,
                N2703Helper.GetLangsText(LangsEnum.Minutes),
                N2703Helper.GetLangsText(LangsEnum.ActSetTime),
                (DayOfWeek)Convert.ToInt32(N2703Helper.n2703Setting.IsOverHundred == 1 ? receivedMessage.Substring(11, 1) : receivedMessage.Substring(10, 1)) - 1,
                N2703Helper.n2703Setting.IsOverHundred == 1 ? (receivedMessage.Substring(12, 2)) : (receivedMessage.Substring(11, 2)),
                N2703Helper.n2703Setting.IsOverHundred == 1 ? (receivedMessage.Substring(14, 2)) : (receivedMessage.Substring(13, 2)));

                string message3 = string.Empty;
                string message4 = string.Empty;
                string backContent = string.Empty;
                // The first group is "pressure,pressure,result". The difference of the first two
                // is shown with four decimals, and a result of "0" means pass. For example
                // "(1.5,1.2,0)" gives "(1.5000)-(1.2000)=0.3000" and Pass.
                if (receivedMessage.Contains("(") && receivedMessage.Contains(")"))
                {
                    List<string> groups = ExtractListFromParentheses(receivedMessage);
                    string[] result = groups[0].Split(',');
                    string resultType = result[2];
                    string absStr = string.Empty;

                    if (N2703Helper.n2703Setting.Unit == 0)
                    {
                        double presSure = Convert.ToDouble(result[0], CultureInfo.InvariantCulture);
                        double absPresSure = Convert.ToDouble(result[1], CultureInfo.InvariantCulture);
                        absStr = "(" + presSure.ToString("F4") + ")-(" + absPresSure.ToString("F4") + ")=" + (presSure - absPresSure).ToString("F4");
                    }
                    else
                    {
                        // For any unit other than 0 both readings are converted from psig before
                        // subtracting, so the difference is in the selected unit.
                        double presSure = N2703Helper.ConvertFromPsig(Convert.ToDouble(result[0], CultureInfo.InvariantCulture));
                        double absPresSure = N2703Helper.ConvertFromPsig(Convert.ToDouble(result[1], CultureInfo.InvariantCulture));
                        absStr = "(" + presSure.ToString("F4") + ")-(" + absPresSure.ToString("F4") + ")=" + (presSure - absPresSure).ToString("F4");
                    }
                    if (N2703Helper.n2703Setting.Langs == 1)
                    {
                        message3 = "Leak Check Result," + (resultType.Equals("0") ? "Pass" : "Fail") + "[" + absStr + "]";
                    }
                    else
                    {
                        message3 = "泄漏检查结果," + (resultType.Equals("0") ? "通过" : "失败") + "[" + absStr + "]";
                    }


                    // The second group is a semicolon-separated sample record. It is used only in
                    // QC mode and only with more than 28 fields; fields 0 and 12 are not read.
                    if (groups.Count() > 1 && N2703Helper.n2703Setting.IsQC == 1)//说明有样品信息
                    {
                        string[] result2 = groups[1].Split(';');
                        try
                        {

                            if (result2.Length > 28)
                            {
                                N2703Sample n2703Sample = new N2703Sample();
                                n2703Sample.potNo = result2[1];
                                n2703Sample.client = result2[2];
                                n2703Sample.devCode = result2[3];
                                n2703Sample.sampleNo = result2[4];
                                n2703Sample.planNo = result2[5];
                                n2703Sample.station = result2[6];
                                n2703Sample.samplingDate = result2[7];
                                n2703Sample.longitude = result2[8];
                                n2703Sample.latitude = result2[9];
                                n2703Sample.weather = result2[10];
                                n2703Sample.samplingHeight = result2[11];
                                n2703Sample.samplingType = 2;
                                double startPressure = 0;
                                // A '-' anywhere in the field is removed and the value negated, so
                                // "-3.2" is stored as -3.2.
                                if (result2[13].Contains("-"))
                                {
                                    startPressure = Convert.ToDouble(result2[13].Trim().Replace("-", ""), CultureInfo.InvariantCulture) * -1;

                                }
                                else
                                {
                                    startPressure = Convert.ToDouble(result2[13].Trim(), CultureInfo.InvariantCulture);
                                }
                                n2703Sample.startPressure = startPressure.ToString();
                                double endPressure = 0;
                                if (result2[14].Contains("-"))
                                {
                                    endPressure = Convert.ToDouble(result2[14].Trim().Replace("-", ""), CultureInfo.InvariantCulture) * -1;

                                }
                                else
                                {
                                    endPressure = Convert.ToDouble(result2[14].Trim(), CultureInfo.InvariantCulture);
                                }
                                n2703Sample.endPressure = endPressure.ToString();
                                n2703Sample.startTime = result2[15];
                                // The start time must match the exact ISO layout with milliseconds
                                // and a trailing Z, and it is kept in UTC. The end time is the
                                // start plus field 16 in minutes: 10:00 plus 90 gives 11:30.
                                DateTime startTimeLocal = DateTime.ParseExact(result2[15], "yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                                AppLog.Debug($"{startTimeLocal},{startTimeLocal.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")}");
                                int durationMinutes = Convert.ToInt32(result2[16]);
                                n2703Sample.endTime = startTimeLocal.AddMinutes(durationMinutes).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
                                double tempStart = Convert.ToDouble(result2[17], CultureInfo.InvariantCulture);
                                n2703Sample.temp = tempStart.ToString();
                                double humStart = Convert.ToDouble(result2[18], CultureInfo.InvariantCulture);
                                n2703Sample.hum = humStart.ToString();
                                n2703Sample.pressure = result2[19];
                                n2703Sample.windSpeed = result2[20];
                                n2703Sample.windDirection = result2[21];
                                n2703Sample.height = result2[22];
                                n2703Sample.speed = result2[23];
                                n2703Sample.tempEnd = result2[24];
                                n2703Sample.humEnd = result2[25];
                                n2703Sample.createUser = result2[26];
                                n2703Sample.remark = result2[27];
                                n2703Sample.isUpload = "0";
                                // The sample is inserted or updated, keyed by potNo. Any parse
                                // failure above is logged and skips saving, but the leak-check
                                // message is still built and shown.
                                if (N2703DB.IsExistSampleData(n2703Sample.potNo))
                                {
                                    N2703DB.UpdateN2703TakeSampleData(n2703Sample);
                                }
                                else
                                {
                                    N2703DB.AddN2703TakeSampleData(n2703Sample);
                                }
                            }

                        }
                        catch (Exception er)
                        {

                            AppLog.Error(er);
                        }
                    }
                    // The third group, with at least three commas, holds date parts in fields 0-2
                    // and the flow in field 3. It is combined with the time at the same positions
                    // as the actual set time into a '&'-separated summary, in which '$' in the SN
                    // is replaced by '#'.
                    if (groups.Count > 2)
                    {
                        var allStr = groups[2];
                        if (allStr.Length > 0 && allStr.Count(t => t == ',') > 2)
                        {
                            var allStrArr = allStr.Split(',');
                            message4 = N2703Helper.GetLangsText(LangsEnum.SampleTime) + "," + allStrArr[0] + "-" + allStrArr[1] + "-" + allStrArr[2] + " " + (N2703Helper.n2703Setting.IsOverHundred == 1 ? receivedMessage.Substring(12, 2) : receivedMessage.Substring(11, 2)) + ":" + (N2703Helper.n2703Setting.IsOverHundred == 1 ? receivedMessage.Substring(14, 2) : receivedMessage.Substring(13, 2));
                            string message5 = string.Format("{0},({1}){2} {3} {4}", N2703Helper.GetLangsText(LangsEnum.SampleHour), timeNum / 60, N2703Helper.GetLangsText(LangsEnum.Hour), timeNum % 60, N2703Helper.GetLangsText(LangsEnum.Minutes));
                            string message6 = N2703Helper.GetLangsText(LangsEnum.Flow) + "(mL/min)," + allStrArr[3];
                            string message7 = (N2703Helper.n2703Setting.Langs == 0 ? "设备ID" : "Device ID") + "," + N2703Helper.CurrentDevice;
                            backContent = message4 + "&" + message5 + "&" + N2703Helper.GetLangsText(LangsEnum.SN) + "," + (N2703Helper.CurrentSN).Replace("$", "#") + "&" + message3 + "&" + message6 + "&" + message7;

                        }
                    }
                }

                // The summary is kept until the series is complete, when ReadData stores it as the
                // backup row. Without sample info it is just the set-time and leak-check messages.
                N2703Helper.LeakCheckResult = string.IsNullOrEmpty(backContent) ? message1 + "&" + message3 : backContent;
                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(message1, true));
                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(message3, true));

                // Switching to ReadData makes the splitter keep only the last line of each
                // datagram. Clearing the buffer here is required because ReadData adds a row only
                // when the buffer size matches the row counter.
                N2703Helper._SendStatus = N2703Helper.SendStatus.ReadData;
                N2703Helper.tempN2703DataDetails.Clear();
            }
            catch (Exception er)
            {
                // A malformed D reply leaves the status at Link, so no measurement series starts.
                N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                AppLog.Debug("Debug ?BeginReadData" + er.Message + er.StackTrace);
            }
        }

        /// <summary>
        /// Handles one E row. It records the sample interval once per run, converts pressure and
        /// flow, adds a row when the counter matches, and saves the whole series when the final
        /// count is reached.
        /// </summary>
        private void ReadData(string receivedMessage)
        {
            try
            {
                receivedMessage = receivedMessage.Trim();
                // needStr drops the last character, which the interval tail below is read from.
                string needStr = receivedMessage.Substring(0, receivedMessage.Length - 1);
                if (!N2703Helper.isGetInterval)
                {
                    int parsedInterval = 0;
                    // A reply ending in '#' or '0' takes its last two characters as the interval,
                    // after the '#' is removed; any other reply takes its last character. For
                    // example "…10#" gives 10 and "…5" gives 5. If the characters do not parse,
                    // _interval keeps its value, but the interval is still marked as read.
                    if (receivedMessage.EndsWith("#") || receivedMessage.EndsWith("0"))
                    {
                        receivedMessage = receivedMessage.Replace("#", "");
                        if (Int32.TryParse(receivedMessage.Substring(receivedMessage.Length - 2, 2), out parsedInterval))
                        {
                            N2703Helper._interval = parsedInterval;
                        }
                    }
                    else
                    {
                        if (Int32.TryParse(receivedMessage.Substring(receivedMessage.Length - 1, 1), out parsedInterval))
                        {
                            N2703Helper._interval = parsedInterval;
                        }
                    }
                    N2703Helper.isGetInterval = true;
                }

                // Without an active record ID no rows are stored, but the interval has already
                // been recorded.
                if (N2703Helper.CurrentID.Value == 0)
                {
                    return;

                }
                string PressStr = "";
                string FlowStr = "";
                string TimerStr = "";
                int outputCount = -1;
                if (!receivedMessage.Contains("(") && !receivedMessage.Contains(")"))
                {
                    // The plain form is split on the letters E, F and S. For example "E12.3F500S7"
                    // gives "", "12.3", "500", "7": pressure, flow and point count.
                    string[] strArr = needStr.Split(new char[] { 'E', 'F', 'S' });
                    PressStr = strArr[1].Trim();
                    FlowStr = strArr[2].Trim();
                    TimerStr = strArr[3].Trim();
                }
                else
                {
                    // The parenthesised form gives pressure, flow, point count and, optionally,
                    // the device's own output counter.
                    List<string> list = GetResultStrings(needStr, 2);
                    PressStr = list[0];
                    FlowStr = list[1];
                    TimerStr = list[2];
                    if (list.Count > 3)
                    {
                        outputCount = Convert.ToInt32(list[3]);
                    }
                }
                var Press = double.Parse(PressStr, CultureInfo.InvariantCulture);
                Press = N2703Helper.ConvertFromPsig(Press);
                var Flow = double.Parse(FlowStr, CultureInfo.InvariantCulture);
                int rcount = N2703Helper.GetRcount;
                // The time axis is the row counter times the sample interval. Old firmware counts
                // one step ahead: rcount 3 with interval 10 gives 30, or 40 on old firmware.
                int timeSpan = (N2703Helper.isOldVersion ? (rcount + 1) : rcount) * N2703Helper._interval;
                // The point count at which the series ends. Rows are added while rcount is below it,
                // and the series is saved when rcount equals it.
                int pointCount = int.Parse(TimerStr);

                if (outputCount == -1)
                {
                    // A row is added only when the counter matches the number of buffered rows,
                    // which keeps rows from being added twice.
                    if (rcount < pointCount && rcount == N2703Helper.tempN2703DataDetails.Count)
                    {

                        N2703DataDetail n2703DataDetail = new N2703DataDetail();
                        n2703DataDetail.Time = timeSpan;
                        n2703DataDetail.Press = Math.Round(Press, 2, MidpointRounding.AwayFromZero);
                        n2703DataDetail.Flow = Math.Round(Flow, 2, MidpointRounding.AwayFromZero);
                        n2703DataDetail.NID = N2703Helper.CurrentID.Value;
                        n2703DataDetail.Unit = N2703Helper.n2703Setting.Unit;
                        N2703Helper.tempN2703DataDetails.Add(n2703DataDetail);
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshChart?.Invoke(n2703DataDetail));
                        N2703Helper.SetRcount(rcount + 1);
                    }

                    // Checked with the counter value read before the increment above, so the save
                    // happens on the reply after the last row. With a count of 3, replies at
                    // rcount 0, 1 and 2 add rows, and the next one saves the 3 rows plus a backup
                    // row holding LeakCheckResult.
                    if (rcount == pointCount && rcount == N2703Helper.tempN2703DataDetails.Count)
                    {
                        N2703DataDetail n2703DataDetailBackUp = new N2703DataDetail();
                        n2703DataDetailBackUp.NID = N2703Helper.CurrentID.Value;
                        n2703DataDetailBackUp.backup = N2703Helper.LeakCheckResult;
                        N2703Helper.tempN2703DataDetails.Add(n2703DataDetailBackUp);
                        N2703DB.AddN2703DataDetailLst(N2703Helper.tempN2703DataDetails);
                        N2703Helper.tempN2703DataDetails.Clear();
                        N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                        // A null chart refresh marks the end of the series for the interface.
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshChart?.Invoke(null));
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshMainBtn?.Invoke(true));

                    }
                }
                else
                {

                    // A point count of 0 ends the chart and returns to Link without saving
                    // anything.
                    if (pointCount == 0)
                    {
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshChart?.Invoke(null));
                        N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                    }
                    // With a device counter, a row is added only when the device's count equals
                    // the local counter.
                    if (rcount < pointCount && rcount == outputCount)
                    {
                        N2703DataDetail n2703DataDetail = new N2703DataDetail();
                        n2703DataDetail.Time = timeSpan;
                        n2703DataDetail.Press = Math.Round(Press, 2, MidpointRounding.AwayFromZero);
                        n2703DataDetail.Flow = Math.Round(Flow, 2, MidpointRounding.AwayFromZero);
                        n2703DataDetail.NID = N2703Helper.CurrentID.Value;
                        n2703DataDetail.Unit = N2703Helper.n2703Setting.Unit;
                        N2703Helper.tempN2703DataDetails.Add(n2703DataDetail);
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshChart?.Invoke(n2703DataDetail));
                        N2703Helper.SetRcount(rcount + 1);
                    }

                    // The series is saved when both counters reach the point count, or in the
                    // single-point case where the device still reports 0 after the first row.
                    if ((rcount == pointCount && pointCount == outputCount) || (rcount == 1 && pointCount == 1 && outputCount == 0))
                    {
                        N2703DataDetail n2703DataDetailBackUp = new N2703DataDetail();
                        n2703DataDetailBackUp.NID = N2703Helper.CurrentID.Value;
                        n2703DataDetailBackUp.backup = N2703Helper.LeakCheckResult;
                        N2703Helper.tempN2703DataDetails.Add(n2703DataDetailBackUp);
                        N2703DB.AddN2703DataDetailLst(N2703Helper.tempN2703DataDetails);
                        N2703Helper.tempN2703DataDetails.Clear();
                        N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshChart?.Invoke(null));
                        N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshMainBtn?.Invoke(true));
                    }
                }
            }
            catch (Exception er)
            {
                // Any parse error ends the run state; rows already buffered stay in the list until
                // the next D reply clears it.
                N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                AppLog.Debug("Debug ?ReadData" + er.Message + er.StackTrace);
            }
        }

        /// <summary>
        /// Leak-check replies are used only while a result is awaited. The second character selects
        /// the case: O pass, F fail, S started, N already running; any other character is ignored.
        /// Every path ends with status Link.
        /// </summary>
        private void CheckSystem(string receivedMessage)
        {
            try
            {
                if (!N2703Helper.isAwaitingLeakResult)
                {
                    return;
                }
                string statStr = receivedMessage.Substring(1, 1);
                string outputMsg = string.Empty;
                switch (statStr)
                {
                    case "O":
                    case "F":
                        // For non-psig units the two parenthesised readings are converted and
                        // their difference is formatted with "N4", which also adds group
                        // separators. In psig the raw text after a fixed offset is shown: 6
                        // characters for O, 9 for F.
                        if (N2703Helper.n2703Setting.Unit != 0)
                        {
                            List<string> strs = GetResultStrings(receivedMessage, 3);
                            double firstPressure = N2703Helper.ConvertFromPsig(Convert.ToDouble(strs[0], CultureInfo.InvariantCulture));
                            double secondPressure = N2703Helper.ConvertFromPsig(Convert.ToDouble(strs[1], CultureInfo.InvariantCulture));
                            outputMsg = "(" + firstPressure.ToString("N4") + ")-(" + secondPressure.ToString("N4") + ")=" + (firstPressure - secondPressure).ToString("N4");
                        }
                        else
                        {
                            outputMsg = statStr.Equals("O") ? receivedMessage.Substring(6, receivedMessage.Length - 6) : receivedMessage.Substring(9, receivedMessage.Length - 9);
                        }

                        outputMsg = statStr.Equals("O") ? (N2703Helper.GetLangsText(LangsEnum.LeakCheckHasPass) + " :" + outputMsg) : (N2703Helper.GetLangsText(LangsEnum.LeakCheckHasFail) + " :" + outputMsg);
                        // A failure opens a message for the user, and a pass enables the send
                        // button.
                        if (statStr.Equals("F"))
                        {
                            N2703Helper.RunOnUiThread(() => N2703Helper.Action_ShowMsg?.Invoke());
                        }
                        if (statStr.Equals("O"))
                        {
                            N2703Helper.RunOnUiThread(() => N2703Helper.Action_RefreshSendButton?.Invoke(true));
                        }
                        N2703Helper.isLeakCheck = true;
                        // Clearing the awaiting flag means later Q replies are ignored until it is
                        // set again.
                        N2703Helper.isAwaitingLeakResult = false;
                        break;
                    case "S":
                        outputMsg = N2703Helper.GetLangsText(LangsEnum.LeakCheckStart);
                        break;
                    case "N":
                        outputMsg = N2703Helper.GetLangsText(LangsEnum.LeakCheckHasStart);
                        break;
                    default:
                        return;
                }
                if (string.IsNullOrEmpty(outputMsg))
                {
                    return;
                }
                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddMsg?.Invoke(outputMsg, true));
                N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(outputMsg));
            }
            catch (Exception er)
            {
                AppLog.Debug("Debug ?CheckSystem" + er.Message + er.StackTrace);
            }
            finally
            {
                N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
            }
        }

        /// <summary>
        /// Character scan that collects the text of each pair of parentheses in order. A new '('
        /// discards unclosed text, a stray ')' is ignored, and nesting is not supported. For
        /// example "(1,2,0)(x;y)" gives ["1,2,0","x;y"], while "(a(b)c)" gives ["b"].
        /// </summary>
        public static List<string> ExtractListFromParentheses(string input)
        {
            List<string> strings = new List<string>();
            int length = input.Length;
            bool insideParentheses = false;
            string item = string.Empty;
            for (int i = 0; i < length; i++)
            {
                char c = input[i];
                if (c == '(')
                {
                    insideParentheses = true;
                    item = string.Empty;
                    continue;
                }
                if (c == ')')
                {
                    if (insideParentheses)
                    {
                        strings.Add(item);
                        insideParentheses = false;
                    }
                    continue;
                }
                if (insideParentheses)
                {
                    item += c.ToString();
                }
            }
            return strings;
        }

        /// <summary>
        /// Returns the text between the first '(' and the first ')' when they come in that order,
        /// so "a(b)c" gives "b"; otherwise it returns the input unchanged.
        /// </summary>
        public string ExtractString(string input)
        {
            int startIndex = input.IndexOf('(');
            int endIndex = input.IndexOf(')');

            if (startIndex != -1 && endIndex != -1 && startIndex < endIndex)
            {
                return input.Substring(startIndex + 1, endIndex - startIndex - 1);
            }

            return input;
        }

        /// <summary>
        /// Line breaks become spaces so that a group can span lines. The lazy pattern stops at the
        /// first ')'. If any group exists the groups are returned whatever the index. Otherwise
        /// index 1 and 2 use fixed fallbacks, and any other index gives an empty list.
        /// </summary>
        private List<string> GetResultStrings(string str, int index)
        {
            try
            {
                str = str.Replace(Environment.NewLine, " ");
                var matches = Regex.Matches(str, @"\((.*?)\)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                if (matches != null && matches.Count > 0)
                {
                    return matches;
                }
                List<string> list = new List<string>();
                switch (index)
                {
                    case 1:
                        // L replies without parentheses use fixed widths: characters 1-4, then a
                        // value field of 8 characters when character 5 is '-' (7 otherwise), then
                        // a 5-character field starting at 13 or 12.
                        if (str.Length < 17)
                        {
                            list.Add("Null");
                            list.Add("0");
                            list.Add("0");
                            return list;
                        }
                        string idStr = str.Substring(1, 4);
                        string signStr = str.Substring(5, 1);
                        string pressStr = signStr.Equals("-") ? str.Substring(5, 8) : str.Substring(5, 7);
                        string flowStr = signStr.Equals("-") ? str.Substring(13, 5) : str.Substring(12, 5);
                        list.Add(idStr?.Trim());
                        list.Add(pressStr?.Trim());
                        list.Add(flowStr?.Trim());
                        break;
                    case 2:
                        // Same letter split as the plain E form in ReadData; fewer than four parts
                        // throws and reaches the catch below.
                        string[] parts = str.Split(new char[] { 'E', 'F', 'S' });
                        list.Add(parts?[1].Trim());
                        list.Add(parts?[2].Trim());
                        list.Add(parts?[3].Trim());
                        break;
                }
                return list;
            }
            catch (Exception er)
            {
                N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                AppLog.Debug("Debug ?GetResultStrings" + er.Message + er.StackTrace);
                // On any failure the caller gets three "Null" placeholders, and the status is
                // returned to Link.
                return new List<string>() { "Null", "Null", "Null" };
            }
        }

        /// <summary>
        /// Commands are encoded as ASCII, so characters outside ASCII are sent as '?'. They go to
        /// the connected device endpoint.
        /// </summary>
        public void SendMsg(string content)
        {
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes(content);
                socket.SendTo(bytes, _remote);
            }
            catch
            {
                // A send failure returns the status to Link, sets versionCount to 3 and raises
                // isSendVersionflag.
                try
                {
                    N2703Helper.versionCount = 3;
                    N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                    N2703Helper.isSendVersionflag = true;
                }
                catch
                {
                    N2703Helper.versionCount = 3;
                    N2703Helper._SendStatus = N2703Helper.SendStatus.Link;
                    N2703Helper.isSendVersionflag = true;
                    N2703Helper.RunOnUiThread(() => N2703Helper.Action_AddDebugMsg?.Invoke(N2703Helper.GetLangsText(LangsEnum.ConnectionError)));
                }
            }
        }
    }
}
