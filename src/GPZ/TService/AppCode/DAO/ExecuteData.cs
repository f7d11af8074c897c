/*
 * Keeps MySQL connection settings in public static fields seeded from App.config and runs
 * parameterized SQL against them. GetConnection formats conn_dbtype_mysql2 with the current field
 * values, decoding dbpass through DecryptPassWord. ExecuteDataTable and ExecuteNonQuery each build
 * a new connection per call and dispose it afterwards. Both bind args through Command as @p0, @p1
 * and so on, in array order.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;

namespace GPZ.TService.AppCode.DAO
{
    /// <summary>
    /// 数据库连接参数与执行
    /// </summary>
    public class ExecuteData
    {
        #region 连接参数
        /// <summary>
        /// MySQL 连接串：{0}服务器 {1}用户 {2}密码 {3}数据库 {4}端口
        /// </summary>
        public const string conn_dbtype_mysql2 = "server={0};user id={1};password={2};database={3};port={4};charset=utf8mb4;SslMode=None";

        // 读取数据库设置之前，连接参数取自 App.config；dbpass 保存加密后的密码。
        public static string database = Config("DBDriver", "mysql");
        /// <summary>
        /// These fields are public and writable, and GetConnection reads them on every call, so
        /// assigning them changes where later connections go.
        /// </summary>
        public static string dbserver = Config("DBServer", "127.0.0.1");
        public static string dbport = Config("DBPort", "3306");
        public static string dbuser = Config("DBUser", "root");
        public static string dbpass = Config("DBPass", "");
        public static string dbname = Config("DBName", "crm");

        /// <summary>
        /// 是否执行本机同步
        /// </summary>
        public static bool isExecute = false;
        public static bool isOpenSync = false;
        public static string SyncRootPath = string.Empty;

        static string Config(string key, string defaultValue)
        {
            // AppSettings gives null for a missing key, so the default applies; a key present with
            // an empty value yields the empty string, not the default.
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
        #endregion

        #region 密码
        /// <summary>
        /// 解密保存的数据库密码（Base64 形式的 UTF-8 文本）；不是该形式时原样返回
        /// </summary>
        public static string DecryptPassWord(string value)
        {
            try
            {
                // A null value is treated as empty input and yields the empty string; example:
                // stored "cm9vdA==" decodes to "root".
                return Encoding.UTF8.GetString(Convert.FromBase64String(value ?? string.Empty));
            }
            catch (FormatException)
            {
                // Only FormatException is caught, which Convert raises for text that is not valid
                // Base64, such as bad characters or a length that is not a multiple of four.
                return value;
            }
        }
        #endregion

        #region 执行
        /// <summary>
        /// 按当前参数建立连接（未打开）
        /// </summary>
        public static MySqlConnection GetConnection()
        {
            // The format arguments follow the placeholder order of conn_dbtype_mysql2: server,
            // user, password, database, port.
            return new MySqlConnection(string.Format(conn_dbtype_mysql2, dbserver, dbuser, DecryptPassWord(dbpass), dbname, dbport));
        }

        /// <summary>
        /// 查询，参数依次为 @p0、@p1 ...
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, object[] args)
        {
            // No Open call is needed here because Fill opens a closed connection itself and closes
            // it again afterwards.
            using (MySqlConnection conn = GetConnection())
            using (MySqlDataAdapter da = new MySqlDataAdapter(Command(sql, conn, args)))
            {
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 执行，返回影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string sql, object[] args)
        {
            using (MySqlConnection conn = GetConnection())
            {
                // Unlike the adapter path, a command run directly needs an open connection.
                conn.Open();
                return Command(sql, conn, args).ExecuteNonQuery();
            }
        }

        static MySqlCommand Command(string sql, MySqlConnection conn, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            // A null args array adds no parameters, because the loop condition checks it.
            for (int i = 0; args != null && i < args.Length; i++)
            {
                // Null elements become DBNull.Value so they are sent as SQL NULL; example: args
                // {5, null} gives @p0=5 and @p1=NULL.
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }
        #endregion
    }
}
