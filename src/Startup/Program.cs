/*
 * Starts the application. It shows a UIForm, creates the login, registration and database forms,
 * then runs the message loop on an ApplicationContext with no main form yet. The first Idle event
 * loads the settings, tests the database, and makes either the login form or the database form the
 * main form. Closing that form ends the application.
 */
using System;
using System.Windows.Forms;
using RaldeRa.Forms.User;
using RaldeRa.Forms;
using GPZ.AppCommons;
using RaldeRa.AppCode.SysParam;
using GPZ.TService.AppCode.DAO;

namespace Startup
{
    static class AppLauncher
    {
        static FormLogin frmLogin = null;
        static FormReg frmreg=null;
        static DBForm frmDB = null;
        static UIForm frmui = new UIForm();

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool isvalid = true;
            if (isvalid)
            {
                frmui.Show();
                frmLogin = new FormLogin();
                frmreg = new FormReg();
                frmDB = new DBForm();
                appcon = new ApplicationContext();
                // Startup work waits for Idle so that it runs after the message loop has started
                // and UIForm has been displayed.
                Application.Idle += new EventHandler(Application_Idle);
                Application.Run(appcon);
            }
            else
            {
                Application.Exit();
            }
        }

        static ApplicationContext appcon;
        /// <summary>
        /// Runs once: it unsubscribes itself before doing any work.
        /// </summary>
        static void Application_Idle(object sender, EventArgs e)
        {
            //获取程序目录
            FunctionParam.AppPath = Application.StartupPath;

            //移除当前事件
            Application.Idle -= new EventHandler(Application_Idle);
            DBSetupService isValid = new DBSetupService();

            isValid.GetPrivilegeParam();//获取权限参数

            frmui.PreLoad();

            // GetDBSetup must come before TestDBConnection, because the test reads ExecuteData. It
            // may first show the database form as a modal dialog when no settings are stored.
            isValid.GetDBSetup();//获取数据库设置参数

            // A working connection leads to login. Otherwise the database form becomes the main
            // form so the settings can be entered.
            if (isValid.TestDBConnection())
            {
                appcon.MainForm = frmLogin;
                appcon.MainForm.Show();
            }
            else
            {
                appcon.MainForm = frmDB;
                appcon.MainForm.Show();
            }

            // UIForm is closed only after the main form has been shown.
            frmui.Close();
            frmui.Dispose();
            isValid = null;
        }

    }
}
