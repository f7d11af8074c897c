/*
 * Shows a dialog that sends one email to the recipients typed in, using the first row of the
 * stored mailbox settings as the sending account. Callers who pre-fill recipients set regflag to 1
 * and sSendObject before the form loads. Send splits the recipient text, requires at least one
 * address and at least one settings row, and then hands everything to EmailService.SendEmail. A
 * successful send sets DialogResult to OK. A failed check or a failed send shows a message and
 * leaves the dialog open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Email;

namespace Com.KHSYS.Forms.Email
{
    /// <summary>
    /// 发送邮件
    /// </summary>
    public class FormEmail : BaseForm
    {
        /// <summary>
        /// 1：由调用方给出收件人（sSendObject）
        /// </summary>
        public int regflag = 0;
        /// <summary>
        /// 收件人，以“;”分隔，如 ";<a@b.com>;<c@d.com>;"
        /// </summary>
        public string sSendObject = string.Empty;
        /// <summary>
        /// Designer container, disposed in Dispose; InitializeComponent never creates it here, so
        /// it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormEmail()
        {
            this.InitializeComponent();
        }

        #region 加载
        /// <summary>
        /// Runs once when the form is first shown, so regflag and sSendObject set afterwards have
        /// no effect; any regflag other than 1 leaves the box empty.
        /// </summary>
        void FormEmail_Load(object sender, EventArgs e)
        {
            if (regflag == 1)
            {
                txtTo.Text = sSendObject;
            }
        }
        #endregion

        #region 发送
        /// <summary>
        /// 以邮箱配置的账号发送给每个收件人；成功时关闭并返回 OK
        /// </summary>
        void btnSend_Click(object sender, EventArgs e)
        {
            string[] to = txtTo.Text.Split(new char[] { ';', '；', ',', '，', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (to.Length <= 0)
            {
                MessageBox.Show("请输入收件人。", "发送邮件", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            EmailService service = new EmailService();
            // Settings are read again on every click, so edits made in the mailbox settings apply
            // without reopening this form.
            DataTable dt = service.GetEmailSet();
            if (dt == null || dt.Rows.Count <= 0)
            {
                MessageBox.Show("请先在“邮箱配置”中设置发件邮箱。", "发送邮件", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // Only the first settings row is used; the subject is trimmed but the body goes as
                // typed.
                service.SendEmail(dt.Rows[0], to, txtSubject.Text.Trim(), txtContent.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("收件人地址格式不正确。", "发送邮件", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("邮件发送失败：" + ex.Message, "发送邮件", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("邮件已发送。", "发送邮件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // On a modal dialog this also closes the form; the error paths above return before
            // reaching it, so the form stays open.
            this.DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // For a form shown with ShowDialog, closing this way leaves DialogResult as Cancel.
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

        /// <summary>
        /// txtTo is multiline, which is why line breaks are among the separators; txtContent caps
        /// the typed body at 60000 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.lbSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lbContent = new System.Windows.Forms.Label();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.btnSend = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnSend);
            this.contentPanel.Controls.Add(this.txtContent);
            this.contentPanel.Controls.Add(this.lbContent);
            this.contentPanel.Controls.Add(this.txtSubject);
            this.contentPanel.Controls.Add(this.lbSubject);
            this.contentPanel.Controls.Add(this.txtTo);
            this.contentPanel.Controls.Add(this.lbTo);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(456, 337);
            // 
            // lbTo
            // 
            this.lbTo.Location = new System.Drawing.Point(15, 15);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new System.Drawing.Size(70, 23);
            this.lbTo.Text = "收 件 人：";
            this.lbTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(91, 15);
            this.txtTo.Multiline = true;
            this.txtTo.Name = "txtTo";
            this.txtTo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTo.Size = new System.Drawing.Size(345, 60);
            this.txtTo.TabIndex = 0;
            // 
            // lbSubject
            // 
            this.lbSubject.Location = new System.Drawing.Point(15, 88);
            this.lbSubject.Name = "lbSubject";
            this.lbSubject.Size = new System.Drawing.Size(70, 23);
            this.lbSubject.Text = "邮件主题：";
            this.lbSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(91, 88);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(345, 21);
            this.txtSubject.TabIndex = 1;
            // 
            // lbContent
            // 
            this.lbContent.Location = new System.Drawing.Point(15, 122);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new System.Drawing.Size(70, 23);
            this.lbContent.Text = "邮件内容：";
            this.lbContent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(91, 122);
            this.txtContent.MaxLength = 60000;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContent.Size = new System.Drawing.Size(345, 150);
            this.txtContent.TabIndex = 2;
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSend.Location = new System.Drawing.Point(284, 290);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(71, 26);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "发送(&S)";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(365, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormEmail
            // 
            this.ClientSize = new System.Drawing.Size(460, 370);
            this.Name = "FormEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发送邮件";
            this.Load += new System.EventHandler(this.FormEmail_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// contentPanel, which holds these controls, comes from BaseForm.
        /// </summary>
        private Label lbTo;
        private TextBox txtTo;
        private Label lbSubject;
        private TextBox txtSubject;
        private Label lbContent;
        private TextBox txtContent;
        private Glass.GlassButton btnSend;
        private Glass.GlassButton btnCancel;
    }
}
