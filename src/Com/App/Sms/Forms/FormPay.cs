/*
 * Lets the user pick a top-up amount and asks the SMS payment service whether the order shown on
 * the form has been paid. The order number is fixed when the form is built, so every click of the
 * pay button checks the same order and amount text, and only a paid answer sets the dialog result
 * to OK.
 */
using System;
using System.Windows.Forms;
using BaseWinFrom;
using Com.App.Sms.AppCode;

namespace Com.App.Sms.Forms
{
    /// <summary>
    /// 短信充值：向短信平台的支付服务查询本订单是否已付款
    /// </summary>
    public class FormPay : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormPay()
        {
            this.InitializeComponent();
            // The timestamp runs to the millisecond and has 17 digits, so the label always holds
            // 20 characters starting with SMS.
            lbOrderNo.Text = "SMS" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            cboAmount.SelectedIndex = 0;
        }

        #region 充值
        /// <summary>
        /// 已付款时充值成功并返回 OK；未付款或连不上支付服务时说明原因
        /// </summary>
        void btnPay_Click(object sender, EventArgs e)
        {
            // A null result means the service could not be reached and false means not paid. The
            // amount is passed as the text of the selected item, such as 100.
            bool? paid = SmsService.IsPaid(lbOrderNo.Text, cboAmount.Text);
            if (paid == null)
            {
                MessageBox.Show("无法连接支付服务，请稍后再试。", "短信充值", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (paid == false)
            {
                MessageBox.Show("订单 " + lbOrderNo.Text + " 尚未付款，充值未完成。", "短信充值", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("充值成功。", "短信充值", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Setting DialogResult closes the form when it was opened with ShowDialog.
                this.DialogResult = DialogResult.OK;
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
            this.lbOrder = new System.Windows.Forms.Label();
            this.lbOrderNo = new System.Windows.Forms.Label();
            this.lbAmount = new System.Windows.Forms.Label();
            this.cboAmount = new System.Windows.Forms.ComboBox();
            this.btnPay = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnPay);
            this.contentPanel.Controls.Add(this.cboAmount);
            this.contentPanel.Controls.Add(this.lbAmount);
            this.contentPanel.Controls.Add(this.lbOrderNo);
            this.contentPanel.Controls.Add(this.lbOrder);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 157);
            // 
            // lbOrder
            // 
            this.lbOrder.Location = new System.Drawing.Point(30, 25);
            this.lbOrder.Name = "lbOrder";
            this.lbOrder.Size = new System.Drawing.Size(80, 23);
            this.lbOrder.Text = "订单号：";
            this.lbOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbOrderNo
            // 
            this.lbOrderNo.Location = new System.Drawing.Point(116, 25);
            this.lbOrderNo.Name = "lbOrderNo";
            this.lbOrderNo.Size = new System.Drawing.Size(180, 23);
            this.lbOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAmount
            // 
            this.lbAmount.Location = new System.Drawing.Point(30, 60);
            this.lbAmount.Name = "lbAmount";
            this.lbAmount.Size = new System.Drawing.Size(80, 23);
            this.lbAmount.Text = "充值金额(元)：";
            this.lbAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboAmount
            // 
            this.cboAmount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmount.Items.AddRange(new object[] { "50", "100", "200", "500" });
            this.cboAmount.Location = new System.Drawing.Point(116, 60);
            this.cboAmount.Name = "cboAmount";
            this.cboAmount.Size = new System.Drawing.Size(120, 20);
            this.cboAmount.TabIndex = 0;
            // 
            // btnPay
            // 
            this.btnPay.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnPay.Location = new System.Drawing.Point(144, 110);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(71, 26);
            this.btnPay.TabIndex = 1;
            this.btnPay.Text = "充值(&P)";
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(225, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormPay
            // 
            this.ClientSize = new System.Drawing.Size(340, 190);
            this.Name = "FormPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "短信充值";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbOrder;
        private Label lbOrderNo;
        private Label lbAmount;
        private ComboBox cboAmount;
        private Glass.GlassButton btnPay;
        private Glass.GlassButton btnCancel;
    }
}
