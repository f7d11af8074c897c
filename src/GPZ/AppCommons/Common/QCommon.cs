using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using GPZ.TService.AppCode.DAO;

namespace GPZ.AppCommons.Common
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class QCommon
    {
        #region 配置
        /// <summary>
        /// 读取 App.config 的 appSettings（每次读文件，保存后即生效），没有该键时返回空串
        /// </summary>
        public static string GetConfig(string key)
        {
            KeyValueConfigurationElement item = OpenConfig().AppSettings.Settings[key];
            return item == null ? string.Empty : item.Value;
        }

        /// <summary>
        /// 保存 appSettings 的一个键
        /// </summary>
        public static void SetConfig(string key, string value)
        {
            Configuration config = OpenConfig();
            // Removing first means the key ends with exactly the new value, whether or not it
            // existed before.
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
        }

        static Configuration OpenConfig()
        {
            // Mapping the path from the AppDomain opens the same .config file the program started
            // with, instead of the cached ConfigurationManager.AppSettings.
            return ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// 版权信息（程序集的版权）
        /// </summary>
        public static string GetCopyright()
        {
            AssemblyCopyrightAttribute attr = (AssemblyCopyrightAttribute)typeof(QCommon).Assembly.GetCustomAttribute(typeof(AssemblyCopyrightAttribute));
            return attr == null ? string.Empty : attr.Copyright;
        }

        /// <summary>
        /// 本机IP地址（第一个IPv4地址）
        /// </summary>
        public static string GetLocalIP()
        {
            // Addresses are taken in the resolver's order and IPv6 entries are skipped. If none is
            // IPv4, the loopback address is returned.
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "127.0.0.1";
        }
        #endregion

        #region 打开
        /// <summary>
        /// 用浏览器打开网址；打不开（如没有浏览器）时与 openFile 一样提示原因和网址
        /// </summary>
        public static void openUrl(string url)
        {
            openFile(url);
        }

        /// <summary>
        /// 打不开（如文件不存在）时提示原因，程序继续运行
        /// </summary>
        public static void openFile(string path)
        {
            try
            {
                // A path or URL is handed to the shell, which starts the program registered for
                // it.
                Process.Start(path);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + path, FunctionParam.SoftName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 日期
        /// <summary>
        /// 当前日期 yyyy-MM-dd
        /// </summary>
        public static string GetNowDate()
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 今天是星期几（一 至 日）
        /// </summary>
        public static string GetWeeks()
        {
            // DayOfWeek counts Sunday as 0, so the string starts with Sunday's character.
            // Wednesday, value 3, picks 三.
            return "日一二三四五六".Substring((int)DateTime.Now.DayOfWeek, 1);
        }

        /// <summary>
        /// 今天是本年第几周
        /// </summary>
        public static int GetWeekOfNow()
        {
            // With FirstDay and Monday, week 1 is the week holding 1 January and later weeks start
            // on Mondays. If 1 January is a Sunday, 2 January is already week 2.
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        }
        #endregion

        #region 数字
        public static bool IsNumeric(string str)
        {
            // Only plain digits with an optional fraction pass: "12.5" matches, but "-1", "1,000",
            // ".5" and "5." do not.
            return str != null && Regex.IsMatch(str, @"^[0-9]+(\.[0-9]+)?$");
        }

        /// <summary>
        /// 金额格式化（千分位两位小数），不是数字时返回空串
        /// </summary>
        public static string CheckMoney(string money)
        {
            decimal d;
            // Invariant parsing with NumberStyles.Number accepts a sign and comma grouping, so
            // "1234.5" becomes "1,234.50" on any locale. Null or text gives an empty string.
            if (decimal.TryParse(money, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                return d.ToString("N2", CultureInfo.InvariantCulture);
            }
            return string.Empty;
        }
        #endregion

        #region 同步
        /// <summary>
        /// 保存本机同步信息（UsbSync.xml）
        /// </summary>
        public static void SaveUSBXml()
        {
            // The whole file is rewritten on each call with ExecuteData's current dbserver, dbname
            // and SyncRootPath.
            new XElement("usbsync",
                new XElement("dbserver", ExecuteData.dbserver),
                new XElement("dbname", ExecuteData.dbname),
                new XElement("syncroot", ExecuteData.SyncRootPath)).Save(Path.Combine(FunctionParam.AppPath, "UsbSync.xml"));
        }
        #endregion
    }
}
