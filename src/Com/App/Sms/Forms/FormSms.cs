/*
 * Sends one text to a list of mobile numbers through the SMS service. A caller may set regflag to
 * 1 and sMobileList before showing the form; Load copies that list into the number box and binds
 * the template list. Choosing a template copies its content into the message box. The send button
 * splits the numbers, sends to each in turn and reports how many went through.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.App.Sms.AppCode;

namespace Com.App.Sms.Forms
{
    /// <summary>
    /// 发送短信
    /// </summary>
    public class FormSms : BaseForm
    {
        /// <summary>
        /// 1：由调用方给出接收号码（sMobileList）
        /// </summary>
        public int regflag = 0;
        /// <summary>
        /// 接收号码，以“;”分隔
        /// </summary>
        public string sMobileList = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public FormSms()
        {
            this.InitializeComponent();
        }

        #region 加载
        /// <summary>
        /// 填入调用方给出的号码，并列出短信模板
        /// </summary>
        void FormSms_Load(object sender, EventArgs e)
        {
            // Both public fields are read only here, so they must be set before the form loads.
            if (regflag == 1)
            {
                txtMobile.Text = sMobileList;
            }
            DataTable dt = new SmsService().GetTemplateList();
            if (dt != null)
            {
                cboTemplate.DisplayMember = "title";
                cboTemplate.ValueMember = "content";
                cboTemplate.DataSource = dt;
                // Starts with no template chosen. SelectionChangeCommitted fires only on a user
                // choice, so binding never overwrites the content box.
                cboTemplate.SelectedIndex = -1;
            }
        }

        void cboTemplate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedValue is the content column, and it replaces whatever was typed.
            txtContent.Text = cboTemplate.SelectedValue.ToString();
        }
        #endregion

        #region 发送
        /// <summary>
        /// 逐个号码发送；至少一条成功时关闭并返回 OK
        /// </summary>
        void btnSend_Click(object sender, EventArgs e)
        {
            // Numbers may be split by ASCII or full-width semicolons and commas, spaces or line
            // breaks, so "a;b，c\r\nd" gives four entries. Empty pieces are dropped and repeated
            // numbers are kept.
            string[] mobiles = txtMobile.Text.Split(new char[] { ';', '；', ',', '，', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (mobiles.Length <= 0)
            {
                MessageBox.Show("请输入接收号码。", "发送短信", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (txtContent.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入短信内容。", "发送短信", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            SmsService service = new SmsService();
            int sent = 0;
            foreach (string mobile in mobiles)
            {
                if (service.SendSms(mobile, txtContent.Text.Trim()))
                {
                    sent++;
                }
            }
            if (sent <= 0)
            {
                MessageBox.Show("短信发送失败，请检查短信服务。", "发送短信", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Failures are counted as total minus sent: five numbers with three accepted shows 3
            // sent and 2 failed. The dialog still closes with OK when some sends failed.
            MessageBox.Show(string.Format("已发送 {0} 条，失败 {1} 条。", sent, mobiles.Length - sent), "发送短信", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.DialogResult = DialogResult.OK;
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
            this.lbMobile = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.lbTemplate = new System.Windows.Forms.Label();
            this.cboTemplate = new System.Windows.Forms.ComboBox();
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
            this.contentPanel.Controls.Add(this.cboTemplate);
            this.contentPanel.Controls.Add(this.lbTemplate);
            this.contentPanel.Controls.Add(this.txtMobile);
            this.contentPanel.Controls.Add(this.lbMobile);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(456, 337);
            // 
            // lbMobile
            // 
            this.lbMobile.Location = new System.Drawing.Point(15, 15);
            this.lbMobile.Name = "lbMobile";
            this.lbMobile.Size = new System.Drawing.Size(70, 23);
            this.lbMobile.Text = "接收号码：";
            this.lbMobile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(91, 15);
            this.txtMobile.Multiline = true;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMobile.Size = new System.Drawing.Size(345, 60);
            this.txtMobile.TabIndex = 0;
            // 
            // lbTemplate
            // 
            this.lbTemplate.Location = new System.Drawing.Point(15, 88);
            this.lbTemplate.Name = "lbTemplate";
            this.lbTemplate.Size = new System.Drawing.Size(70, 23);
            this.lbTemplate.Text = "短信模板：";
            this.lbTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboTemplate
            // 
            this.cboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTemplate.Location = new System.Drawing.Point(91, 88);
            this.cboTemplate.Name = "cboTemplate";
            this.cboTemplate.Size = new System.Drawing.Size(345, 20);
            this.cboTemplate.TabIndex = 1;
            this.cboTemplate.SelectionChangeCommitted += new System.EventHandler(this.cboTemplate_SelectionChangeCommitted);
            // 
            // lbContent
            // 
            this.lbContent.Location = new System.Drawing.Point(15, 122);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new System.Drawing.Size(70, 23);
            this.lbContent.Text = "短信内容：";
            this.lbContent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(91, 122);
            this.txtContent.MaxLength = 1000;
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
            // FormSms
            // 
            this.ClientSize = new System.Drawing.Size(460, 370);
            this.Name = "FormSms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发送短信";
            this.Load += new System.EventHandler(this.FormSms_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbMobile;
        private TextBox txtMobile;
        private Label lbTemplate;
        private ComboBox cboTemplate;
        private Label lbContent;
        private TextBox txtContent;
        private Glass.GlassButton btnSend;
        private Glass.GlassButton btnCancel;
    }
}
