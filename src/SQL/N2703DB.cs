/*
 * Keeps the sampling device's local SQLite store: it creates and widens tables, writes and reads
 * sampling records, device and host settings, and run headers with their measurement details.
 * Every method reaches the database through the lazily connected SQLite property, so the first
 * call of any method opens the file. Statements are built as text, with single quotes doubled by
 * EscapeSql or inline Replace calls before values go between quotes. Read methods that feed
 * screens also refill the shared binding lists in N2703Helper, so callers see both a return value
 * and refreshed bound views. GetReaderData and ConvertToDateTime turn reader rows into typed
 * objects by matching column names to property names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornenix.Model;
using System.Windows.Forms;
using Lornenix.Helper;

namespace Lornenix.SQL
{
    public class N2703DB
    {
        /// <summary>
        /// The database file sits in a Data folder under the executable's start folder, so every
        /// install reads and writes its own copy.
        /// </summary>
        private static string dbPath = Application.StartupPath + "\\Data\\N2703Db.db";
        private static HelperSQLite _SQLite = new HelperSQLite();
        /// <summary>
        /// Holds the result of the last Connection attempt; while it stays false, each access to
        /// SQLite tries to connect again.
        /// </summary>
        static bool IsConnection = false;
        /// <summary>
        /// Single shared helper for all methods here; reading it connects on first use.
        /// </summary>
        public static HelperSQLite SQLite
        {
            get
            {
                if (!IsConnection)
                    IsConnection = _SQLite.Connection(dbPath);
                return _SQLite;
            }
        }
        #region 创建数据库
        /// <summary>
        /// Idempotent schema setup meant to run at start-up; every step checks or uses IF NOT
        /// EXISTS, so repeated calls leave an existing database unchanged.
        /// </summary>
        public static void CreateTakeSample()
        {
            string createTablesSql = "CREATE TABLE IF NOT EXISTS TakeSample (id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                "sampleNo TEXT,planNo TEXT,potNo TEXT,client TEXT,station TEXT,samplingDate TEXT,longitude TEXT,latitude TEXT,weather TEXT,devCode TEXT,samplingHeight TEXT,samplingType TEXT," +
                "startPressure TEXT,endPressure TEXT,startTime TEXT,endTime TEXT,temp TEXT,hum TEXT,pressure TEXT,windSpeed TEXT,windDirection TEXT,height TEXT,speed TEXT,tempEnd TEXT,humEnd TEXT," +
                "createUser TEXT,remark TEXT,isUpload TEXT);";

            createTablesSql += "CREATE TABLE IF NOT EXISTS sysCfg (id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                 "N2703DeviceIP TEXT,N2703DevicePort TEXT,N2703StartData TEXT,N2703Flow TEXT,N2703Time TEXT,N2703RunIndex TEXT,N2703Elevation TEXT,N2703EndPress TEXT," +
                 "N2703Langs TEXT,N2703LstRun TEXT,N2703RunWay TEXT,N2703Unit TEXT,N2703UnitName TEXT,N2703Interval TEXT,N2703AppType TEXT,N2703IsQC TEXT,N2703IsTimeOverHundred TEXT,N2703IP TEXT,N2703Port TEXT,N2703NeedLeakCheck TEXT,N2703AtmPressure TEXT" +
                 ");";
            createTablesSql += "CREATE TABLE IF NOT EXISTS N2703Data (ID INTEGER PRIMARY KEY, Name TEXT, CreateTime TEXT);";
            createTablesSql += "CREATE TABLE IF NOT EXISTS N2703DataDetail (ID INTEGER PRIMARY KEY, NID INTEGER, Time INTEGER, Flow REAL, Press REAL, Unit INTEGER, backup TEXT);";

            // The LIKE test matches the text of the table's CREATE statement in sqlite_master, so
            // any column whose definition mentions backup counts as present.
            string sql = $"select * from sqlite_master where name='N2703DataDetail' and sql like '%backup%'";
            var dt = SQLite.ExecuteTable(sql);
            if (dt.Rows.Count == 0)
            {
                string _sql = $"ALTER TABLE N2703DataDetail ADD COLUMN  backup TEXT;";
                SQLite.ExecuteSql(_sql);
            }
            // Table creation runs before the sysCfg checks below, so sysCfg exists when they query
            // it; a freshly created sysCfg already lists both columns, so the ALTER steps are then
            // skipped.
            SQLite.ExecuteSql(createTablesSql);
            string leakSql = "select * from sqlite_master where name='sysCfg' and sql like '%N2703NeedLeakCheck%'";
            var leakDt = SQLite.ExecuteTable(leakSql);
            // Older databases whose sysCfg was created without this column gain it here;
            // GetN2703Setting also tolerates its absence or an empty value.
            if (leakDt != null && leakDt.Rows.Count == 0)
            {
                string leakAlterSql = $"ALTER TABLE sysCfg ADD COLUMN N2703NeedLeakCheck TEXT;";
                SQLite.ExecuteSql(leakAlterSql);
            }
            string atmSql = "select * from sqlite_master where name='sysCfg' and sql like '%N2703AtmPressure%'";
            var atmDt = SQLite.ExecuteTable(atmSql);
            if (atmDt != null && atmDt.Rows.Count == 0)
            {
                string atmAlterSql = $"ALTER TABLE sysCfg ADD COLUMN N2703AtmPressure TEXT;";
                SQLite.ExecuteSql(atmAlterSql);
            }

        }

        #endregion
        /// <summary>
        /// 添加N2703数据
        /// </summary>
        /// <param name="n2703Data"></param>
        /// <returns></returns>
        public static bool AddN2703Data(N2703Data n2703Data)
        {
            // Returns false without touching the database when the argument is null.
            bool res = false;
            if (n2703Data != null)
            {
                // The new ID is one past the current maximum, or 1 on an empty table; for existing
                // IDs 1, 2 and 5 the next row gets 6. Values are positional, so the table's
                // columns must be ID, Name and the creation time in that order.
                string sql = "insert into N2703Data values ((select case when max(ID) is null then 1 else max(ID)+1 end from N2703Data),'"
                     + EscapeSql(n2703Data.Name) + "','" + n2703Data.CreateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' )";

                var flag = SQLite.ExecuteSql(sql);
                if (flag > 0)
                    res = true;

            }
            return res;
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public static bool UpdateSampleData(List<string> lst)
        {
            // lst must not be null; an empty list returns false without touching the database.
            bool res = false;
            if (lst.Count > 0)
            {
                //转换避免SQL注入
                List<string> newLst = new List<string>();
                foreach (var item in lst)
                {
                    var _item = item;
                    if (item.Contains("'"))
                        _item = item.Replace("'", "''");
                    // Each potNo gets its own statement, and all of them run in one transaction
                    // through ExecuteSqlTran; the result is true when it reports more than zero.
                    newLst.Add("update  TakeSample set isUpload = '1' where  potNo = '" + _item + "';");
                }

                if (SQLite.ExecuteSqlTran(newLst) > 0)
                    res = true;
            }
            return res;
        }
        /// <summary>
        /// 获取所有采样数据
        /// </summary>
        /// <returns></returns>
        public static List<N2703Sample> GetAllSampleData()
        {
            // Only records not yet uploaded are returned, oldest id first.
            string filter = " isUpload = '0' ";
            string sql = "select * from TakeSample where " + filter + " order by id";
            return SQLite.ExecuteReader<N2703Sample>(sql);
        }
        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        /// <param name="potNo"></param>
        /// <returns></returns>
        public static bool IsExistSampleData(string potNo)
        {
            // Checks for a pending record only: a potNo whose rows are all marked uploaded reports
            // false.
            if (potNo.Contains("'"))
                potNo = potNo.Replace("'", "''");
            string sql = "select count(*) from TakeSample where potNo = '" + potNo + "' and isUpload = '0' ;";
            var dt = SQLite.ExecuteTable(sql);
            // count(*) always yields one row, so the test reduces to whether that count is above
            // zero.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0)
                return true;
            return false;

        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        public static bool UpdateN2703TakeSampleData(N2703Sample sample)
        {
            // Builds one SET clause from every public property of the sample except id, so each
            // property name must match a TakeSample column; null values are written as empty
            // strings because EscapeSql returns null and string.Format renders it as nothing.
            if (sample == null)
                return false;
            var properties = sample.GetType().GetProperties();
            string sql = "update TakeSample set ";

            foreach (var p in properties)
            {
                if (!p.Name.Equals("id"))
                {
                    sql += string.Format("{0} = '{1}', ", p.Name, EscapeSql(p.GetValue(sample)));
                }
            }
            // Removes the trailing ", " left by the loop: TrimEnd drops the space and Substring
            // drops the comma, turning "a = 'x', b = 'y', " into "a = 'x', b = 'y'".
            sql = sql.TrimEnd();
            sql = sql.Substring(0, sql.Length - 1);
            // Matches on potNo, not id, so every row with that potNo is overwritten, uploaded or
            // not.
            sql += " where potNo = '" + EscapeSql(sample.potNo) + "' ;";
            if (SQLite.ExecuteSql(sql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Marks each listed potNo as uploaded and renames it with a "-1" suffix, so "A12" becomes
        /// "A12-1"; afterwards IsExistSampleData no longer matches the old potNo, and a new record
        /// can reuse it.
        /// </summary>
        public static void UpdateUploadData(List<string> lst)
        {
            var sql = string.Empty;
            foreach (var item in lst)
            {
                var _item = item;
                if (item.Contains("'"))
                    _item = item.Replace("'", "''");
                string _sql = @"update TakeSample set isUpload = '1' " + " , potNo = '" + _item + "-1' " +
                              " where potNo = '" + _item + "' ; ";
                // All statements are concatenated and sent in one ExecuteSql call rather than
                // through the transactional list used by UpdateSampleData.
                sql += _sql;
            }
            SQLite.ExecuteSql(sql);
        }
        /// <summary>
        /// 添加N2703Data
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        public static bool AddN2703TakeSampleData(N2703Sample sample)
        {
            bool res = false;
            if (sample != null)
            {
                // Positional insert of 29 values: the computed id, the 27 formatted fields in the
                // exact column order of the TakeSample definition, and isUpload fixed to '0' so
                // the new record counts as pending.
                string sql = string.Format("insert into TakeSample values ((select case when max(ID) is null then 1 else max(ID)+1 end from TakeSample),'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}','{25}','{26}','0' )"
                    , EscapeSql(sample.sampleNo), EscapeSql(sample.planNo), EscapeSql(sample.potNo), EscapeSql(sample.client), EscapeSql(sample.station), EscapeSql(sample.samplingDate), EscapeSql(sample.longitude), EscapeSql(sample.latitude), EscapeSql(sample.weather), EscapeSql(sample.devCode)
                    , EscapeSql(sample.samplingHeight), EscapeSql(sample.samplingType), EscapeSql(sample.startPressure), EscapeSql(sample.endPressure), EscapeSql(sample.startTime), EscapeSql(sample.endTime), EscapeSql(sample.temp), EscapeSql(sample.hum), EscapeSql(sample.pressure), EscapeSql(sample.windSpeed)
                    , EscapeSql(sample.windDirection), EscapeSql(sample.height), EscapeSql(sample.speed), EscapeSql(sample.tempEnd), EscapeSql(sample.humEnd), EscapeSql(sample.createUser), EscapeSql(sample.remark));

                var flag = SQLite.ExecuteSql(sql);
                if (flag > 0)
                    res = true;

            }
            return res;
        }

        /// <summary>
        /// 删除N2703Data
        /// </summary>
        /// <param name="n2703DataID"></param>
        /// <returns></returns>
        public static bool DeleteN2703Data(int n2703DataID)
        {
            // IDs of zero or below return false without touching the database.
            bool res = false;
            if (n2703DataID > 0)
            {
                List<string> lst = new List<string>();
                // The header row and all its detail rows linked by NID are removed in one
                // transaction, so a failure leaves neither half deleted.
                lst.Add(string.Format("Delete from N2703Data where ID = '{0}'; ", n2703DataID));
                lst.Add(string.Format("Delete from N2703DataDetail where NID = '{0}'; ", n2703DataID));
                var flag = SQLite.ExecuteSqlTran(lst);
                if (flag > 0)
                    res = true;

            }
            return res;
        }
        /// <summary>
        /// 获取配置参数
        /// </summary>
        /// <returns></returns>
        public static N2703Setting GetN2703Setting()
        {
            // Always returns a filled object: a missing table row or any conversion error yields
            // the defaults from setDefaultSetting instead.
            var n2703Setting = new N2703Setting();

            try
            {
                string sql = "select * from sysCfg;";

                var dt = SQLite.ExecuteTable(sql);
                // Only the first row of sysCfg is read, and it is used only when its first column,
                // the id, is above zero.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0)
                {
                    n2703Setting.DeviceIP = dt.Rows[0]["N2703DeviceIP"].ToString();
                    n2703Setting.DevicePort = Convert.ToInt32(dt.Rows[0]["N2703DevicePort"]);
                    n2703Setting.StartData = Convert.ToDateTime(dt.Rows[0]["N2703StartData"]);
                    n2703Setting.Flow = Convert.ToDecimal(dt.Rows[0]["N2703Flow"]);
                    n2703Setting.Time = Convert.ToDecimal(dt.Rows[0]["N2703Time"]);
                    n2703Setting.RunIndex = Convert.ToInt32(dt.Rows[0]["N2703RunIndex"]);
                    n2703Setting.ElevationIndex = Convert.ToInt32(dt.Rows[0]["N2703Elevation"]);
                    n2703Setting.EndPressIndex = Convert.ToInt32(dt.Rows[0]["N2703EndPress"]);
                    n2703Setting.Langs = Convert.ToInt32(dt.Rows[0]["N2703Langs"]);
                    // The run list is stored as one text joined by '*', the same separator
                    // AddorUpdateN2703Cfg uses when saving.
                    n2703Setting.LstRun = dt.Rows[0]["N2703LstRun"].ToString().Split(new char[] { '*' }).ToList();
                    n2703Setting.RunWay = Convert.ToInt32(dt.Rows[0]["N2703RunWay"]);
                    n2703Setting.Unit = Convert.ToInt32(dt.Rows[0]["N2703Unit"]);
                    // The unit list is rebuilt from the three fixed names on every load rather
                    // than read from the stored unit name.
                    n2703Setting.LstUnit.Clear();
                    n2703Setting.LstUnit.Add("psig");
                    n2703Setting.LstUnit.Add("in.Hg");
                    n2703Setting.LstUnit.Add("psia");
                    N2703Helper.EnsureLstUnit(n2703Setting);
                    n2703Setting.Interval = Convert.ToInt32(dt.Rows[0]["N2703Interval"]);
                    n2703Setting.AppType = dt.Rows[0]["N2703AppType"].ToString();
                    n2703Setting.IsQC = Convert.ToInt32(dt.Rows[0]["N2703IsQC"]);
                    n2703Setting.IsOverHundred = Convert.ToInt32(dt.Rows[0]["N2703IsTimeOverHundred"]);
                    n2703Setting.HostIP = dt.Rows[0]["N2703IP"].ToString();
                    n2703Setting.HostPort = Convert.ToInt32(dt.Rows[0]["N2703Port"]);
                    // The leak-check flag falls back to 0 when the column is absent, null or
                    // empty, which covers databases saved before it existed.
                    if (dt.Columns.Contains("N2703NeedLeakCheck") && dt.Rows[0]["N2703NeedLeakCheck"] != DBNull.Value
                        && !string.IsNullOrEmpty(dt.Rows[0]["N2703NeedLeakCheck"].ToString()))
                    {
                        n2703Setting.NeedLeakCheck = Convert.ToInt32(dt.Rows[0]["N2703NeedLeakCheck"]);
                    }
                    else
                    {
                        n2703Setting.NeedLeakCheck = 0;
                    }
                    // A stored atmospheric pressure that parses as a decimal wins; otherwise the
                    // value is computed from the elevation index read just above.
                    if (dt.Columns.Contains("N2703AtmPressure") && dt.Rows[0]["N2703AtmPressure"] != DBNull.Value
                        && !string.IsNullOrEmpty(dt.Rows[0]["N2703AtmPressure"].ToString()) && decimal.TryParse(dt.Rows[0]["N2703AtmPressure"].ToString(), out decimal atmValue))
                    {
                        n2703Setting.AtmPressure = atmValue;
                    }
                    else
                    {
                        n2703Setting.AtmPressure = N2703Helper.CalcAtmPressure(n2703Setting.ElevationIndex);
                    }
                }
                else
                {
                    setDefaultSetting(n2703Setting);
                }
            }
            catch (Exception e)
            {
                // Defaults overwrite every field, including those already read before the failing
                // conversion.
                AppLog.Error(e);
                setDefaultSetting(n2703Setting);
            }


            return n2703Setting;
        }

        /// <summary>
        /// Assigns every field of the settings, which the catch in GetN2703Setting relies on to
        /// leave no stale partial values; nothing is written to the database here.
        /// </summary>
        private static void setDefaultSetting(N2703Setting n2703Setting)
        {
            n2703Setting.DeviceIP = "10.10.100.254";
            n2703Setting.DevicePort = 8899;
            n2703Setting.StartData = DateTime.Now;
            n2703Setting.Flow = 50;
            n2703Setting.Time = 2;
            n2703Setting.RunIndex = 0;
            n2703Setting.ElevationIndex = 0;
            n2703Setting.EndPressIndex = 3;
            n2703Setting.Langs = 1;
            // Same '*'-joined format as the stored N2703LstRun value, split into the selectable
            // run entries.
            n2703Setting.LstRun = @"1Hour-3L*3Hours-3L*8Hours-3L*16Hours-3L*24Hours-3L*3Hours-6L*8Hours-6L*16Hours-6L*24Hours-6L*36Hours-3L".Split('*').ToList();
            n2703Setting.RunWay = 1;
            n2703Setting.Unit = 0;
            n2703Setting.LstUnit = @"psig,in.Hg,psia".Split(',').ToList();
            n2703Setting.AtmPressure = 14.70m;
            n2703Setting.Interval = 5;
            n2703Setting.AppType = "Brilerel";
            n2703Setting.IsQC = 0;
            n2703Setting.IsOverHundred = 0;
            n2703Setting.HostIP = "192.168.18.201";
            n2703Setting.HostPort = 5000;
            n2703Setting.NeedLeakCheck = 0;
        }
        /// <summary>
        /// 更新配置参数
        /// </summary>
        /// <param name="n2703Setting"></param>
        /// <returns></returns>
        public static bool AddorUpdateN2703Cfg(N2703Setting n2703Setting)
        {
            // The unit index is clamped into the list before it is used to pick the unit name, so
            // an index of 5 with three units becomes 0 rather than failing on the lookup.
            N2703Helper.EnsureLstUnit(n2703Setting);
            if (n2703Setting.Unit < 0 || n2703Setting.Unit >= n2703Setting.LstUnit.Count)
            {
                n2703Setting.Unit = 0;
            }
            // A single-row table is assumed: any existing row means update, otherwise insert.
            string sql = "select count(*) from sysCfg;";
            var dt = SQLite.ExecuteTable(sql);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0)
            {
                //update
                string _sql = string.Format(@"update sysCfg  set N2703DeviceIP = '{0}',N2703DevicePort='{1}',N2703StartData='{2}',N2703Flow='{3}',N2703Time='{4}',N2703RunIndex='{5}',N2703Elevation='{6}',N2703EndPress='{7}',N2703Langs='{8}',N2703LstRun='{9}',N2703RunWay='{10}',N2703Unit='{11}',N2703UnitName='{12}',N2703Interval='{13}',N2703AppType='{14}',N2703IsQC='{15}',N2703IsTimeOverHundred='{16}',N2703IP='{17}',N2703Port='{18}',N2703NeedLeakCheck='{19}',N2703AtmPressure='{20}';"
                    , EscapeSql(n2703Setting.DeviceIP), n2703Setting.DevicePort, n2703Setting.StartData.ToString("yyyy-MM-dd HH:mm:ss"), n2703Setting.Flow, n2703Setting.Time, n2703Setting.RunIndex, n2703Setting.ElevationIndex, n2703Setting.EndPressIndex
                    , n2703Setting.Langs, EscapeSql(string.Join("*", n2703Setting.LstRun)), n2703Setting.RunWay, n2703Setting.Unit, EscapeSql(n2703Setting.LstUnit[n2703Setting.Unit]), n2703Setting.Interval, EscapeSql(n2703Setting.AppType), n2703Setting.IsQC, n2703Setting.IsOverHundred, EscapeSql(n2703Setting.HostIP), n2703Setting.HostPort, n2703Setting.NeedLeakCheck, n2703Setting.AtmPressure);
                if (SQLite.ExecuteSql(_sql) > 0)
                    return true;
            }
            else
            {
                // Insert path for an empty table, using the same max(ID)+1 rule as the other
                // inserts, which gives id 1 here.
                string _sql = string.Format(@"insert into sysCfg (id,N2703DeviceIP,N2703DevicePort,N2703StartData,N2703Flow,N2703Time,N2703RunIndex,N2703Elevation,N2703EndPress,N2703Langs,N2703LstRun,N2703RunWay,N2703Unit,N2703UnitName,N2703Interval,N2703AppType,N2703IsQC,N2703IsTimeOverHundred,N2703IP,N2703Port,N2703NeedLeakCheck,N2703AtmPressure) values ((select case when max(ID) is null then 1 else max(ID)+1 end from sysCfg),'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}');"
                    , EscapeSql(n2703Setting.DeviceIP), n2703Setting.DevicePort, n2703Setting.StartData.ToString("yyyy-MM-dd HH:mm:ss"), n2703Setting.Flow, n2703Setting.Time, n2703Setting.RunIndex, n2703Setting.ElevationIndex, n2703Setting.EndPressIndex
                    , n2703Setting.Langs, EscapeSql(string.Join("*", n2703Setting.LstRun)), n2703Setting.RunWay, n2703Setting.Unit, EscapeSql(n2703Setting.LstUnit[n2703Setting.Unit]), n2703Setting.Interval, EscapeSql(n2703Setting.AppType), n2703Setting.IsQC, n2703Setting.IsOverHundred, EscapeSql(n2703Setting.HostIP), n2703Setting.HostPort, n2703Setting.NeedLeakCheck, n2703Setting.AtmPressure);
                if (SQLite.ExecuteSql(_sql) > 0)
                    return true;
            }



            return false;
        }

        /// <summary>
        /// N2703数据明细
        /// </summary>
        /// <param name="n2703DataDetail"></param>
        /// <returns></returns>
        public static bool AddN2703DataDetail(N2703DataDetail n2703DataDetail)
        {
            // Returns false for a null detail without touching the database.
            bool res = false;
            if (n2703DataDetail != null)
            {
                // The computed id and five values go to their named columns; backup stays empty.
                string sql = string.Format("insert into N2703DataDetail (ID,NID,Time,Flow,Press,Unit) values ((select case when max(ID) is null then 1 else max(ID)+1 end from N2703DataDetail),'{0}','{1}','{2}','{3}','{4}' )"
                     , n2703DataDetail.NID, n2703DataDetail.Time, n2703DataDetail.Flow, n2703DataDetail.Press, n2703DataDetail.Unit);
                var flag = SQLite.ExecuteSql(sql);
                if (flag > 0)
                    res = true;

            }
            return res;
        }
        public static bool AddN2703DataDetailLst(List<N2703DataDetail> n2703DataDetailLst)
        {
            bool res = false;
            // The list must not be null; an empty list returns false.
            if (n2703DataDetailLst.Count > 0)
            {
                var sqlCmdList = new List<string>();
                foreach (var n2703DataDetail in n2703DataDetailLst)
                {
                    // Each statement computes its own id from max(ID)+1 when it runs, and within
                    // the transaction it sees the rows inserted before it, so a batch of three
                    // after a maximum of 10 gets IDs 11, 12 and 13. This form also writes the
                    // backup column.
                    string sql = string.Format("insert into N2703DataDetail values ((select case when max(ID) is null then 1 else max(ID)+1 end from N2703DataDetail),'{0}','{1}','{2}','{3}','{4}','{5}' );"
                      , n2703DataDetail.NID, n2703DataDetail.Time, n2703DataDetail.Flow, n2703DataDetail.Press, n2703DataDetail.Unit,n2703DataDetail.backup);
                    sqlCmdList.Add(sql);
                }
                // The whole batch commits or fails together through ExecuteSqlTran.
                var flag = SQLite.ExecuteSqlTran(sqlCmdList);
                if (flag > 0)
                    res = true;

            }
            return res;
        }
        /// <summary>
        /// 获取所N2703数据列表
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public static List<N2703Data> GetAllN2703Data(string Name = "")
        {
            // An empty or null Name keeps the 1=1 condition and returns every run, newest ID
            // first; otherwise it matches any Name containing the text.
            string condition = "1=1";
            if (!string.IsNullOrEmpty(Name))
            {
                condition = "Name like '%" + EscapeSql(Name) + "%' ";
            }
            string sql = "select * from N2703Data where " + condition + " order by ID desc";
            var lst = SQLite.ExecuteReader<N2703Data>(sql);
            // The shared binding list is emptied and refilled with the same rows that are
            // returned, and ResetBindings is called once after the refill.
            Lornenix.Helper.N2703Helper.n2703Datas.Clear();
            lst.ForEach(t =>
            {
                Lornenix.Helper.N2703Helper.n2703Datas.Add(t);
            });
            Lornenix.Helper.N2703Helper.n2703Datas.ResetBindings();
            return lst;
        }
        /// <summary>
        /// 获取所N2703数据明细列表
        /// </summary>
        /// <param name="NID"></param>
        /// <returns></returns>
        public static List<N2703DataDetail> GetAllN2703DataDetail(int? NID)
        {

            List<N2703DataDetail> res = new List<N2703DataDetail>();
            // NID -1 returns an empty list without a query; null or any value up to zero returns
            // the details of all runs; a positive NID filters to that run.
            if (NID != -1)
            {
                string condition = "1=1";
                if (NID != null && NID > 0)
                {
                    condition = string.Format("NID = '{0}'", NID);
                }
                string sql = "select * from N2703DataDetail where " + condition + " order by ID";
                return SQLite.ExecuteReader<N2703DataDetail>(sql);
            }
            return res;

        }
        /// <summary>
        /// Fills the shared detail binding list with one slice of a run's details and returns the
        /// total row count used for paging.
        /// </summary>
        public static int GetAllN2703DataDetailNew(int? NID, int offset, int num)
        {
            int count = 0;

            // Cleared first, so NID -1 leaves the bound list empty and returns 0.
            Lornenix.Helper.N2703Helper.n2703DataDetails.Clear();
            List<N2703DataDetail> res = new List<N2703DataDetail>();
            if (NID != -1)
            {
                string condition = "1=1";
                if (NID != null && NID > 0)
                {
                    condition = string.Format("NID = '{0}'", NID);
                }
                string sql = "select * from N2703DataDetail where " + condition + " order by ID";
                // All matching rows are read and then sliced in memory.
                res = SQLite.ExecuteReader<N2703DataDetail>(sql);

                if (res.Count > 0)
                {
                    // A backup value on the last row marks it as extra, so it is left out of the
                    // count; 50 rows whose last has backup set report 49.
                    if (!string.IsNullOrEmpty(res[res.Count - 1].backup))
                    {
                        count = res.Count - 1;
                    }
                    else
                    {
                        count = res.Count;
                    }
                }
            }
            // offset 20 with num 10 returns rows 21 to 30.
            res = res.Skip(offset).Take(num).ToList();
            res.ForEach(t =>
            {
                // Rows carrying a backup value inside the slice are skipped, so the bound list can
                // hold fewer than num rows.
                if (string.IsNullOrEmpty(t.backup))
                {
                    Lornenix.Helper.N2703Helper.n2703DataDetails.Add(t);
                }
            });
            Lornenix.Helper.N2703Helper.n2703DataDetails.ResetBindings();
            return count;
        }
        /// <summary>
        /// reader转换成数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<T> GetReaderData<T>(System.Data.SQLite.SQLiteDataReader reader)
        {
            // Maps each row to a new T by matching public property names to column names;
            // GetValues gives every column as a string, so values are converted from text.
            Type type = typeof(T);
            List<T> res = new List<T>();
            try
            {
                if (reader != null)
                {
                    var properties = typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);//获取指定名称的属性
                    int propertyCount = properties.Length;
                    while (reader.Read())//循环读取查询到的数据
                    {
                        try
                        {
                            object model = Activator.CreateInstance(type);//通过反射创建实体类对象
                            var rowValues = reader.GetValues();
                            for (int i = 0; i < propertyCount; i++)
                            {
                                bool isSet = false;
                                switch (properties[i].PropertyType.Name)
                                {
                                    case "Boolean":
                                        {
                                            var value = rowValues[properties[i].Name];
                                            // Empty, "0" and "False" give false, "1" and "True"
                                            // give true; any other text leaves the property at its
                                            // default while isSet still becomes true.
                                            if (string.IsNullOrEmpty(value) || value == "0" || value == "False")
                                            {
                                                properties[i].SetValue(model, false);
                                            }
                                            else if (value == "1" || value == "True")
                                            {
                                                properties[i].SetValue(model, true);
                                            }
                                            isSet = true;
                                        }
                                        break;
                                    case "Int64":
                                    case "Int32":
                                        {
                                            // Int64 and Int32 properties both go through
                                            // Convert.ToInt32; a missing column gives 0.
                                            properties[i].SetValue(model, (Convert.ToInt32(rowValues[properties[i].Name])));
                                            isSet = true;
                                        }
                                        break;
                                    case "DateTime":
                                        {
                                            if (rowValues[properties[i].Name] != null)
                                            {
                                                // Empty or unparsable text becomes the current time
                                                // through ConvertToDateTime.
                                                properties[i].SetValue(model, ConvertToDateTime(rowValues[properties[i].Name]));
                                            }
                                            else
                                            {
                                                properties[i].SetValue(model, new DateTime());
                                            }
                                            isSet = true;
                                        }
                                        break;
                                    case "Single":
                                        {
                                            properties[i].SetValue(model, Convert.ToSingle(rowValues[properties[i].Name]));
                                            isSet = true;
                                        }
                                        break;
                                    case "Double":
                                        {
                                            properties[i].SetValue(model, Convert.ToDouble(rowValues[properties[i].Name]));
                                            isSet = true;
                                        }
                                        break;
                                    case "String":
                                        {
                                            properties[i].SetValue(model, rowValues[properties[i].Name]);
                                            isSet = true;
                                        }
                                        break;
                                    // Byte[] breaks out with isSet still false, so it is the one
                                    // type read from the raw reader value below.
                                    case "Byte[]":
                                        break;
                                    default:
                                        // Any other property type is skipped entirely and keeps
                                        // its default.
                                        continue;
                                }
                                if (!isSet)
                                {
                                    properties[i].SetValue(model, reader[properties[i].Name]);
                                    isSet = true;
                                }
                            }
                            res.Add((T)model);
                        }
                        catch (Exception e)//捕获可能发生的异常并进行处理
                        {
                            // A failing row is logged and not added; the rows after it are still
                            // read.
                            AppLog.Error(e);
                        }
                    }
                    return res;//返回泛型类对象
                }
            }
            catch (Exception e)
            {
                AppLog.Error(e);
            }
            reader.Close();
            return res;
        }
        /// <summary>
        /// Null, empty or unparsable input yields the current time, not a fixed value, so such rows
        /// carry the moment they were read.
        /// </summary>
        public static DateTime ConvertToDateTime(object obj)
        {
            try
            {
                if (obj != null && obj.ToString() != "")
                    return Convert.ToDateTime(obj);
                return DateTime.Now;
            }
            catch (Exception e)
            {
                AppLog.Error(e);
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in the built SQL; null
        /// stays null, which string.Format writes as an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }
    }
}
