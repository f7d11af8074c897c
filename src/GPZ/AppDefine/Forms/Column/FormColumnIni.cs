/*
 * Shows a progress label while InitTable runs for each table that has catalogued fields, then sets
 * DialogResult to OK, which closes the dialog. The work runs on the UI thread inside the Shown
 * handler, so the label has to be repainted by hand between tables.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using GPZ.AppDefine.AppCode;

namespace GPZ.AppDefine.Forms.Column
{
    /// <summary>
    /// 字段初始化：启动时（BindToolBar = Y）按字段设置建出缺少的自定义表和列，完成后自行关闭
    /// </summary>
    public class FormColumnIni : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public FormColumnIni()
        {
            this.InitializeComponent();
        }

        #region 初始化
        void FormColumnIni_Shown(object sender, EventArgs e)
        {
            DefineService service = new DefineService();
            DataTable dt = service.GetTables();
            foreach (DataRow row in dt == null ? new DataRow[0] : dt.Select())
            {
                lblInfo.Text = "正在初始化：" + row["tablename"];
                // Forces an immediate repaint; without it the label would not change until the
                // loop ended.
                lblInfo.Refresh();
                service.InitTable(row["tablename"].ToString());
            }
            this.DialogResult = DialogResult.OK;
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblInfo);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 67);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 20);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(312, 23);
            this.lblInfo.Text = "正在初始化字段……";
            // 
            // FormColumnIni
            // 
            this.ClientSize = new System.Drawing.Size(340, 100);
            this.Name = "FormColumnIni";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "字段初始化";
            this.Shown += new System.EventHandler(this.FormColumnIni_Shown);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Label lblInfo;
    }
}
