/*
 * Holds process-wide static state for one connected pump: callback delegates that any code can
 * assign and invoke, setting key names, run and send status, shared data lists, and the counter
 * behind GetRcount. The static constructor loads Langs.json into n2703LangsDatas before any member
 * is first used. GetLangsText reads that list and picks the text column from n2703Setting.Langs.
 * The unit helpers build on each other: EnsureLstUnit fills in the unit names, and CalcAtmPressure
 * turns an elevation index into psia. RefreshAtmPressure stores that value, and ConvertFromPsig
 * and GetEndPressDisplayItems read it. RunOnUiThread and UpdateUI move work onto the interface
 * thread and log exceptions instead of throwing them.
 */
using Lornenix.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using log4net;

namespace Lornenix.Helper
{
    public class N2703Helper
    {
        public enum RunningStatus
        {
            idle,
            ready,
            running,
            complete
        }
        public enum SendStatus
        {
            Link,
            ReadData,
            SendData,
            Start,
            SendQ,
            SendPurgeSys,
            SendD,
            SendID,
            SendCR,
            SendF,
            SendSN,
            SendAdjust,
            SyncTime
        }

        /// <summary>
        /// Every Action field stays null until something assigns it, and invoking a null delegate
        /// throws NullReferenceException, so callers must check for null or use ?.Invoke.
        /// </summary>
        public static Action Action_RefreshLeakBtn;
        public static Action Action_RefreshRunInfo;
        public static Action Action_ReadCoeffi;
        public static Action Action_SendPara;
        public static Action Action_ShowMsg;
        public static Action<bool> Action_RefreshWarning;
        public static Action<bool> Action_RefreshSendButton;
        public static Action<int> Action_RefreshEndPress;
        public static Action<string, string, bool> Action_RefreshCaliData;
        public static Action<CoefficientModel> Action_RefreshCoefficient;
        public static Action<bool> Action_RefreshConnect;
        public static Action<List<string>> Action_RefreshPressAndID;
        public static Action<string> Action_RefreshVersion;
        public static Action<N2703DataDetail> Action_RefreshChart;
        public static Action<string> Action_RefreshMsg;
        public static Action<bool> Action_RefreshActPressure;
        public static Action<bool> Action_RefreshSN;
        public static Action<bool> Action_RefreshMainBtn;
        public static Action<string, bool> Action_AddMsg;
        public static Action<string> Action_AddDebugMsg;
        public static Action<bool> Action_RefreshAdjust;
        public static Action Action_RefreshLanguage;
        public static Action Action_RefreshMainLanguage;
        public static Action Action_RefreshDebugLanguage;
        public static Action Action_RefreshDataLanguage;

        public static Action Action_RefreshFlowMax;

        public static Action<int> Action_FlowFineTuneFeedback;

        public static Action Action_RefreshFlowFineTuneButton;

        public static Action Action_SetFlowToZero;

        #region 静态配置文件的固定Key
        /// <summary>
        /// These keys are mutable static fields rather than constants, so any code can reassign
        /// them, and every later read sees the new value.
        /// </summary>
        public static string m_section = "N2703";
        public static string m_Interval = "N2703Interval";
        public static string m_AppType = "N2703AppType";
        public static string m_IsQC = "N2703IsQC";
        public static string m_IsTimeOerHundred = "N2703IsTimeOverHundred";
        public static string m_NeedLeakCheck = "N2703NeedLeakCheck";
        public static string m_Ip = "N2703DeviceIP";
        public static string m_Port = "N2703DevicePort";
        public static string host_Ip = "N2703IP";
        public static string host_Port = "N2703Port";
        public static string m_Unit = "N2703Unit";
        public static string m_Elevation = "N2703Elevation";
        public static string m_EndPress = "N2703EndPress";
        public static string m_langs = "N2703Langs";
        public static string m_UnitName = "N2703UnitName";
        public static string m_StartData = "N2703StartData";
        public static string m_Flow = "N2703Flow";
        public static string m_Time = "N2703Time";
        public static string m_RunIndex = "N2703RunIndex";
        public static string m_LstRun = "N2703LstRun";

        public static string m_RunWay = "N2703RunWay";

        /// <summary>
        /// Evaluated once at type initialization, this resolves to Langs.json in the executable's
        /// startup folder, and the static constructor reads that path.
        /// </summary>
        public static string m_langPath = System.Windows.Forms.Application.StartupPath + "\\Langs.json";

        public static string cfg_AppType = "Brilerel 2703";
        #endregion

