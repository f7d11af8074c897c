/*
 * Edits the title, header and footer of the print template for one bill type. On load the type
 * list is filled from JXCService.BillTypeNames, plus cur_receipt if it is not among them. Setting
 * the combo's text selects a matching item, which fires the handler that reads the stored
 * template. Save writes the three texts through SaveTemplete and sets DialogResult to OK on
 * success.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.App.Receipt.AppCode.JXCSystem;

namespace Com.App.Receipt.Forms.ReportPrint
{
    /// <summary>
    /// 打印模板：某单据类型（cur_receipt，可另选）的标题、表头与表尾；cur_tabindex 为先显示的页
    /// </summary>
    public class FormPrintTemplete : BaseForm
    {
        /// <summary>
        /// 先显示的页：0 表头，1 表尾
        /// </summary>
        public int cur_tabindex = 0;
        /// <summary>
        /// 单据类型
        /// </summary>
        public string cur_receipt = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public FormPrintTemplete()
        {
            this.InitializeComponent();
        }

        #region 读取与保存
        void FormPrintTemplete_Load(object sender, EventArgs e)
        {
            this.cboReceipt.Items.AddRange(JXCService.BillTypeNames);
            // A type outside the standard list is inserted at the top so the Text assignment below
            // can select it. In a DropDownList combo, text that matches no item selects nothing
            // and loads no template.
            if (this.cur_receipt.Length > 0 && !this.cboReceipt.Items.Contains(this.cur_receipt))
            {
                this.cboReceipt.Items.Insert(0, this.cur_receipt);
            }
            this.cboReceipt.Text = this.cur_receipt.Length > 0 ? this.cur_receipt : JXCService.BillTypeNames[0];
            // 0 shows the header page and 1 the footer page, since the tabs are added in that
            // order.
            this.tabTemplete.SelectedIndex = this.cur_tabindex;
        }

        void cboReceipt_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable dt = new JXCService().GetTemplete(this.cboReceipt.Text);
            // A null table or no rows clears all three boxes, so a type without a template starts
            // from empty text. Only the first row is used.
            bool has = dt != null && dt.Rows.Count > 0;
            this.txtTitle.Text = has ? dt.Rows[0]["title"].ToString() : string.Empty;
            this.txtHeader.Text = has ? dt.Rows[0]["header"].ToString() : string.Empty;
            this.txtFooter.Text = has ? dt.Rows[0]["footer"].ToString() : string.Empty;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // Only the title is trimmed; the multiline header and footer keep their spacing and
            // line breaks. Setting DialogResult closes the form when it is shown as a dialog.
            if (new JXCService().SaveTemplete(this.cboReceipt.Text, this.txtTitle.Text.Trim(), this.txtHeader.Text, this.txtFooter.Text) > 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // When the form is shown modally, closing it this way leaves DialogResult as Cancel
            // for the caller.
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
            this.lblReceipt = new System.Windows.Forms.Label();
            this.cboReceipt = new System.Windows.Forms.ComboBox();
            this.tabTemplete = new System.Windows.Forms.TabControl();
            this.tabHeader = new System.Windows.Forms.TabPage();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.tabFooter = new System.Windows.Forms.TabPage();
            this.txtFooter = new System.Windows.Forms.TextBox();
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.tabTemplete.SuspendLayout();
            this.tabHeader.SuspendLayout();
            this.tabFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblReceipt);
            this.contentPanel.Controls.Add(this.cboReceipt);
            this.contentPanel.Controls.Add(this.tabTemplete);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Size = new System.Drawing.Size(420, 329);
            // 
            // lblReceipt
            // 
            this.lblReceipt.Location = new System.Drawing.Point(12, 15);
            this.lblReceipt.Name = "lblReceipt";
            this.lblReceipt.Size = new System.Drawing.Size(70, 20);
            this.lblReceipt.Text = "单据类型：";
            // 
            // cboReceipt
            // 
            this.cboReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReceipt.Location = new System.Drawing.Point(86, 12);
            this.cboReceipt.Name = "cboReceipt";
            this.cboReceipt.Size = new System.Drawing.Size(160, 20);
            this.cboReceipt.SelectedIndexChanged += new System.EventHandler(this.cboReceipt_SelectedIndexChanged);
            // 
            // tabTemplete
            // 
            this.tabTemplete.Controls.Add(this.tabHeader);
            this.tabTemplete.Controls.Add(this.tabFooter);
            this.tabTemplete.Location = new System.Drawing.Point(12, 44);
            this.tabTemplete.Name = "tabTemplete";
            this.tabTemplete.Size = new System.Drawing.Size(396, 232);
            // 
            // tabHeader
            // 
            this.tabHeader.Controls.Add(this.lblTitle);
            this.tabHeader.Controls.Add(this.txtTitle);
            this.tabHeader.Controls.Add(this.txtHeader);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.Text = "表头";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(8, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(50, 20);
            this.lblTitle.Text = "标题：";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(60, 9);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(316, 21);
            // 
            // txtHeader
            // 
            this.txtHeader.Location = new System.Drawing.Point(8, 40);
            this.txtHeader.Multiline = true;
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new System.Drawing.Size(368, 150);
            // 
            // tabFooter
            // 
            this.tabFooter.Controls.Add(this.txtFooter);
            this.tabFooter.Name = "tabFooter";
            this.tabFooter.Text = "表尾";
            // 
            // txtFooter
            // 
            this.txtFooter.Location = new System.Drawing.Point(8, 9);
            this.txtFooter.Multiline = true;
            this.txtFooter.Name = "txtFooter";
            this.txtFooter.Size = new System.Drawing.Size(368, 181);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(256, 288);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(337, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormPrintTemplete
            // 
            this.ClientSize = new System.Drawing.Size(420, 360);
            this.Name = "FormPrintTemplete";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印模板";
            this.Load += new System.EventHandler(this.FormPrintTemplete_Load);
            this.contentPanel.ResumeLayout(false);
            this.tabTemplete.ResumeLayout(false);
            this.tabHeader.ResumeLayout(false);
            this.tabHeader.PerformLayout();
            this.tabFooter.ResumeLayout(false);
            this.tabFooter.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lblReceipt;
        private ComboBox cboReceipt;
        private TabControl tabTemplete;
        private TabPage tabHeader;
        private Label lblTitle;
        private TextBox txtTitle;
        private TextBox txtHeader;
        private TabPage tabFooter;
        private TextBox txtFooter;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
    }
}
