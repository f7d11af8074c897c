/*
 * Reads and writes the application's settings rows in t_u_sysparameter and copies them into the
 * static holders that the rest of the program reads. Database connection settings go between the
 * table and ExecuteData: Set_DBSetup writes both, and GetDBSetup loads the table into ExecuteData.
 * TestDBConnection then reads ExecuteData, so GetDBSetup or Set_DBSetup has to run before it.
 * GetPrivilegeParam fills FunctionParam and Win32Management from a separate group of keys. Other
 * lookups return single values such as the database type, the DBCode value and the notice flag.
 */
using System;
using GPZ.AppCommons;
using System.Data;
using GPZ.TService.AppCode.Common;
using GPZ.TService.AppCode.DAO;
using RaldeRa.Forms;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RaldeRa.AppCode.SysParam
{
    public class DBSetupService : GPZ.TService.AppCode.Rule.BusinessRule
    {

        #region 初始化DB设置参数表
        /// <summary>
        /// Adds one row to T_U_BaseTc012 for the current FunctionParam.Memberid, with every other
        /// column set to an empty string.
        /// </summary>
        public void Initial_DBSetup()
        {
            string sql = string.Format(

                 "INSERT INTO T_U_BaseTc012"
                 + " (tc012n01,tc012a02,tc012a03,tc012a04,tc012a05,tc012a06,tc012a07,tc012a08)"
				 + " VALUES('{0}','','','','','','','');", FunctionParam.Memberid);

            this.ExecuteDatabase(sql);
        }
        #endregion

        #region  保存数据库参数
        /// <summary>
        /// Replaces the database settings group in one SQL batch: it deletes every key in the
        /// group, then inserts seven rows. DBAuth is always written as '0', and Remark is always
        /// empty. The values are escaped for SQL, and a null argument ends up as '' because
        /// string.Format formats null as an empty string. ExecuteData is updated with the raw,
        /// unescaped arguments only when the batch reports more than zero affected rows, so a
        /// failed save leaves the in-memory settings unchanged.
        /// </summary>
        public int Set_DBSetup(string dbType,string dbServer, string dbPort, string dbUser, string dbPass, string dbName)
        {
            string sql= string.Format(

              "DELETE FROM t_u_sysparameter WHERE `Key` IN('{0}','DBServer','DBPort','DBUser','DBPass','DBAuth','DBName');"
              + " INSERT INTO  t_u_sysparameter(`Key`,`IndexKey`,`Value`,`Memberid`,`Remark`) VALUES('{1}','dbType','{2}','{3}','{4}');"
              + " INSERT INTO  t_u_sysparameter(`Key`,`IndexKey`,`Value`,`Memberid`,`Remark`) VALUES('{5}','dbserver','{6}','{3}','{4}');"
              + " INSERT INTO  t_u_sysparameter(`Key`,`IndexKey`,`Value`,`Memberid`,`Remark`) VALUES('{7}','dbport','{8}','{3}','{4}');"
              + " INSERT INTO  t_u_sysparameter(`Key`,`IndexKey`,`Value`,`Memberid`,`Remark`) VALUES('{9}','dbuser','{10}','{3}','{4}');"
              + " INSERT INTO  t_u_sysparameter(`Key`,`IndexKey`,`Value`,`Memberid`,`Remark`) VALUES('{11}','dbpass','{12}','{3}','{4}');"
              + " INSERT INTO  t_u_sysparameter(`Key`,`IndexKey`,`Value`,`Memberid`,`Remark`) VALUES('DBAuth','dbAuth','0','{3}','{4}');"
              + " INSERT INTO  t_u_sysparameter(`Key`,`IndexKey`,`Value`,`Memberid`,`Remark`) VALUES('{13}','dbname','{14}','{3}','{4}');"
              , ParamEnum.Param_DBSetup,"DBDriver",EscapeSql(dbType),FunctionParam.Memberid,""
              ,"DBServer",EscapeSql(dbServer),"DBPort",EscapeSql(dbPort),"DBUser",EscapeSql(dbUser)
              ,"DBPass",EscapeSql(dbPass),"DBName",EscapeSql(dbName));

            int result = this.ExecuteDatabase(sql);

            if (result > 0)
            {
                ExecuteData.database = dbType;
                ExecuteData.dbname = dbName;
                ExecuteData.dbserver = dbServer;
                ExecuteData.dbport = dbPort;
                ExecuteData.dbuser = dbUser;
                ExecuteData.dbpass = dbPass;
            }

            return result;
        }

        /// <summary>
        /// Null passes through unchanged so that string.Format turns it into an empty value. Any
        /// other input goes through MySqlHelper.EscapeString.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }
        #endregion

        #region 搜索所有的数据库参数（all）
        /// <summary>
        /// 搜索所有的数据库参数（all）
        /// </summary>
        public DataTable Search_DBSetup()
        {
            // Returns the whole database settings group, sorted by IndexKey. The same key list is
            // used by the DELETE in Set_DBSetup. Callers check for null as well as zero rows.
            string sql = string.Format(
            "SELECT `Key`,`Value`,`IndexKey`"
            + "  FROM t_u_sysparameter "
            + " WHERE `Key` IN('{0}','DBServer','DBPort','DBUser','DBPass','DBAuth','DBName') ORDER BY `IndexKey` ASC"
            , ParamEnum.Param_DBSetup);

            DataTable dt = this.SearchList(sql);

            return dt;
        }
        #endregion

        #region 查找当前数据库类型
        /// <summary>
        /// 查找当前数据库类型
        /// </summary>
        public string Search_dbType()
        {
            // Falls back to "mysql" when no row exists for the Param_DBSetup key. When there is a
            // matching row, the Value of the first one is used.
            string dbType = "mysql";
            string sql = string.Format("SELECT `Key`,`Value`,`IndexKey` FROM t_u_sysparameter WHERE `Key`='{0}'", ParamEnum.Param_DBSetup);
            DataTable dt = this.SearchList(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                dbType = dt.Rows[0]["Value"].ToString();
            }

            return dbType;
        }
        #endregion

        #region 查找当前加固注册码
        /// <summary>
        /// 查找当前加固注册码
        /// </summary>
        public string Search_JQCode()
        {
            // Returns an empty string when there is no DBCode row.
            string JQCode = string.Empty;
            string sql = "select `Value` from t_u_sysparameter where `key`='DBCode'";
            DataTable dt = this.SearchList(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                JQCode = dt.Rows[0]["Value"].ToString();
            }

            return JQCode;
        }
        #endregion

        #region 更新本机作为授权的KeyCode
        /// <summary>
        /// Only updates an existing UsbCode row and never creates one. It returns true only when
        /// ExecuteDatabase reports more than zero rows.
        /// </summary>
        public bool UpdateUsbCode(string usbCode)
        {
            string sql = string.Format(
            "update t_u_sysparameter set `Value`='{0}' WHERE `Key`='UsbCode'", EscapeSql(usbCode));
            bool isSuccess = this.ExecuteDatabase(sql) > 0;
            return isSuccess;
        }
        #endregion

        #region 获取数据库配置参数
        /// <summary>
        /// 获取数据库配置参数
        /// </summary>
        public void GetDBSetup()
        {
            // Loads the database settings group into ExecuteData.
            DataTable dt = Search_DBSetup();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string key = dt.Rows[i]["Key"].ToString();
                    string value = dt.Rows[i]["Value"].ToString();

                    // Keys are compared in lower case, so "DBServer" and "dbserver" both match.
                    // Rows whose key is none of the six names, such as DBAuth, leave ExecuteData
                    // untouched.
                    if (key.ToLower().Equals("dbdriver"))
                    {
                        ExecuteData.database = value;
                    }
                    if (key.ToLower().Equals("dbserver"))
                    {
                        ExecuteData.dbserver = value;
                    }
                    if (key.ToLower().Equals("dbport"))
                    {
                        ExecuteData.dbport = value;
                    }
                    if (key.ToLower().Equals("dbuser"))
                    {
                        ExecuteData.dbuser = value;
                    }
                    if (key.ToLower().Equals("dbpass"))
                    {
                        ExecuteData.dbpass = value;
                    }
                    if (key.ToLower().Equals("dbname"))
                    {
                        ExecuteData.dbname = value;
                    }
                }
            }
            else
            {
                // With no settings stored, the database form opens as a modal dialog. Its result
                // is ignored, and this method sets no ExecuteData fields in that case.
                DBForm frmDB = new DBForm();
                if (frmDB.ShowDialog() == DialogResult.OK)
                {

                }
                frmDB.Dispose();
            }

        }
        #endregion

        #region 是否数据库管理者
        /// <summary>
        /// 是否数据库管理者
        /// </summary>
        public bool CheckManage()
        {
            // Setting the type to "encoding" makes TestDBConnection return true without opening a
            // connection. The new value stays in ExecuteData for every later call.
            ExecuteData.database = "encoding";
            bool rt = TestDBConnection();
            return rt;
        }

        #endregion

        #region 测试数据库连接
        /// <summary>
        /// 测试数据库连接
        /// </summary>
        public bool TestDBConnection()
        {
            bool isSuccess = false;

            // The result depends only on ExecuteData.database. "encoding" succeeds at once, and
            // "mysql" tries a real connection. Any other type returns false and shows no message.
            if (ExecuteData.database.ToLower().Trim().Equals("encoding"))
            {
                isSuccess = true;
            }
            else if (ExecuteData.database.ToLower().Trim().Equals("mysql"))
            {
                // The format string receives, in order, the server, the user, the decrypted
                // password, the database name and the port as {0} to {4}.
                string connStr = string.Format(ExecuteData.conn_dbtype_mysql2, ExecuteData.dbserver, ExecuteData.dbuser
                        , ExecuteData.DecryptPassWord(ExecuteData.dbpass), ExecuteData.dbname, ExecuteData.dbport);

                MySqlConnection conn=new MySqlConnection();
                try
                {
                    conn.ConnectionString = connStr;
                    conn.Open();
                    isSuccess = true;
                }
                catch
                {
                    // Any failure, including a bad connection string, becomes a warning box and a
                    // false result instead of an exception.
                    MessageBox.Show("服务器参数错误，请检查设置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    // The connection is closed only if it reached the Open state.
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    } 
                }
            }

            return isSuccess;
        }


        /// <summary>
        /// Shows the database form as a modal dialog and disposes it after it closes.
        /// </summary>
        public void OpenDbFrom()
        {
            DBForm frmDB = new DBForm();
            frmDB.ShowDialog();
            frmDB.Dispose();
        }
        #endregion

        #region 搜索登录权限参数表
        /// <summary>
        /// 搜索登录权限参数表
        /// </summary>
        private DataTable LoadPrivilegeParam()
        {
            // Reads the login permission group: the Param_Function key plus five named keys.
            string sql = string.Format(
            "SELECT `Key`,`Value`,`IndexKey`"
            + "  FROM t_u_sysparameter "
            + " WHERE `Key` IN('{0}','USBCheckCode','SmsServiceUrl','ServerPort','TeamAuthorCode','ServiceUrl')"
            , ParamEnum.Param_Function);

            DataTable dt = this.SearchList(sql);

            return dt;
        }
        #endregion

        #region  获取参数集合
        /// <summary>
        /// 获取参数集合
        /// </summary>
        public void GetPrivilegeParam()
        {
            // Copies every login permission row into FunctionParam.lstFunction and stores five
            // known keys in their own static fields.
            DataTable dt = LoadPrivilegeParam();
            if (dt != null && dt.Rows.Count > 0)
            {
                // The existing list is cleared only when rows are found. An empty or null result
                // leaves the previous list and static values unchanged.
                if (FunctionParam.lstFunction != null)
                {
                    FunctionParam.lstFunction.Clear();
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    PrivilegeParam p = new PrivilegeParam();
                    // Keys and values are trimmed, and keys are matched in lower case.
                    p.Key = dt.Rows[i]["Key"].ToString().Trim();
                    p.Value = dt.Rows[i]["Value"].ToString().Trim();

                    FunctionParam.lstFunction.Add(p);

                    if (p.Key.ToLower().Equals("smsserviceurl"))
                    {
                        FunctionParam.SmsServiceUrl = p.Value;
                    }
                    if (p.Key.ToLower().Equals("usbcheckcode"))
                    {
                        // The USB check code goes to Win32Management rather than to FunctionParam.
                        Win32Management.USBCode = p.Value;
                    }
                    if (p.Key.ToLower().Equals("serverport"))
                    {
                        FunctionParam.ServerPort = p.Value;
                    }
                    if (p.Key.ToLower().Equals("teamauthorcode"))
                    {
                        FunctionParam.TeamAuthorCode = p.Value;
                    }
                    if (p.Key.ToLower().Equals("serviceurl"))
                    {
                        FunctionParam.ServiceUrl = p.Value;
                    }
                    p = null;
                }

                dt.Dispose();
            }
        }
        #endregion

        #region 检查是否显示公告
        /// <summary>
        /// 检查是否显示公告
        /// </summary>
        public bool Check_ShowGG()
        {
            // Returns false only when Value is exactly "YES", with case counted. Any other value,
            // or a missing ShowGG row, returns true.
            bool isShow = true;
            string sql = "select `Value` from t_u_sysparameter where `key`='ShowGG'";
            DataTable dt = this.SearchList(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                isShow =dt.Rows[0]["Value"].ToString().Equals("YES")? false:true;
            }

            return isShow;
        }
        #endregion
    }
}
