/*
 * Edits the SMTP server, port, account, password and SSL flag used for sending mail. On Load the
 * first row from EmailService.GetEmailSet fills the fields. Save requires a server, an account and
 * a numeric port, then passes the values to SaveEmailSet and treats a result above zero as
 * success.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Email;

namespace Com.KHSYS.Forms.Params
{
    /// <summary>
    /// 邮箱配置：发送邮件所用的 SMTP 服务器与账号
    /// </summary>
    public class FormEmail : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormEmail()
        {
            this.InitializeComponent();
        }

        #region 加载与保存
        void FormEmail_Load(object sender, EventArgs e)
        {
            DataTable dt = new EmailService().GetEmailSet();
            // With no stored row the fields keep their designer defaults: port "25", SSL
            // unchecked, the rest empty.
            if (dt != null && dt.Rows.Count > 0)
            {
                txtSmtp.Text = dt.Rows[0]["smtpserver"].ToString();
                txtPort.Text = dt.Rows[0]["smtpport"].ToString();
                txtAccount.Text = dt.Rows[0]["account"].ToString();
                txtPassword.Text = dt.Rows[0]["password"].ToString();
                // Only the exact text "1" turns SSL on; any other stored value, empty included,
                // leaves the box unchecked.
                chkSsl.Checked = dt.Rows[0]["enablessl"].ToString().Equals("1");
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            int port;
            // The password may be blank. The port must parse as an int: "587" passes, while "25a"
            // or an empty box is rejected. int.TryParse also accepts signed values such as "-1".
            if (txtSmtp.Text.Trim().Length <= 0 || txtAccount.Text.Trim().Length <= 0 || !int.TryParse(txtPort.Text.Trim(), out port))
            {
                MessageBox.Show("请填写SMTP服务器、端口和邮箱账号。", "邮箱配置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Server and account are trimmed but the password is sent as typed, so any leading or
            // trailing spaces stay part of it.
            if (new EmailService().SaveEmailSet(txtSmtp.Text.Trim(), port, txtAccount.Text.Trim(), txtPassword.Text, chkSsl.Checked) > 0)
            {
                MessageBox.Show("保存成功。", "邮箱配置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("保存失败。", "邮箱配置", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.lbSmtp = new System.Windows.Forms.Label();
            this.txtSmtp = new System.Windows.Forms.TextBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lbAccount = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkSsl = new System.Windows.Forms.CheckBox();
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.chkSsl);
            this.contentPanel.Controls.Add(this.txtPassword);
            this.contentPanel.Controls.Add(this.lbPassword);
            this.contentPanel.Controls.Add(this.txtAccount);
            this.contentPanel.Controls.Add(this.lbAccount);
            this.contentPanel.Controls.Add(this.txtPort);
            this.contentPanel.Controls.Add(this.lbPort);
            this.contentPanel.Controls.Add(this.txtSmtp);
            this.contentPanel.Controls.Add(this.lbSmtp);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(356, 237);
            // 
            // lbSmtp
            // 
            this.lbSmtp.Location = new System.Drawing.Point(20, 20);
            this.lbSmtp.Name = "lbSmtp";
            this.lbSmtp.Size = new System.Drawing.Size(90, 23);
            this.lbSmtp.Text = "SMTP服务器：";
            this.lbSmtp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSmtp
            // 
            this.txtSmtp.Location = new System.Drawing.Point(116, 20);
            this.txtSmtp.Name = "txtSmtp";
            this.txtSmtp.Size = new System.Drawing.Size(200, 21);
            this.txtSmtp.TabIndex = 0;
            // 
            // lbPort
            // 
            this.lbPort.Location = new System.Drawing.Point(20, 54);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(90, 23);
            this.lbPort.Text = "端口：";
            this.lbPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(116, 54);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(80, 21);
            this.txtPort.TabIndex = 1;
            this.txtPort.Text = "25";
            // 
            // lbAccount
            // 
            this.lbAccount.Location = new System.Drawing.Point(20, 88);
            this.lbAccount.Name = "lbAccount";
            this.lbAccount.Size = new System.Drawing.Size(90, 23);
            this.lbAccount.Text = "邮箱账号：";
            this.lbAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(116, 88);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(200, 21);
            this.txtAccount.TabIndex = 2;
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(20, 122);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(90, 23);
            this.lbPassword.Text = "密码：";
            this.lbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(116, 122);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 21);
            this.txtPassword.TabIndex = 3;
            // 
            // chkSsl
            // 
            this.chkSsl.Location = new System.Drawing.Point(116, 152);
            this.chkSsl.Name = "chkSsl";
            this.chkSsl.Size = new System.Drawing.Size(200, 24);
            this.chkSsl.TabIndex = 4;
            this.chkSsl.Text = "使用SSL加密连接";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(164, 192);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(245, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormEmail
            // 
            this.ClientSize = new System.Drawing.Size(360, 270);
            this.Name = "FormEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "邮箱配置";
            this.Load += new System.EventHandler(this.FormEmail_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbSmtp;
        private TextBox txtSmtp;
        private Label lbPort;
        private TextBox txtPort;
        private Label lbAccount;
        private TextBox txtAccount;
        private Label lbPassword;
        private TextBox txtPassword;
        private CheckBox chkSsl;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
    }
}
