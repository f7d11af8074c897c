/*
 * Dialog that creates or edits one work plan, chosen by the public act and tid fields, which the
 * caller sets before showing it. In edit mode ("2"), Load fills the fields from the plan with id
 * tid. Save requires a title and passes tid, or null for a new plan, to SaveWorkPlan, which picks
 * insert or update from that value. A successful save sets DialogResult to OK so the caller can
 * reload.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.APP.WorkPlan.AppCode;
using GPZ.AppCommons;

namespace Com.APP.WorkPlan.Forms.NewSys
{
    /// <summary>
    /// 新建或修改工作计划
    /// </summary>
    public class FormWorkPlan : BaseForm
    {
        #region 参数
        /// <summary>
        /// 1：新建；2：修改 tid 所指的一条
        /// </summary>
        public string act = "1";
        /// <summary>
        /// 修改时的计划编号
        /// </summary>
        public string tid = string.Empty;
        #endregion

        private System.ComponentModel.IContainer components = null;

        public FormWorkPlan()
        {
            this.InitializeComponent();
        }

        #region 事件
        void FormWorkPlan_Load(object sender, EventArgs e)
        {
            // Any act other than "2" leaves the fields blank, so new-plan mode needs no tid.
            if (!act.Equals("2"))
            {
                return;
            }
            // With act "2" and an empty tid, the query returns every plan and the first (newest)
            // one is shown.
            DataTable dt = new WorkPlanService().GetWorkPlanList(tid);
            if (dt != null && dt.Rows.Count > 0)
            {
                txtTitle.Text = dt.Rows[0]["title"].ToString();
                dtpDate.Value = Convert.ToDateTime(dt.Rows[0]["plandate"]);
                txtContent.Text = dt.Rows[0]["content"].ToString();
            }
        }

        /// <summary>
        /// 标题必填，保存后返回 OK
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (txtTitle.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入计划标题。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Null for a new plan is what makes SaveWorkPlan insert. The title is saved trimmed,
            // the content as typed, and the user name is taken from FunctionParam.
            if (new WorkPlanService().SaveWorkPlan(act.Equals("2") ? tid : null, txtTitle.Text.Trim(), dtpDate.Value, txtContent.Text, FunctionParam.UserName) <= 0)
            {
                MessageBox.Show("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting OK closes the dialog and tells the list to reload.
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lbDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lbContent = new System.Windows.Forms.Label();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.txtContent);
            this.contentPanel.Controls.Add(this.lbContent);
            this.contentPanel.Controls.Add(this.dtpDate);
            this.contentPanel.Controls.Add(this.lbDate);
            this.contentPanel.Controls.Add(this.txtTitle);
            this.contentPanel.Controls.Add(this.lbTitle);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(416, 287);
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(20, 20);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(70, 23);
            this.lbTitle.Text = "计划标题：";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(96, 20);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(290, 21);
            this.txtTitle.TabIndex = 0;
            // 
            // lbDate
            // 
            this.lbDate.Location = new System.Drawing.Point(20, 52);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(70, 23);
            this.lbDate.Text = "计划日期：";
            this.lbDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(96, 52);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 21);
            this.dtpDate.TabIndex = 1;
            // 
            // lbContent
            // 
            this.lbContent.Location = new System.Drawing.Point(20, 84);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new System.Drawing.Size(70, 23);
            this.lbContent.Text = "计划内容：";
            this.lbContent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(96, 84);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContent.Size = new System.Drawing.Size(290, 140);
            this.txtContent.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(234, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "保存(&S)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(315, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormWorkPlan
            // 
            this.ClientSize = new System.Drawing.Size(420, 320);
            this.Name = "FormWorkPlan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工作计划";
            this.Load += new System.EventHandler(this.FormWorkPlan_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbTitle;
        private TextBox txtTitle;
        private Label lbDate;
        private DateTimePicker dtpDate;
        private Label lbContent;
        private TextBox txtContent;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