        #region 静态的逻辑变量
        /// <summary>
        /// Multiplying a psig value by this factor gives in.Hg; for example, -1.5 × 2.03602 =
        /// -3.05403.
        /// </summary>
        public const double PsigToInHg = 2.03602;
        public static bool isLeakCheck = false;
        public static bool isAwaitingLeakResult = false;
        public static string LeakCheckResult = string.Empty;
        /// <summary>是否为 1.3.3 及以上固件</summary>
        public static bool is133Version = false;
        public static string msg = string.Empty;
        public static string CurrentDevice = string.Empty;
        public static string CurrentSN = string.Empty;
        public static string coffiMsg = string.Empty;
        public static double CurrentPress = 0d;
        public static RunningStatus _RunningStatus { get; set; } = RunningStatus.idle;
        public static SendStatus _SendStatus { get; set; } = SendStatus.Link;

        /// <summary>
        /// 设备返回的固件版本号（如 1.2.9 → 1.29，1.3.4 → 1.34）
        /// Firmware version number from device (e.g. 1.2.9 → 1.29, 1.3.4 → 1.34)
        /// </summary>
        public static double FirmwareVersionNumber { get; set; } = 0;

        /// <summary>
        /// 是否支持流量微调功能
        /// Whether flow fine-tune is supported
        /// </summary>
        public static bool IsFlowFineTuneSupported { get; set; } = false;

        public static int experimentStauts = 1;

        /// <summary>
        /// C# runs static field initializers before this body, so n2703LangsDatas already exists
        /// here. If the file is missing or its JSON is invalid, the exception becomes a
        /// TypeInitializationException, and every later use of the class throws.
        /// </summary>
        static N2703Helper()
        {
            List<N2703Langs> models = JsonConvert.DeserializeObject<List<N2703Langs>>(File.ReadAllText(m_langPath));
            if (models != null)
            {
                // Refills the existing BindingList in place rather than replacing it, so
                // references already held to that instance keep seeing the loaded entries.
                n2703LangsDatas.Clear();
                models.ForEach(t => n2703LangsDatas.Add(t));
            }
        }

        /// <summary>供外部捕获 UI 线程上下文。</summary>
        public static SynchronizationContext UiSyncContext { get; set; }

        /// <summary>在 UI 线程执行事件处理器。</summary>
        public static void RunOnUiThread(Action action)
        {
            if (action == null)
            {
                return;
            }

            try
            {
                SynchronizationContext ctx = UiSyncContext;
                if (ctx != null)
                {
                    // Post is asynchronous, so RunOnUiThread returns before the action runs.
                    // Exceptions are caught inside the callback because nothing else would observe
                    // them there.
                    ctx.Post(_ =>
                    {
                        try
                        {
                            action.Invoke();
                        }
                        catch (Exception ex)
                        {
                            AppLog.Error(ex);
                        }
                    }, null);
                    return;
                }

                // Without a captured context, the action runs synchronously on whichever thread
                // called RunOnUiThread.
                try
                {
                    action.Invoke();
                }
                catch (Exception ex)
                {
                    AppLog.Error(ex);
                }
            }
            catch (Exception fatal)
            {
                AppLog.Error(fatal);
            }
        }

