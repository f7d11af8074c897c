/*
 * List page for plans and notices. It binds the grid to NoticeService rows whose TYPE is not
 * '系统消息', with the latest reminder date first, on load and again after each saved dialog. The
 * toolbar button opens FormNotice in add mode, and a row double-click opens it in edit mode with
 * that row's id. OpenNotice runs the dialog modally, reloads only on OK, and then disposes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Notice;
using GPZ.AppCommons.Common;

namespace Com.KHSYS.Forms.Notice
{
    /// <summary>
    /// 计划系统：计划与通知列表，双击打开一条
    /// </summary>
    public class UCNotice_ : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public UCNotice_()
        {
            this.InitializeComponent();
        }

        #region 列表
        /// <summary>
        /// 列出系统消息以外的计划与通知，提醒日期近的在前
        /// </summary>
        public void LoadNotice()
        {
            // Columns are cleared first because each refresh adds the full set of columns again.
            dgvNotice.Columns.Clear();
            dgvNotice.AutoGenerateColumns = false;
            // The result must carry zt and username as well as the displayed notice fields; ties
            // on establishdate fall back to the higher id first.
            dgvNotice.DataSource = new NoticeService().GetNoticeList("TYPE<>'系统消息' order by establishdate desc,id desc");
            WinControl.SetDataGridViewStyle(dgvNotice);
            WinControl.AddTextBoxColumn("establishdate", dgvNotice, "提醒日期", "establishdate", 100, true);
            WinControl.AddTextBoxColumn("TYPE", dgvNotice, "类型", "TYPE", 80, true);
            WinControl.AddTextBoxColumn("name", dgvNotice, "标题", "name", 200, true, DataGridViewAutoSizeColumnMode.Fill, DataGridViewContentAlignment.MiddleLeft);
            WinControl.AddTextBoxColumn("tel", dgvNotice, "电话", "tel", 110, true);
            WinControl.AddTextBoxColumn("zt", dgvNotice, "状态", "zt", 70, true);
            WinControl.AddTextBoxColumn("username", dgvNotice, "创建人", "username", 80, true);
            WinControl.SetDataGridViewColumnSortMode(dgvNotice);
        }

        void UCNotice__Load(object sender, EventArgs e)
        {
            LoadNotice();
        }

        /// <summary>
        /// 新建计划
        /// </summary>
        void tsbAdd_Click(object sender, EventArgs e)
        {
            OpenNotice("add", string.Empty);
        }

        /// <summary>
        /// 打开所点的一条，保存后刷新
        /// </summary>
        void dgvNotice_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the header row was double-clicked, so nothing opens.
            if (e.RowIndex >= 0)
            {
                // The bound item is a DataRowView over the DataTable; its id becomes the tid that
                // FormNotice loads and saves against.
                OpenNotice("edit", ((DataRowView)dgvNotice.Rows[e.RowIndex].DataBoundItem).Row["id"].ToString());
            }
        }

        private void OpenNotice(string flag, string tid)
        {
            FormNotice frmNotice = new FormNotice();
            frmNotice.flag = flag;
            frmNotice.tid = tid;
            // Cancelling or closing the dialog leaves the list unchanged.
            if (frmNotice.ShowDialog() == DialogResult.OK)
            {
                LoadNotice();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            frmNotice.Dispose();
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
            this.tsNotice = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.dgvNotice = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotice)).BeginInit();
            this.tsNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsNotice
            // 
            this.tsNotice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbAdd });
            this.tsNotice.Name = "tsNotice";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Text = "新建计划";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // dgvNotice
            // 
            this.dgvNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNotice.Name = "dgvNotice";
            this.dgvNotice.ReadOnly = true;
            this.dgvNotice.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotice_CellDoubleClick);
            // 
            // UCNotice_
            // 
            this.Controls.Add(this.dgvNotice);
            this.Controls.Add(this.tsNotice);
            this.Name = "UCNotice_";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.UCNotice__Load);
            this.tsNotice.ResumeLayout(false);
            this.tsNotice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip tsNotice;
        private ToolStripButton tsbAdd;
        private DataGridView dgvNotice;
    }
}
