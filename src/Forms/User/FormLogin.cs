/*
 * Checks a user name and password against the first row that LoginService.GetLoginUser returns. On
 * a match it copies that row into a UserEntity held in FunctionParam, creates a new login code and
 * records it with UpdateUserCode. The same form serves two callers: shown modally it only reports
 * DialogResult.OK, and shown modelessly it hides itself and opens MainForm. A link opens the
 * database settings before any login is tried.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Login;
using GPZ.AppCommons;
using RaldeRa.AppCode.User;
using RaldeRa.Forms;

namespace RaldeRa.Forms.User
{
    /// <summary>
    /// 登录窗体
    /// </summary>
    public class FormLogin : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormLogin()
        {
            this.InitializeComponent();
        }

        #region 登录
        /// <summary>
        /// 核对用户名与密码；成功时填写当前用户并保存本次登录码
        /// </summary>
        void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed; the password is checked and compared exactly as typed,
            // spaces included.
            string userName = txtUserName.Text.Trim();
            if (userName.Length <= 0 || txtPassword.Text.Length <= 0)
            {
                MessageBox.Show("请输入用户名和密码。", "登录", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            LoginService service = new LoginService();
            DataTable dt = service.GetLoginUser(userName);
            // Equals is an exact, case-sensitive comparison. A missing table, no rows and a wrong
            // password all give the same message.
            if (dt == null || dt.Rows.Count <= 0 || !dt.Rows[0]["userpass"].ToString().Equals(txtPassword.Text))
            {
                MessageBox.Show("用户名或密码错误。", "登录", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DataRow row = dt.Rows[0];
            UserEntity user = new UserEntity();
            user.Tid = row["tid"].ToString();
            user.UserName = row["username"].ToString();
            user.Nick = row["nick"].ToString();
            user.Job = row["job"].ToString();
            user.Email = row["email"].ToString();
            user.Memberid = row["memberid"].ToString();
            user.UserRole = row["userrole"].ToString();
            user.UserRoleText = row["rolename"].ToString();
            user.UserGroup = row["usergroup"].ToString();
            user.UserGroupText = row["groupname"].ToString();
            user.Righttype = row["righttype"].ToString();
            user.Rightscope = row["rightscope"].ToString();
            // These globals are written only after the password matches, so a failed attempt, such
            // as a cancelled re-login from FormExit, leaves the previous user in place.
            FunctionParam.userEntity = user;
            FunctionParam.UserName = user.UserName;
            FunctionParam.Memberid = user.Memberid;
            // Format "N" gives 32 hex digits without hyphens. Each successful login replaces the
            // previous code.
            FunctionParam.userCode = Guid.NewGuid().ToString("N");
            service.UpdateUserCode(user.UserName, FunctionParam.userCode);
            // 重新登录时（以对话框打开）只返回；启动时打开主窗体，关闭主窗体即退出程序
            if (this.Modal)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Hidden rather than closed, so this modeless form is not disposed while its own
                // click handler is still running.
                this.Hide();
                new MainForm().Show();
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void lnkDB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // GetLoginUser needs the database, so the link lets the connection be set up from the
            // login screen.
            new RaldeRa.AppCode.SysParam.DBSetupService().OpenDbFrom();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnLogin = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.lnkDB = new System.Windows.Forms.LinkLabel();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lnkDB);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnLogin);
            this.contentPanel.Controls.Add(this.txtPassword);
            this.contentPanel.Controls.Add(this.lbPassword);
            this.contentPanel.Controls.Add(this.txtUserName);
            this.contentPanel.Controls.Add(this.lbUserName);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 187);
            // 
            // lbUserName
            // 
            this.lbUserName.Location = new System.Drawing.Point(30, 30);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(70, 23);
            this.lbUserName.Text = "用户名：";
            this.lbUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(106, 30);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 21);
            this.txtUserName.TabIndex = 0;
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(30, 68);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(70, 23);
            this.lbPassword.Text = "密　码：";
            this.lbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(106, 68);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnLogin.Location = new System.Drawing.Point(134, 120);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(71, 26);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登录(&L)";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(215, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "退出(&X)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lnkDB
            // 
            this.lnkDB.Location = new System.Drawing.Point(30, 126);
            this.lnkDB.Name = "lnkDB";
            this.lnkDB.Size = new System.Drawing.Size(90, 20);
            this.lnkDB.Text = "数据库设置";
            this.lnkDB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDB_LinkClicked);
            // 
            // FormLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.ClientSize = new System.Drawing.Size(340, 220);
            this.Name = "FormLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbUserName;
        private TextBox txtUserName;
        private Label lbPassword;
        private TextBox txtPassword;
        private Glass.GlassButton btnLogin;
        private Glass.GlassButton btnCancel;
        private LinkLabel lnkDB;
    }
}
