/*
 * Reads and writes string values in an INI file through the Win32 private-profile API. FileName
 * points to Settings\Setting.ini under the application's base directory, and every call uses
 * whatever FileName holds at that moment.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lornenix.Helper
{
    public class IniHelper
    {
        private const string config = @"\Settings\Setting.ini";
        /// <summary>
        /// Static and settable, so reassigning it redirects all later reads and writes.
        /// </summary>
        public static string FileName { get; set; } = AppDomain.CurrentDomain.BaseDirectory + config;

        #region DllImport
        /// <summary>
        /// 读取整数值
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileInt(
            string lpAppName, // section name
            string lpKeyName, // key name
            int nDefault, // return value if key name not found
            string lpFileName // initialization file name
            );

        /// <summary>
        /// 读指定的section，Key的值
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(
            string lpAppName, // points to section name
            string lpKeyName, // points to key name
            string lpDefault, // points to default string
            StringBuilder lpReturnedString, // points to destination buffer
            int nSize, // size of destination buffer
            string lpFileName // points to initialization filename
            );

        /// <summary>
        /// 写入或者删除指定的section或者Key的数值
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int WritePrivateProfileString(
            string lpAppName, // pointer to section name
            string lpKeyName, // pointer to key name
            string lpString, // pointer to string to add
            string lpFileName // pointer to initialization filename
            );
        #endregion

        #region 基础方法
        /// <summary>
        /// 读取字符串值 
        /// </summary>
        public static string ReadString(string section, string name, string def)
        {
            // Values are read into a 2048-character buffer; longer values come back cut to fit,
            // and a missing key or file yields def.
            StringBuilder str = new StringBuilder(2048);
            GetPrivateProfileString(section, name, def, str, 2048, FileName);
            return str.ToString();
        }

        /// <summary>
        /// 写入字符串值
        /// </summary>
        public static bool WriteString(string section, string name, string strVal)
        {
            // The API returns non-zero on success and zero on failure, for example when the folder
            // does not exist. A null strVal deletes the key, and a null name deletes the whole
            // section.
            if (WritePrivateProfileString(section, name, strVal, FileName) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
