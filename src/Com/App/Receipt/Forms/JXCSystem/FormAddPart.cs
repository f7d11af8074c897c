/*
 * Lets the user pick an option kind from JXCService.OptionTypes, see the stored options of that
 * kind, add a new name or delete the selected one. After each successful add or delete, the
 * combo's selection handler runs again to rebind the list box from the service. The list box shows
 * "optionname" and uses "tid" as its value, so a delete passes the row id, not the name.
 */
using System;
using System.Windows.Forms;
using BaseWinFrom;
using Com.App.Receipt.AppCode.JXCSystem;

namespace Com.App.Receipt.Forms.JXCSystem
{
    /// <summary>
    /// 进销存选项：往来单位、仓库、计量单位的添加与删除
    /// </summary>
    public class FormAddPart : BaseForm
    {
        /// <summary>
        /// 打开方式（调用方给 "1" 或 "新建"：打开即可添加）
        /// </summary>
        public string act = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public FormAddPart()
        {
            this.InitializeComponent();
            this.cboType.Items.AddRange(JXCService.OptionTypes);
            // Setting index 0 fires cboType_SelectedIndexChanged, which InitializeComponent has
            // already wired, so the list is filled before the form shows. An empty OptionTypes
            // would throw here.
            this.cboType.SelectedIndex = 0;
        }

        #region 选项
        void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lstOptions.DataSource = new JXCService().GetOptions(this.cboType.Text);
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.txtName.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A result of zero or less is treated as an existing name, and the text box keeps its
            // text so the user can correct it.
            if (new JXCService().SaveOption(this.cboType.Text, this.txtName.Text.Trim()) <= 0)
            {
                MessageBox.Show("该选项已存在。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.txtName.Text = string.Empty;
            this.cboType_SelectedIndexChanged(sender, e);
        }

        void btnDel_Click(object sender, EventArgs e)
        {
            // With no row selected, SelectedValue is null and nothing happens. Otherwise the value
            // is the row's "tid", because that column is the ValueMember.
            if (this.lstOptions.SelectedValue != null)
            {
                new JXCService().DeleteOption(this.lstOptions.SelectedValue.ToString());
                this.cboType_SelectedIndexChanged(sender, e);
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
            this.cboType = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnAdd = new Glass.GlassButton();
            this.lstOptions = new System.Windows.Forms.ListBox();
            this.btnDel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.cboType);
            this.contentPanel.Controls.Add(this.txtName);
            this.contentPanel.Controls.Add(this.btnAdd);
            this.contentPanel.Controls.Add(this.lstOptions);
            this.contentPanel.Controls.Add(this.btnDel);
            this.contentPanel.Size = new System.Drawing.Size(340, 289);
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Location = new System.Drawing.Point(15, 15);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(90, 20);
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(113, 15);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(130, 21);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnAdd.Location = new System.Drawing.Point(252, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(71, 26);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstOptions
            // 
            this.lstOptions.DisplayMember = "optionname";
            this.lstOptions.ValueMember = "tid";
            this.lstOptions.Location = new System.Drawing.Point(15, 48);
            this.lstOptions.Name = "lstOptions";
            this.lstOptions.Size = new System.Drawing.Size(228, 220);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnDel.Location = new System.Drawing.Point(252, 48);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(71, 26);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // FormAddPart
            // 
            this.ClientSize = new System.Drawing.Size(340, 320);
            this.Name = "FormAddPart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "进销存选项";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private ComboBox cboType;
        private TextBox txtName;
        private Glass.GlassButton btnAdd;
        private ListBox lstOptions;
        private Glass.GlassButton btnDel;
    }
}
