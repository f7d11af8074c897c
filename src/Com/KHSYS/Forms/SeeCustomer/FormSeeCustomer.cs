/*
 * Edits or creates one public-pool customer record in a modal dialog. The constructor reads the
 * shared static CFService.cf_seeid, so callers must set it before constructing the form. If it
 * names an existing record, that row fills the five text boxes and its code is kept in the code
 * field; otherwise the form stays in add mode with an empty code. Saving passes code plus the
 * trimmed fields to SeeService.SaveSee and sets DialogResult to OK only when the returned count is
 * positive.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.SeeCustomer;
using Com.KHSYS.Forms.Customer;

namespace Com.KHSYS.Forms.SeeCustomer
{
    /// <summary>
    /// 公海客户：CFService.cf_seeid 为已有公海客户编号时修改它，否则新增；保存后确定
    /// </summary>
    public class FormSeeCustomer : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 所修改记录的编号，空为新增
        /// </summary>
        private string code = string.Empty;

        public FormSeeCustomer()
        {
            this.InitializeComponent();
            // Rows are added in call order, so this sequence sets the top-to-bottom field layout;
            // the leading asterisk marks the only field that btnOK_Click requires.
            FormEditCF.AddRow(tlpFields, "*客户名称", txtName);
            FormEditCF.AddRow(tlpFields, "电话", txtTel);
            FormEditCF.AddRow(tlpFields, "电子邮件", txtEmail);
            FormEditCF.AddRow(tlpFields, "跟进人", txtSeesee);
            FormEditCF.AddRow(tlpFields, "备注", txtRemarks);
            txtRemarks.Height = 80;
            // An empty cf_seeid skips the query and leaves dt null, which falls through to add
            // mode the same way as an id that matches no row.
            DataTable dt = CFService.cf_seeid.Length > 0 ? new SeeService().GetSee(CFService.cf_seeid) : null;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is used; code is taken from the row rather than from cf_seeid
                // and is passed unchanged to SaveSee.
                DataRow row = dt.Rows[0];
                code = row["code"].ToString();
                txtName.Text = row["name"].ToString();
                txtTel.Text = row["tel"].ToString();
                txtEmail.Text = row["email"].ToString();
                txtSeesee.Text = row["seesee"].ToString();
                txtRemarks.Text = row["remarks"].ToString();
                this.Text = "公海客户：" + code;
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // The check uses the trimmed text, so a whitespace-only name counts as empty.
            if (txtName.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入客户名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtName.Focus();
                return;
            }
            // A result of zero or less is treated as failure, and the dialog stays open so the
            // user can retry.
            if (new SeeService().SaveSee(code, txtName.Text.Trim(), txtTel.Text.Trim(), txtEmail.Text.Trim(), txtSeesee.Text.Trim(), txtRemarks.Text.Trim()) <= 0)
            {
                MessageBox.Show("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog and makes UCSee.OpenSee reload its
            // list.
            this.DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return Cancel, so the caller
            // does not reload.
            this.Close();
        }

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
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtTel = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtSeesee = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.tlpFields);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(396, 287);
            // 
            // tlpFields
            // 
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.Location = new System.Drawing.Point(10, 10);
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Size = new System.Drawing.Size(376, 225);
            // 
            // txtName
            // 
            this.txtName.Name = "txtName";
            // 
            // txtTel
            // 
            this.txtTel.Name = "txtTel";
            // 
            // txtEmail
            // 
            this.txtEmail.Name = "txtEmail";
            // 
            // txtSeesee
            // 
            this.txtSeesee.Name = "txtSeesee";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(224, 248);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.Text = "保存(&S)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(305, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSeeCustomer
            // 
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Name = "FormSeeCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增公海客户";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tlpFields;
        private TextBox txtName;
        private TextBox txtTel;
        private TextBox txtEmail;
        private TextBox txtSeesee;
        private TextBox txtRemarks;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
