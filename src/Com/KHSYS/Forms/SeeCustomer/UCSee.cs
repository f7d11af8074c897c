/*
 * Lists public-pool customers in a read-only grid filtered by a keyword, and opens FormSeeCustomer
 * to add or edit one. The list loads when the control loads and on each search. OpenSee hands the
 * chosen record code to the dialog through the static CFService.cf_seeid and clears it right after
 * construction. The grid is reloaded only when the dialog returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.SeeCustomer;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;

namespace Com.KHSYS.Forms.SeeCustomer
{
    /// <summary>
    /// 公海客户列表：关键字查找，新增，双击修改
    /// </summary>
    public class UCSee : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public UCSee()
        {
            this.InitializeComponent();
            // 主窗体据此区分公海客户表
            FunctionParam.CurrentUseTable = "seecustomer";
            WinControl.SetDataGridViewStyle(dgvSee);
            dgvSee.AutoGenerateColumns = false;
            // Entries come in pairs of data property name and header text, and the loop reads them
            // two at a time, so the array length must stay even or columns[i + 1] runs past the
            // end.
            string[] columns = { "code", "编号", "name", "客户名称", "tel", "电话", "email", "电子邮件", "seesee", "跟进人", "remarks", "备注", "seeestablishdate", "建档日期" };
            for (int i = 0; i < columns.Length; i += 2)
            {
                WinControl.AddTextBoxColumn(columns[i], dgvSee, columns[i + 1], columns[i], 110, true);
            }
        }

        /// <summary>
        /// 按关键字（编号、名称或电话）载入
        /// </summary>
        private void LoadData(object sender, EventArgs e)
        {
            // Also called with a null sender from OpenSee, as well as from Load and the search
            // button; both arguments are ignored.
            dgvSee.DataSource = new SeeService().GetSeeList(tstKey.Text.Trim());
        }

        /// <summary>
        /// 打开公海客户窗口：code 为空新增，否则修改该记录；保存后刷新
        /// </summary>
        private void OpenSee(string code)
        {
            CFService.cf_seeid = code;
            // The form reads cf_seeid in its constructor, so the value must be set before this
            // line and can be cleared right after it.
            FormSeeCustomer frmSee = new FormSeeCustomer();
            // 复位：快捷栏的“公海客户”不设编号，应为新增
            CFService.cf_seeid = string.Empty;
            if (frmSee.ShowDialog() == DialogResult.OK)
            {
                LoadData(null, EventArgs.Empty);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly here.
            frmSee.Dispose();
        }

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            OpenSee(string.Empty);
        }

        private void dgvSee_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double-clicking the header opens nothing.
            if (e.RowIndex >= 0)
            {
                // The cast to DataRowView holds only while the grid is bound to a DataTable or
                // DataView; the code comes from the bound row, not from a visible cell.
                OpenSee(((DataRowView)dgvSee.Rows[e.RowIndex].DataBoundItem).Row["code"].ToString());
            }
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
            this.tsSee = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tstKey = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.dgvSee = new System.Windows.Forms.DataGridView();
            this.tsSee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSee)).BeginInit();
            this.SuspendLayout();
            // 
            // tsSee
            // 
            this.tsSee.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            new System.Windows.Forms.ToolStripSeparator(),
            this.tstKey,
            this.tsbSearch});
            this.tsSee.Name = "tsSee";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Text = "新增公海客户";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tstKey
            // 
            this.tstKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstKey.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            this.tstKey.Name = "tstKey";
            this.tstKey.Size = new System.Drawing.Size(150, 25);
            this.tstKey.ToolTipText = "编号、名称或电话";
            // 
            // tsbSearch
            // 
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Text = "搜索";
            this.tsbSearch.Click += new System.EventHandler(this.LoadData);
            // 
            // dgvSee
            // 
            this.dgvSee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSee.Name = "dgvSee";
            this.dgvSee.ReadOnly = true;
            this.dgvSee.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSee_CellDoubleClick);
            // 
            // UCSee
            // 
            this.Controls.Add(this.dgvSee);
            this.Controls.Add(this.tsSee);
            this.Name = "UCSee";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.LoadData);
            this.tsSee.ResumeLayout(false);
            this.tsSee.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSee)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip tsSee;
        private ToolStripButton tsbAdd;
        private ToolStripTextBox tstKey;
        private ToolStripButton tsbSearch;
        private DataGridView dgvSee;
    }
}
