/*
 * Dialog for setting the shared-file folder. On load it shows the current setting from
 * FileService, and the user can type or browse for a folder. The folder is saved only after it has
 * been created or found to exist. Success sets DialogResult to OK; any failure shows a message and
 * leaves the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BaseWinFrom;
using Com.APP.FileUpload.AppCode;

namespace Com.APP.FileUpload.Forms
{
    /// <summary>
    /// 共享资料设置：共享文件存放的目录
    /// </summary>
    public class FormAddPart : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormAddPart()
        {
            this.InitializeComponent();
        }

        #region 设置
        void FormAddPart_Load(object sender, EventArgs e)
        {
            txtFolder.Text = new FileService().GetFolderSetting();
        }

        void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser is disposed whether or not a folder was picked; the text box changes
            // only on OK.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtFolder.Text = dialog.SelectedPath;
            }
            dialog.Dispose();
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            string folder = txtFolder.Text.Trim();
            // Blank input is refused, so this dialog never stores the empty value that makes
            // AddFile use the program's files folder.
            if (folder.Length <= 0)
            {
                MessageBox.Show("请输入共享目录。", "共享资料设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // CreateDirectory does nothing for an existing folder and throws for an invalid or
                // inaccessible path. Any such exception is reported and stops the save before the
                // setting is written.
                Directory.CreateDirectory(folder);
            }
            catch (Exception)
            {
                MessageBox.Show("共享目录无法创建。", "共享资料设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // False from SetFolder means the parameter update did not succeed.
            if (!new FileService().SetFolder(folder))
            {
                MessageBox.Show("保存失败。", "共享资料设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MessageBox.Show("保存成功。", "共享资料设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Setting DialogResult closes the modal dialog and tells the caller the folder was
            // saved.
            this.DialogResult = DialogResult.OK;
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
            this.lbFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new Glass.GlassButton();
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lbFolder);
            this.contentPanel.Controls.Add(this.txtFolder);
            this.contentPanel.Controls.Add(this.btnBrowse);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(416, 117);
            // 
            // lbFolder
            // 
            this.lbFolder.Location = new System.Drawing.Point(12, 24);
            this.lbFolder.Name = "lbFolder";
            this.lbFolder.Size = new System.Drawing.Size(70, 21);
            this.lbFolder.Text = "共享目录：";
            this.lbFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(88, 24);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(240, 21);
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnBrowse.Location = new System.Drawing.Point(334, 22);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(71, 26);
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(253, 76);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(334, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormAddPart
            // 
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.Name = "FormAddPart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "共享资料设置";
            this.Load += new System.EventHandler(this.FormAddPart_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbFolder;
        private TextBox txtFolder;
        private Glass.GlassButton btnBrowse;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
    }
}
