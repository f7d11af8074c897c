/*
 * Takes an authorization code and passes it, trimmed, to AuthorizeServer.Authorize. The authorize
 * button is also the AcceptButton, so Enter triggers it. On success the form returns OK. On
 * failure the form shows the server's message and stays open so the user can try again. Cancel
 * closes the form without a result.
 */
using System;
using System.Windows.Forms;
using BaseWinFrom;
using GPZ.TService.AppCode.Common;

namespace GPZ.TService
{
    /// <summary>
    /// 授权窗体：把授权码交给授权服务器，按其答复提示
    /// </summary>
    public class FormAuthorize : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormAuthorize()
        {
            this.InitializeComponent();
        }

        #region 授权
        /// <summary>
        /// 申请授权；服务器拒绝时提示原因，窗体保持打开
        /// </summary>
        void btnAuthorize_Click(object sender, EventArgs e)
        {
            string message;
            if (AuthorizeServer.Authorize(txtCode.Text.Trim(), out message))
            {
                // Setting DialogResult on a form shown with ShowDialog hides it and makes
                // ShowDialog return OK.
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("授权失败：" + message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modally shown form this way makes ShowDialog return Cancel.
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
            this.lbCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnAuthorize = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnAuthorize);
            this.contentPanel.Controls.Add(this.txtCode);
            this.contentPanel.Controls.Add(this.lbCode);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 127);
            // 
            // lbCode
            // 
            this.lbCode.Location = new System.Drawing.Point(20, 30);
            this.lbCode.Name = "lbCode";
            this.lbCode.Size = new System.Drawing.Size(80, 23);
            this.lbCode.Text = "授权码：";
            this.lbCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(106, 30);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(200, 21);
            this.txtCode.TabIndex = 0;
            // 
            // btnAuthorize
            // 
            this.btnAuthorize.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnAuthorize.Location = new System.Drawing.Point(154, 80);
            this.btnAuthorize.Name = "btnAuthorize";
            this.btnAuthorize.Size = new System.Drawing.Size(71, 26);
            this.btnAuthorize.TabIndex = 1;
            this.btnAuthorize.Text = "授权(&A)";
            this.btnAuthorize.Click += new System.EventHandler(this.btnAuthorize_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(235, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormAuthorize
            // 
            this.AcceptButton = this.btnAuthorize;
            this.ClientSize = new System.Drawing.Size(340, 160);
            this.Name = "FormAuthorize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "授权管理";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        protected Label lbCode;
        private TextBox txtCode;
        private Glass.GlassButton btnAuthorize;
        private Glass.GlassButton btnCancel;
    }
}
