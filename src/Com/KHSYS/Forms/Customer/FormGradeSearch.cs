/*
 * Builds a search form from the customer fields and turns its entries into a SQL fragment of " and
 * …" terms on the cf alias. It gets its text boxes from CFService.GetAllFields and its layout from
 * FormEditCF.AddRow, with two date pickers for the add-time range. On OK, the fragment is stored
 * in the static CFService.condition, where UCCustomer reads it after ShowDialog returns OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Customer;

namespace Com.KHSYS.Forms.Customer
{
    /// <summary>
    /// 高级搜索：各文本字段按包含查找，添加时间按日期范围；确定后条件存入 CFService.condition
    /// </summary>
    public class FormGradeSearch : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormGradeSearch()
        {
            this.InitializeComponent();
            DataTable dt = new CFService().GetAllFields();
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                // Only fields with a caption and a char-type column get a box, because each box
                // becomes a text "like" test.
                if (dt.Rows[i]["text"].ToString().Length > 0 && dt.Rows[i]["type"].ToString().Contains("char"))
                {
                    TextBox box = new TextBox();
                    box.Name = dt.Rows[i]["name"].ToString();
                    FormEditCF.AddRow(tlpFields, dt.Rows[i]["text"].ToString(), box);
                }
            }
            // These pickers come from FormEditCF.NewPicker, so each starts unchecked and applies
            // no bound until it is ticked.
            FormEditCF.AddRow(tlpFields, "添加时间从", dtpFrom);
            FormEditCF.AddRow(tlpFields, "至", dtpTo);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Control box in tlpFields.Controls)
            {
                if (box is TextBox && box.Text.Trim().Length > 0)
                {
                    // Each non-empty box adds a contains-match on its own column, and all terms
                    // are joined with "and", so every filled box must match. The typed text passes
                    // through CFService.SqlText before it is placed inside the quotes.
                    sb.AppendFormat(" and cf.`{0}` like '%{1}%'", box.Name, CFService.SqlText(box.Text.Trim()));
                }
            }
            if (dtpFrom.Checked)
            {
                sb.AppendFormat(" and cf.cf_addtime>='{0:yyyy-MM-dd}'", dtpFrom.Value);
            }
            if (dtpTo.Checked)
            {
                // The end date is moved forward one day and compared with "<", so a record added
                // at any time on the chosen last day is still included.
                sb.AppendFormat(" and cf.cf_addtime<'{0:yyyy-MM-dd}'", dtpTo.Value.AddDays(1));
            }
            // When nothing is entered, the result is an empty string; UCCustomer then keeps its
            // current list.
            CFService.condition = sb.ToString();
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
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.dtpFrom = FormEditCF.NewPicker("yyyy-MM-dd");
            this.dtpTo = FormEditCF.NewPicker("yyyy-MM-dd");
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
            this.contentPanel.Size = new System.Drawing.Size(396, 357);
            // 
            // tlpFields
            // 
            this.tlpFields.AutoScroll = true;
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.Location = new System.Drawing.Point(10, 10);
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.Size = new System.Drawing.Size(376, 300);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Name = "dtpFrom";
            // 
            // dtpTo
            // 
            this.dtpTo.Name = "dtpTo";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(224, 318);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.Text = "查询(&Q)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(305, 318);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormGradeSearch
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(400, 390);
            this.Name = "FormGradeSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高级搜索";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tlpFields;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
