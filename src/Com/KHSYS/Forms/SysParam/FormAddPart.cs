/*
 * Lets the user rename module toolbar groups and toggle whether each is shown. On load it reads
 * the param_group rows with editable '0' from common_parameter, adds an isflag column based on
 * flag for the checkbox column, and binds the table to the grid. Saving commits any pending grid
 * edit and rejects a blank name. It then writes flag, the trimmed name and the modify time back
 * one row at a time, keyed on tid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BaseWinFrom;
using GPZ.AppCommons.Common;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.Forms.SysParam
{
    /// <summary>
    /// 菜单设置：模块工具栏的分组（common_parameter 中的 param_group），显示与否及名称；下次登录生效
    /// </summary>
    public class FormAddPart : BaseForm
    {
        /// <summary>
        /// 打开方式（主窗体为 "2"，简洁窗体为 "编辑"）：都是编辑已有分组
        /// </summary>
        public string act = string.Empty;
        private DataTable dtGroups;
        private System.ComponentModel.IContainer components = null;

        public FormAddPart()
        {
            this.InitializeComponent();
        }

        #region 菜单
        void FormAddPart_Load(object sender, EventArgs e)
        {
            WinControl.SetDataGridViewStyle_nosort(dgvGroups);
            WinControl.AddCheckBoxColumn("isflag", dgvGroups, "显示", "isflag", 50, true, false);
            WinControl.AddTextBoxColumn("paramvalue", dgvGroups, "名称", "paramvalue", 120, true);
            WinControl.AddTextBoxColumn("paramgroup", dgvGroups, "模块", "paramgroup", 260, true);
            // The name column is made editable explicitly after it is added.
            dgvGroups.Columns["paramvalue"].ReadOnly = false;
            // The rows are shown highest tid first.
            dtGroups = new BusinessRule().SearchList("select tid,flag,paramvalue,paramgroup from common_parameter where paramkey='param_group' and editable='0' order by tid desc");
            // The checkbox column binds isflag, and the save loop casts it to bool and writes 1 or
            // 0 into flag, so every row must hold a bool there.
            WinControl.AddBoolColumn(dtGroups, "isflag", "flag");
            dgvGroups.DataSource = dtGroups;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // EndEdit and EndCurrentEdit push a cell still being edited into dtGroups; without
            // them the last name typed or box ticked would not be saved.
            dgvGroups.EndEdit();
            this.BindingContext[dtGroups].EndCurrentEdit();
            // A single blank name, after trimming, blocks the whole save before anything is
            // written.
            if (dtGroups.Select().Any(r => r["paramvalue"].ToString().Trim().Length <= 0))
            {
                MessageBox.Show("请输入菜单名称。", "菜单设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            BusinessRule rule = new BusinessRule();
            foreach (DataRow row in dtGroups.Rows)
            {
                // Every row is written, changed or not, with @p0, @p1 and @p2 bound in argument
                // order to tid, the 1 or 0 flag and the trimmed name.
                rule.ExecuteDatabase("update common_parameter set flag=@p1,paramvalue=@p2,modifytime=now() where tid=@p0",
                    row["tid"], (bool)row["isflag"] ? 1 : 0, row["paramvalue"].ToString().Trim());
            }
            // This form does not refresh the toolbar itself; the message tells the user to log in
            // again.
            MessageBox.Show("保存成功，重新登录后生效。", "菜单设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
            this.dgvGroups = new System.Windows.Forms.DataGridView();
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.dgvGroups);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(496, 317);
            // 
            // dgvGroups
            // 
            this.dgvGroups.AutoGenerateColumns = false;
            this.dgvGroups.Location = new System.Drawing.Point(12, 12);
            this.dgvGroups.Name = "dgvGroups";
            this.dgvGroups.Size = new System.Drawing.Size(472, 256);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(332, 280);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(413, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormAddPart
            // 
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.Name = "FormAddPart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "菜单设置";
            this.Load += new System.EventHandler(this.FormAddPart_Load);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView dgvGroups;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
    }
}
