/*
 * Writes a list of objects to a UTF-8 CSV file by reflection. The header line is fixed apart from
 * the pressure unit, which comes from the first item's Unit. Each data row joins every public
 * property except ID, NID and Unit. A backup value can replace a row or supply lines written above
 * the header. Failures are logged and returned as false with the exception message, never thrown.
 */
using Lornenix.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Lornenix.Helper
{
    /// <summary>
    /// CSV辅助类
    /// </summary>
    public class CSVHelper
    {
        /// <summary>
        /// CSV报表导出
        /// </summary>
        /// <param name="lst">数据源</param>
        /// <param name="filePath">文件路径</param>
        /// <returns>结果</returns>

        public static KeyValuePair<bool, string> SaveCSV<T>(List<T> lst, string filePath)
        {
            try
            {
                FileInfo fi = new FileInfo(filePath);
                // Creates a missing folder first so that opening the file does not fail.
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
                // FileMode.Create overwrites any existing file at this path. Both are released when
                // the try block is left, also when a step below fails.
                using FileStream fs = new FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                using StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                List<string> lstHeadText = new List<string>();
                List<string> lstText = new List<string>();
                #region 表头
                string[] strHideFields = new string[] { nameof(N2703DataDetail.ID), nameof(N2703DataDetail.NID), nameof(N2703DataDetail.Unit) };
                string headerText = "Time(min),Flow(mL/min),Press";
                PropertyInfo[] properties = typeof(T).GetProperties();

                foreach (PropertyInfo item in properties)
                {
                    if (item.Name.Equals(nameof(N2703DataDetail.Unit)))
                    {
                        // This reads lst[0], so an empty list throws here when T has a Unit
                        // property; the catch turns that into a false result.
                        string unit = item.GetValue(lst[0], null)?.ToString();
                        // Example: Unit 0 gives the header "Time(min),Flow(mL/min),Press(psig)".
                        if (unit != null && unit.Equals("0"))
                        {
                            headerText += "(psig)";
                        }
                        else if (unit != null && unit.Equals("2"))
                        {
                            headerText += "(psia)";
                        }
                        else
                        {
                            headerText += "(in.Hg)";
                        }
                    }

                }
                #endregion


                string line = "";
                string backup = string.Empty;
                foreach (T t in lst)
                {
                    foreach (PropertyInfo item in properties)
                    {
                        if (!strHideFields.Contains(item.Name))
                        {
                            string itemValue = item.GetValue(t, null)?.ToString();
                            // Every value, null shown as empty, is followed by a comma, so each
                            // row ends with one. A row with Time 5, Flow 500, Press 1.2 and no
                            // backup gives 5,500,1.2,, in the order reflection returns the
                            // properties.
                            line += itemValue + ",";
                            // The name is matched with Contains, so any property whose name
                            // includes "backup" is treated this way.
                            if (item.Name.Contains(nameof(N2703DataDetail.backup)) && !string.IsNullOrEmpty(itemValue))
                            {
                                if (itemValue.Count(k => k == '&') == 1)
                                {
                                    // With exactly one '&', the raw value, '&' included, replaces
                                    // everything gathered for this row.
                                    line = itemValue;
                                }
                                else
                                {
                                    // backup is never cleared, so once it is set, the check below
                                    // skips this row and every later one.
                                    backup = itemValue;
                                } 
                            }
                        }

                    }



                    if (string.IsNullOrEmpty(backup))
                    {
                        lstText.Add(line);
                    }
                    line = "";

                }

                if (!string.IsNullOrEmpty(backup))
                {
                    foreach (var item in backup.Split('&'))
                    {
                        lstHeadText.Add(item);
                    }
                    // For a value x&y&z, the lines x, y and z are written, then an empty line,
                    // then the column header.
                    lstHeadText.Add(string.Empty);
                }

                #region 写表头
                foreach (string item in lstHeadText)
                {
                    sw.WriteLine(item);
                }
                #endregion

                sw.WriteLine(headerText);
                foreach (var text in lstText)
                {
                    sw.WriteLine(text);
                }
                sw.Close();
                fs.Close();
                return new KeyValuePair<bool, string>(true, "");
            }
            catch (Exception ex)
            {
                AppLog.Error(ex);
                return new KeyValuePair<bool, string>(false, ex.Message);
            }



        }
    }
}
