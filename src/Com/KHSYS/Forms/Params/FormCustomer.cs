/*
 * Lets the user choose which employees take part in automatic customer assignment, and stores the
 * choice as one comma-separated parameter value in group "cusautoassign". The constructor lists
 * every user from adduser in tid order. It pre-checks each user whose username appears in the
 * stored value. Save joins the checked usernames back into that value. Each list item reads
 * "username nick", so the username is recovered from the text before the first space.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BaseWinFrom;
using GPZ.TService.AppCode.Rule;
using RaldeRa.AppCode.SysParam;

namespace Com.KHSYS.Forms.Params
{
    /// <summary>
    /// 客户自动分配：勾选参与分配的员工。新增客户未填销售员时分给其中客户最少的一位；都不勾选则归录入人
    /// </summary>
    public class FormCustomer : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormCustomer()
        {
            this.InitializeComponent();
            DataTable users = new BusinessRule().SearchList("select username,nick from adduser order by tid");
            DataTable dt = new ParamService().SearchParam_ByGroup("cusautoassign");
            // With no parameter row nothing starts checked; a stored "amy,bob" becomes
            // ["amy","bob"], and each entry is matched whole against a username.
            string[] chosen = dt != null && dt.Rows.Count > 0 ? dt.Rows[0]["paramvalue"].ToString().Split(',') : new string[0];
            for (int i = 0; users != null && i < users.Rows.Count; i++)
            {
                string name = users.Rows[i]["username"].ToString();
                clbUsers.Items.Add(name + " " + users.Rows[i]["nick"], chosen.Contains(name));
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Items "amy Amy" and "bob B" become "amy,bob"; with nothing checked an empty string
            // is saved.
            string users = string.Join(",", clbUsers.CheckedItems.Cast<string>().Select(s => s.Split(' ')[0]));
            if (!new ParamService().UpdateParamValue_ByGroup("cusautoassign", "客户自动分配", users))
            {
                MessageBox.Show("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog only on success; after a failure the
            // form stays open for another try.
            this.DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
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
            this.lbUsers = new System.Windows.Forms.Label();
            this.clbUsers = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.clbUsers);
            this.contentPanel.Controls.Add(this.lbUsers);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 327);
            // 
            // lbUsers
            // 
            this.lbUsers.Location = new System.Drawing.Point(20, 12);
            this.lbUsers.Name = "lbUsers";
            this.lbUsers.Size = new System.Drawing.Size(296, 36);
            this.lbUsers.Text = "参与分配的员工（新增客户未填销售员时，分给其中客户最少的一位）：";
            // 
            // clbUsers
            // 
            this.clbUsers.CheckOnClick = true;
            this.clbUsers.Location = new System.Drawing.Point(20, 52);
            this.clbUsers.Name = "clbUsers";
            this.clbUsers.Size = new System.Drawing.Size(296, 220);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(164, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.Text = "保存(&S)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(245, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormCustomer
            // 
            this.ClientSize = new System.Drawing.Size(340, 360);
            this.Name = "FormCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客户自动分配";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Label lbUsers;
        private CheckedListBox clbUsers;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
