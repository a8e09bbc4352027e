/*
 * Runs N2703DB's SQL text against one SQLite file. Connection opens the file (creating its folder
 * and the file when missing) and keeps the connection for later calls. A failing statement is
 * logged and reported through the return value (an empty table, -1, or an empty list) instead of
 * being thrown, because CreateTakeSample runs statements that may fail on purpose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Lornenix.SQL
{
    public class HelperSQLite
    {
        private SQLiteConnection connection;

        public bool Connection(string path)
        {
            try
            {
                // The callers build paths with backslashes; SQLite opens the file itself, so the
                // path is given to it in the form of the machine it runs on.
                path = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                connection = new SQLiteConnection("Data Source=" + path);
                connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                AppLog.Error(ex);
                return false;
            }
        }

        public DataTable ExecuteTable(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, connection))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
            }
            catch (Exception ex)
            {
                AppLog.Error(ex.Message + "[" + sql + "]");
            }
            return dt;
        }

        public int ExecuteSql(string sql)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, connection))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AppLog.Error(ex.Message + "[" + sql + "]");
                return -1;
            }
        }

        /// <summary>
        /// Runs every statement in one transaction and returns the rows they changed; any failure
        /// rolls all of them back and gives -1.
        /// </summary>
        public int ExecuteSqlTran(List<string> sqls)
        {
            using (SQLiteTransaction tran = connection.BeginTransaction())
            {
                try
                {
                    int count = 0;
                    foreach (string sql in sqls)
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(sql, connection, tran))
                        {
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                    return count;
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    AppLog.Error(ex);
                    return -1;
                }
            }
        }

        public List<T> ExecuteReader<T>(string sql)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, connection))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    return N2703DB.GetReaderData<T>(reader);
                }
            }
            catch (Exception ex)
            {
                AppLog.Error(ex.Message + "[" + sql + "]");
                return new List<T>();
            }
        }
    }
}
