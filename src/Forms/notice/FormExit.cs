/*
 * Offers two ways forward when the account has been used elsewhere: log in again through a modal
 * FormLogin, or end the whole process. A successful re-login closes this dialog with
 * DialogResult.OK. A cancelled one leaves it open so the user must still choose. TopMost keeps it
 * above the program's other windows.
 */
using System;
using System.Windows.Forms;
using BaseWinFrom;
using RaldeRa.Forms.User;

namespace RaldeRa.Forms.notice
{
    /// <summary>
    /// 账号已在别处登录：重新登录（本机重新取得登录）或退出系统；直接关闭时下次检查仍会提示
    /// </summary>
    public class FormExit : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormExit()
        {
            this.InitializeComponent();
        }

        #region 事件
        /// <summary>
        /// 重新登录成功后保存本机的登录码，提示关闭
        /// </summary>
        void btnLogin_Click(object sender, EventArgs e)
        {
            // FormLogin is opened with ShowDialog, so it takes its Modal branch and only sets its
            // own result instead of opening a second MainForm.
            using (FormLogin frmLogin = new FormLogin())
            {
                if (frmLogin.ShowDialog() == DialogResult.OK)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 退出系统：本窗口由后台检查线程在模态中弹出，Mono 下 Application.Exit 只结束这一层消息循环，故再结束进程
        /// </summary>
        void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
            Environment.Exit(0);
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
            this.lbMessage = new System.Windows.Forms.Label();
            this.btnLogin = new Glass.GlassButton();
            this.btnExit = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnExit);
            this.contentPanel.Controls.Add(this.btnLogin);
            this.contentPanel.Controls.Add(this.lbMessage);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 147);
            // 
            // lbMessage
            // 
            this.lbMessage.Location = new System.Drawing.Point(20, 20);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(296, 60);
            this.lbMessage.Text = "您的账号已在其他地方登录，本机的登录已失效。\r\n请重新登录或退出系统。";
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnLogin.Location = new System.Drawing.Point(134, 100);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(85, 26);
            this.btnLogin.Text = "重新登录(&L)";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnExit.Location = new System.Drawing.Point(229, 100);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(85, 26);
            this.btnExit.Text = "退出系统(&X)";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FormExit
            // 
            this.ClientSize = new System.Drawing.Size(340, 180);
            this.Name = "FormExit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "重新登录提示";
            this.TopMost = true;
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Label lbMessage;
        private Glass.GlassButton btnLogin;
        private Glass.GlassButton btnExit;
    }
}
