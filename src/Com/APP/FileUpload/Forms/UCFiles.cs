/*
 * Lists shared files in a grid and lets users add, open and refresh them. On load it defines four
 * read-only columns bound by name to fileupload fields, then BindFiles pulls the records through
 * FileService. Every add and refresh rebinds the grid. Opening reads the current row's stored
 * path, checks the file still exists, and passes it to QCommon.openFile.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Com.APP.FileUpload.AppCode;
using GPZ.AppCommons.Common;

namespace Com.APP.FileUpload.Forms
{
    /// <summary>
    /// 共享资料：大家共享的文件，添加、列出、打开
    /// </summary>
    public class UCFiles : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public UCFiles()
        {
            this.InitializeComponent();
        }

        #region 文件
        void UCFiles_Load(object sender, EventArgs e)
        {
            // Columns are added by hand because AutoGenerateColumns is off; each binds to the
            // fileupload field of the same name.
            WinControl.SetDataGridViewStyle(dgvFiles);
            WinControl.AddTextBoxColumn("filename", dgvFiles, "文件名", "filename", 260, true);
            WinControl.AddTextBoxColumn("filesize", dgvFiles, "大小(字节)", "filesize", 90, true);
            WinControl.AddTextBoxColumn("username", dgvFiles, "上传人", "username", 90, true);
            WinControl.AddTextBoxColumn("uploadtime", dgvFiles, "上传时间", "uploadtime", 140, true);
            BindFiles();
        }

        void BindFiles()
        {
            // Each call replaces the data source with a fresh query, so the grid shows the table
            // as it stands now.
            dgvFiles.DataSource = new FileService().GetFiles();
        }

        /// <summary>
        /// 添加文件
        /// </summary>
        public void AddFile(string path)
        {
            // Zero affected rows counts as failure. The grid is rebound in either case, so a
            // partial result is still shown.
            if (new FileService().AddFile(path) <= 0)
            {
                MessageBox.Show("添加失败。", "共享资料", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            BindFiles();
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                AddFile(dialog.FileName);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// 打开选中的文件
        /// </summary>
        void btnOpen_Click(object sender, EventArgs e)
        {
            if (dgvFiles.CurrentRow == null)
            {
                MessageBox.Show("请选择文件。", "共享资料", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The path comes from the bound row's filepath field, which has no grid column.
            string path = ((DataRowView)dgvFiles.CurrentRow.DataBoundItem).Row["filepath"].ToString();
            // A record can point at a file that has since been moved or deleted, so existence is
            // checked before opening.
            if (!File.Exists(path))
            {
                MessageBox.Show("文件不存在：" + path, "共享资料", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            QCommon.openFile(path);
        }

        void dgvFiles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks give RowIndex -1 and are ignored. A data-row double-click opens
            // the current row, which the click has just selected.
            if (e.RowIndex >= 0)
            {
                btnOpen_Click(sender, e);
            }
        }

        void btnRefresh_Click(object sender, EventArgs e)
        {
            BindFiles();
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
            this.panelTool = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dgvFiles = new System.Windows.Forms.DataGridView();
            this.panelTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTool
            // 
            this.panelTool.Controls.Add(this.btnAdd);
            this.panelTool.Controls.Add(this.btnOpen);
            this.panelTool.Controls.Add(this.btnRefresh);
            this.panelTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new System.Drawing.Size(700, 32);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 24);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 24);
            this.btnOpen.Text = "打开";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 24);
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dgvFiles
            // 
            this.dgvFiles.AutoGenerateColumns = false;
            this.dgvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFiles.Name = "dgvFiles";
            this.dgvFiles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFiles_CellDoubleClick);
            // 
            // UCFiles
            // 
            this.Controls.Add(this.dgvFiles);
            this.Controls.Add(this.panelTool);
            this.Name = "UCFiles";
            this.Size = new System.Drawing.Size(700, 450);
            this.Load += new System.EventHandler(this.UCFiles_Load);
            this.panelTool.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).EndInit();
            this.ResumeLayout(false);
        }

        private FlowLayoutPanel panelTool;
        private Button btnAdd;
        private Button btnOpen;
        private Button btnRefresh;
        private DataGridView dgvFiles;
    }
}
