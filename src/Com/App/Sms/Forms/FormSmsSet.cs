/*
 * Maintains the SMS templates. A list box bound to the service's template table feeds an editor of
 * title and content, and _tid records which template the editor holds. New clears _tid so Save
 * creates a template, while selecting a row sets _tid so Save updates that row and Delete can
 * remove it. One SmsService instance serves every call, and after each successful save or delete
 * the list is rebound and the editor reset.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.App.Sms.AppCode;

namespace Com.App.Sms.Forms
{
    /// <summary>
    /// 短信模板设置
    /// </summary>
    public class FormSmsSet : BaseForm
    {
        /// <summary>
        /// 正在编辑的模板编号，空为新模板
        /// </summary>
        private string _tid = string.Empty;
        private SmsService service = new SmsService();
        private System.ComponentModel.IContainer components = null;

        public FormSmsSet()
        {
            this.InitializeComponent();
        }

        #region 模板列表
        void FormSmsSet_Load(object sender, EventArgs e)
        {
            LoadTemplates();
        }

        private void LoadTemplates()
        {
            // The handler is detached while rebinding, so setting DataSource and the -1 index
            // cannot load a row into the editor.
            lstTemplate.SelectedIndexChanged -= this.lstTemplate_SelectedIndexChanged;
            lstTemplate.DisplayMember = "title";
            lstTemplate.DataSource = service.GetTemplateList();
            lstTemplate.SelectedIndex = -1;
            lstTemplate.SelectedIndexChanged += this.lstTemplate_SelectedIndexChanged;
            // Leaves the editor blank, with _tid empty, after every reload.
            btnNew_Click(null, null);
        }

        void lstTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows of the bound DataTable arrive as DataRowView. With no selection this is null
            // and the editor keeps its contents.
            DataRowView row = lstTemplate.SelectedItem as DataRowView;
            if (row != null)
            {
                _tid = row["tid"].ToString();
                txtTitle.Text = row["title"].ToString();
                txtContent.Text = row["content"].ToString();
            }
        }
        #endregion

        #region 新增、保存、删除
        void btnNew_Click(object sender, EventArgs e)
        {
            _tid = string.Empty;
            txtTitle.Text = txtContent.Text = string.Empty;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            if (txtTitle.Text.Trim().Length <= 0 || txtContent.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入模板名称和内容。", "短信模板设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only a positive result counts as saved; otherwise no message appears and the editor
            // keeps its text.
            if (service.SaveTemplate(_tid, txtTitle.Text.Trim(), txtContent.Text.Trim()) > 0)
            {
                MessageBox.Show("保存成功。", "短信模板设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                LoadTemplates();
            }
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            // With no template loaded, the confirmation dialog is not shown at all.
            if (_tid.Length > 0 && MessageBox.Show("确定删除该模板吗？", "短信模板设置", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                service.DeleteTemplate(_tid);
                LoadTemplates();
            }
        }

        void btnClose_Click(object sender, EventArgs e)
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
            this.lstTemplate = new System.Windows.Forms.ListBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lbContent = new System.Windows.Forms.Label();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.btnNew = new Glass.GlassButton();
            this.btnSave = new Glass.GlassButton();
            this.btnDelete = new Glass.GlassButton();
            this.btnClose = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.btnDelete);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnNew);
            this.contentPanel.Controls.Add(this.txtContent);
            this.contentPanel.Controls.Add(this.lbContent);
            this.contentPanel.Controls.Add(this.txtTitle);
            this.contentPanel.Controls.Add(this.lbTitle);
            this.contentPanel.Controls.Add(this.lstTemplate);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(556, 307);
            // 
            // lstTemplate
            // 
            this.lstTemplate.ItemHeight = 12;
            this.lstTemplate.Location = new System.Drawing.Point(15, 15);
            this.lstTemplate.Name = "lstTemplate";
            this.lstTemplate.Size = new System.Drawing.Size(160, 244);
            this.lstTemplate.TabIndex = 0;
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(185, 15);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(70, 23);
            this.lbTitle.Text = "模板名称：";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(261, 15);
            this.txtTitle.MaxLength = 100;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(275, 21);
            this.txtTitle.TabIndex = 1;
            // 
            // lbContent
            // 
            this.lbContent.Location = new System.Drawing.Point(185, 50);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new System.Drawing.Size(70, 23);
            this.lbContent.Text = "模板内容：";
            this.lbContent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(261, 50);
            this.txtContent.MaxLength = 1000;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContent.Size = new System.Drawing.Size(275, 209);
            this.txtContent.TabIndex = 2;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnNew.Location = new System.Drawing.Point(222, 270);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(71, 26);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "新增(&N)";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(303, 270);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnDelete.Location = new System.Drawing.Point(384, 270);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(71, 26);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnClose.Location = new System.Drawing.Point(465, 270);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 26);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭(&X)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormSmsSet
            // 
            this.ClientSize = new System.Drawing.Size(560, 340);
            this.Name = "FormSmsSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "短信模板设置";
            this.Load += new System.EventHandler(this.FormSmsSet_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private ListBox lstTemplate;
        private Label lbTitle;
        private TextBox txtTitle;
        private Label lbContent;
        private TextBox txtContent;
        private Glass.GlassButton btnNew;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnDelete;
        private Glass.GlassButton btnClose;
    }
}