        /// <summary>
        /// When the control is null or its handle does not exist yet, the action is silently
        /// dropped rather than queued. Off the owning thread it is queued with BeginInvoke, and on
        /// that thread it runs at once.
        /// </summary>
        public static void UpdateUI(Control control, Action action)
        {
            try
            {
                if (control != null && control.IsHandleCreated)
                {
                    if (control.InvokeRequired)
                    {
                        while (!control.IsHandleCreated)
                        {
                            if (control.Disposing || control.IsDisposed)
                            {
                                return;
                            }
                        }

                        try
                        {
                            // BeginInvoke only queues the action and returns. An exception here,
                            // such as one from a handle destroyed after the earlier check, is
                            // logged rather than thrown.
                            control.BeginInvoke(action);
                        }
                        catch (Exception e)
                        {
                            AppLog.Error(e);
                        }
                    }
                    else
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception e)
                        {
                            AppLog.Error(e);
                        }
                    }
                }
            }
            catch (Exception fatal)
            {
                AppLog.Error(fatal);
            }
        }

        public static ConcurrentQueue<string> msgConcurrentQueue = new ConcurrentQueue<string>();
        public static List<N2703DataDetail> tempN2703DataDetails = new List<N2703DataDetail>();
        public static int? CurrentID = 0;
        public static bool readFlag = false;
        public static int sendReadCount = 0;
        public static int versionCount = 5;
        public static bool isGetInterval = false;
        public static int _interval = 5;
        public static bool isHaveSN = false;
        public static bool isOldVersion = true;
        public static bool isAdjust = true;
        public static bool isSendVersionflag = true;
        public static bool isConnection = false;
        public static bool isShowTips = false;
        public static bool isNotRefresh = false;
        public static int times = 5;
        /// <summary>
        /// Index 0 is empty, so indices 1 through 7 map to Mon through Sun; for example, 1 gives
        /// Mon and 7 gives Sun.
        /// </summary>
        public static string[] weekArr = { "", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
        /// <summary>
        /// ElevationIndex points into this array, and CalcAtmPressure reads it; for example, index
        /// 6 gives 1000. The barometric formula there treats these values as metres.
        /// </summary>
        public static string[] Arr_Elevation = { "0", "100", "200", "300", "400", "500", "1000", "1500", "2000", "2500", "3000", "3500", "4000", "4500", "5000" };
        /// <summary>
        /// Arr_PSI and Arr_InHg are parallel by index, and GetEndPressDisplayItems returns one of
        /// them or a psia series built from Arr_PSI.
        /// </summary>
        public static string[] Arr_PSI = { "-1.5", "-2", "-2.5", "-3", "-3.5" };
        public static string[] Arr_InHg = { "-3.1", "-4.1", "-5.1", "-6.1", "-7.1" };

        public static BindingList<N2703Data> n2703Datas = new BindingList<N2703Data>();
        public static BindingList<N2703CaliData> n2703CaliDatas = new BindingList<N2703CaliData>();
        public static BindingList<N2703Langs> n2703LangsDatas = new BindingList<N2703Langs>();
        public static BindingList<N2703DataDetail> n2703DataDetails = new BindingList<N2703DataDetail>();
        public static List<N2703DataDetail> Temp_n2703DataDetails = new List<N2703DataDetail>();

        public static bool Is5VTrigger { get; set; } = false;

        public static bool IsShow5VTrigger { get; set; } = false;

        public static bool IsNeedLeakConfrim { get; set; } = false;

        /// <summary>
        /// This stays null until assigned. GetUnitName, EnsureLstUnit without an argument,
        /// ConvertFromPsig and the psia branch of GetEndPressDisplayItems dereference it without
        /// checking. GetLangsText catches the resulting exception, and only RefreshAtmPressure
        /// tests for null.
        /// </summary>
        public static N2703Setting n2703Setting;
        public static bool IsSetMaxValue { get; set; } = false;

        /// <summary>
        /// Reads and writes go through lockObject, so they never interleave with SetRcount.
        /// </summary>
        public static int GetRcount
        {
            get
            {
                lock (lockObject) { return Rcount; }
            }
            set
            {
                lock (lockObject) { Rcount = value; }
            }
        }

        /// <summary>
        /// 设置 Rcount
        /// </summary>
        public static void SetRcount(int newValue)
        {
            lock (lockObject)
            {
                Rcount = newValue;
                Console.WriteLine("String updated to: " + Rcount);
                readFlag = true;
                sendReadCount = 0;
            }
        }

        public static string flowset = "000";
        public static string runTimes = "0000";

        #region 用户管理的静态变量
        public static string UserName = "General";

        public static Action<string> Action_RefreshUser;
        public static Action<bool> Action_RefreshInitial;
        #endregion

        #region 流量微调的静态变量
        // 用于流量微调的静态变量 / Static variables for flow fine-tune
        public static bool isLoop = false;
        public static bool isOnce = false;
        public static bool isSendMsg = false;
        public static ConcurrentQueue<string> msgQueue = new ConcurrentQueue<string>();

        // 清空消息队列 / Clear message fragment queue
        public static void ClearMsgFragmentQueue()
        {
            string message;
            // TryDequeue returns false only once the queue is empty. Items enqueued by other
            // threads during the loop may be removed too, or may remain if they arrive after it
            // ends.
            while (msgQueue.TryDequeue(out message))
            {
                // 丢弃所有消息片段 / Discard all message fragments
            }
        }
        #endregion

        /// <summary>
        /// This lock guards only Rcount and the fields changed alongside it in SetRcount.
        /// </summary>
        private static readonly object lockObject = new object();
        private static int Rcount = 0;

        #endregion

        #region 配置表语言编辑
        /// <summary>
        /// Matches the enum name against N2703Langs.Name with case-sensitive Equals, then returns
        /// CN_Name when Langs is 0 and EN_Name for any other value. When no entry matches, First
        /// throws, and the catch returns the bare name; for example, a missing OK entry yields
        /// "OK". A matching entry with a null text returns null.
        /// </summary>
        public static string GetLangsText(LangsEnum langsEnum)
        {
            string _str = langsEnum.ToString();
            try
            {
                BindingList<N2703Langs> langs = n2703LangsDatas;
                if (langs == null)
                {
                    return _str;
                }

                return n2703Setting.Langs == 0
                    ? langs.First(t => t.Name.Equals(_str))?.CN_Name
                    : langs.First(t => t.Name.Equals(_str))?.EN_Name;
            }
            catch (Exception ex)
            {
                AppLog.Error(ex);
                return _str;
            }
        }

        /// <summary>
        /// Guarantees that entries exist at indices 0 to 2, matching the unit codes used by
        /// ConvertFromPsig, and keeps any entries beyond those. For example, ["kPa"] becomes
        /// ["kPa", "in.Hg", "psia"]. An empty list is replaced by the three defaults, but an empty
        /// entry at index 1 is left unchanged.
        /// </summary>
        public static void EnsureLstUnit(N2703Setting setting = null)
        {
            N2703Setting s = setting ?? n2703Setting;
            if (s.LstUnit == null)
            {
                s.LstUnit = new List<string>();
            }
            if (s.LstUnit.Count == 0)
            {
                s.LstUnit = new List<string> { "psig", "in.Hg", "psia" };
                return;
            }
            if (string.IsNullOrEmpty(s.LstUnit[0]))
            {
                s.LstUnit[0] = "psig";
            }
            while (s.LstUnit.Count < 2)
            {
                s.LstUnit.Add("in.Hg");
            }
            if (s.LstUnit.Count == 2)
            {
                s.LstUnit.Add("psia");
            }
            else if (string.IsNullOrEmpty(s.LstUnit[2]))
            {
                s.LstUnit[2] = "psia";
            }
        }

        /// <summary>
        /// 由海拔计算大气压 psia（PA0=14.695949），四舍五入到 2 位。
        /// </summary>
        public static decimal CalcAtmPressure(int elevationIndex)
        {
            // An index outside Arr_Elevation falls back to 0, which gives 0 m.
            if (elevationIndex < 0 || elevationIndex >= Arr_Elevation.Length)
            {
                elevationIndex = 0;
            }

            int h = Convert.ToInt32(Arr_Elevation[elevationIndex]);
            const double pa0 = 14.695949;
            // This is the barometric formula p = 14.695949·(1 − h/44300)^5.256. For h = 1000,
            // 0.977427^5.256 ≈ 0.88692, and the result is 13.0342, which rounds to 13.03. For h =
            // 0, the result is 14.70.
            double p = pa0 * Math.Pow(1.0 - h / 44300.0, 5.256);
            return (decimal)Math.Round(p, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Run this after ElevationIndex changes; otherwise psia conversions and end-pressure items
        /// keep using the previous AtmPressure.
        /// </summary>
        public static void RefreshAtmPressure()
        {
            if (n2703Setting == null)
            {
                return;
            }

            n2703Setting.AtmPressure = CalcAtmPressure(n2703Setting.ElevationIndex);
        }

        /// <summary>
        /// 当前或指定单位索引对应的显示名（由 LstUnit 决定，可配置）。
        /// </summary>
        public static string GetUnitName(int? unit = null)
        {
            // Called first so that LstUnit holds at least three names before it is indexed.
            EnsureLstUnit();

            int u = unit ?? n2703Setting.Unit;
            // An out-of-range unit falls back to index 0; for example, unit 5 returns LstUnit[0].
            if (u < 0 || u >= n2703Setting.LstUnit.Count)
            {
                u = 0;
            }

            return n2703Setting.LstUnit[u];
        }

        /// <summary>
        /// psig 换算到指定单位：0=psig、1=in.Hg、2=psia（加 AtmPressure）。
        /// </summary>
        public static double ConvertFromPsig(double psig, int? unit = null)
        {
            // Units 0, 1 and 2 mean psig, in.Hg and psia, and any other value returns the psig
            // input unchanged. For example, -2 psig gives -4.07204 for unit 1 and 12.70 for unit 2
            // at an AtmPressure of 14.70.
            int u = unit ?? n2703Setting.Unit;
            if (u == 1)
            {
                return psig * PsigToInHg;
            }
            if (u == 2)
            {
                double atm = (double)n2703Setting.AtmPressure;
                return psig + atm;
            }
            return psig;
        }

        /// <summary>
        /// 末压下拉展示用序列：psi 为主单位 psig，psia 为 psig+AtmPressure，与 ConvertFromPsig 一致。
        /// </summary>
        public static string[] GetEndPressDisplayItems(int unit)
        {
            // Units 0 and 1 return the shared static arrays themselves, so a caller that modifies
            // the result changes them for every later use. Unit 1 returns the fixed Arr_InHg
            // values rather than values computed with PsigToInHg.
            if (unit == 1)
            {
                return Arr_InHg;
            }
            if (unit == 2)
            {
                double atm = (double)n2703Setting.AtmPressure;
                // Each psig item has AtmPressure added, and the result is formatted with at most
                // two decimals; for example, -1.5 + 14.70 gives "13.2".
                return Arr_PSI.Select(v => (Convert.ToDouble(v, CultureInfo.InvariantCulture) + atm).ToString("0.##")).ToArray();
            }
            return Arr_PSI;
        }
        #endregion
    }
}
