/*
 * Read-only list of notices whose isShow is 'Y', newest first. On load it binds the NoticeService
 * rows and builds its own columns. Double-clicking a row pops up that notice's content in a
 * message box, with the title taken from the row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Notice;
using GPZ.AppCommons.Common;

namespace Com.KHSYS.Forms.Message
{
    /// <summary>
    /// 消息中心：显示中的消息，新的在前，双击查看内容
    /// </summary>
    public class UCMessage : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public UCMessage()
        {
            this.InitializeComponent();
        }

        #region 列表
        void UCMessage_Load(object sender, EventArgs e)
        {
            // Set before binding so only the four columns added below appear, rather than one for
            // every field in the table.
            dgvMessage.AutoGenerateColumns = false;
            // The filter text carries its own ordering: newest datecreated first, and for equal
            // times the higher id first.
            dgvMessage.DataSource = new NoticeService().GetNoticeList("isShow='Y' order by datecreated desc,id desc");
            WinControl.SetDataGridViewStyle(dgvMessage);
            WinControl.AddTextBoxColumn("datecreated", dgvMessage, "时间", "datecreated", 140, true);
            WinControl.AddTextBoxColumn("TYPE", dgvMessage, "类型", "TYPE", 80, true);
            WinControl.AddTextBoxColumn("name", dgvMessage, "标题", "name", 200, true);
            // The content column fills whatever width is left and is left-aligned.
            WinControl.AddTextBoxColumn("Content", dgvMessage, "内容", "Content", 300, true, DataGridViewAutoSizeColumnMode.Fill, DataGridViewContentAlignment.MiddleLeft);
            WinControl.SetDataGridViewColumnSortMode(dgvMessage);
        }

        /// <summary>
        /// 显示所点消息的标题与内容
        /// </summary>
        void dgvMessage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the header row gives a RowIndex of -1, which is skipped.
            if (e.RowIndex >= 0)
            {
                // The bound source is a DataTable, so each row item is a DataRowView; its row must
                // also carry a tel field even though no tel column is shown.
                DataRow row = ((DataRowView)dgvMessage.Rows[e.RowIndex].DataBoundItem).Row;
                // Example: name "Call {tel}" with tel "123" gives the title "Call 123".
                MessageBox.Show(row["Content"].ToString(), row["name"].ToString().Replace("{tel}", row["tel"].ToString()), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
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
            this.dgvMessage = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMessage
            // 
            this.dgvMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMessage.Name = "dgvMessage";
            this.dgvMessage.ReadOnly = true;
            this.dgvMessage.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMessage_CellDoubleClick);
            // 
            // UCMessage
            // 
            this.Controls.Add(this.dgvMessage);
            this.Name = "UCMessage";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.UCMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessage)).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView dgvMessage;
    }
}
