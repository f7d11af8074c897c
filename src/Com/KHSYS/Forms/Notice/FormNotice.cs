/*
 * Dialog that creates or edits one plan or notice record through NoticeService. The caller sets
 * flag, and tid when flag is "edit", before showing it. In edit mode, Load fills the fields from
 * that record and Save writes back against tid. Any other flag starts blank and saves with a null
 * id. Save requires a title and a ticked reminder date, stamps the current user name, and treats a
 * result of 0 or less as failure.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Notice;
using GPZ.AppCommons;

namespace Com.KHSYS.Forms.Notice
{
    /// <summary>
    /// 新建或修改计划、通知
    /// </summary>
    public class FormNotice : BaseForm
    {
        #region 参数
        /// <summary>
        /// add：新建计划；notice_notice：新建通知；edit：修改 tid 所指的一条
        /// </summary>
        public string flag = "add";
        /// <summary>
        /// 修改时的通知编号
        /// </summary>
        public string tid = string.Empty;
        #endregion

        private System.ComponentModel.IContainer components = null;

        public FormNotice()
        {
            this.InitializeComponent();
        }

        #region 事件
        /// <summary>
        /// 修改时读出原内容；新建通知时类型为“通知”
        /// </summary>
        void FormNotice_Load(object sender, EventArgs e)
        {
            // Runs for every flag, so in edit mode this default is overwritten by the stored TYPE
            // a few lines below.
            cbxType.Text = flag.Equals("notice_notice") ? "通知" : "日常";
            if (!flag.Equals("edit"))
            {
                return;
            }
            DataTable dt = new NoticeService().GetNotice(tid);
            // If tid matches no row, the fields stay blank, but a later save still passes tid.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                txtName.Text = row["name"].ToString();
                cbxType.Text = row["TYPE"].ToString();
                txtTel.Text = row["tel"].ToString();
                // A null establishdate leaves the picker unticked, so the user must tick a date
                // before the save check lets it through.
                dtpDate.Checked = row["establishdate"] != DBNull.Value;
                if (dtpDate.Checked)
                {
                    dtpDate.Value = Convert.ToDateTime(row["establishdate"]);
                }
                txtContent.Text = row["Content"].ToString();
                // Only the string "1" counts as stopped.
                chkStop.Checked = row["ISSTOP"].ToString().Equals("1");
            }
        }

        /// <summary>
        /// 标题与提醒日期必填，保存后返回 OK
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入标题。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!dtpDate.Checked)
            {
                MessageBox.Show("请选择提醒日期。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            NoticeService service = new NoticeService();
            // Every flag except edit passes a null id. dtpDate.Value still holds a time of day
            // even though the picker shows only the date.
            if (service.SaveNotice(flag.Equals("edit") ? tid : null, txtName.Text.Trim(), cbxType.Text, txtTel.Text.Trim(), dtpDate.Value, txtContent.Text, chkStop.Checked, FunctionParam.UserName) <= 0)
            {
                MessageBox.Show("保存失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Closes the modal dialog, and the caller refreshes its list on OK.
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

        /// <summary>
        /// cbxType is a DropDownList, so only the listed types can be picked. ShowCheckBox gives
        /// dtpDate the Checked state used as "date set".
        /// </summary>
        private void InitializeComponent()
        {
            this.lbName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lbType = new System.Windows.Forms.Label();
            this.cbxType = new System.Windows.Forms.ComboBox();
            this.lbTel = new System.Windows.Forms.Label();
            this.txtTel = new System.Windows.Forms.TextBox();
            this.lbDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lbContent = new System.Windows.Forms.Label();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.chkStop = new System.Windows.Forms.CheckBox();
            this.btnOK = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.chkStop);
            this.contentPanel.Controls.Add(this.txtContent);
            this.contentPanel.Controls.Add(this.lbContent);
            this.contentPanel.Controls.Add(this.dtpDate);
            this.contentPanel.Controls.Add(this.lbDate);
            this.contentPanel.Controls.Add(this.txtTel);
            this.contentPanel.Controls.Add(this.lbTel);
            this.contentPanel.Controls.Add(this.cbxType);
            this.contentPanel.Controls.Add(this.lbType);
            this.contentPanel.Controls.Add(this.txtName);
            this.contentPanel.Controls.Add(this.lbName);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(416, 307);
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(20, 20);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(70, 23);
            this.lbName.Text = "标　　题：";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(290, 21);
            this.txtName.TabIndex = 0;
            // 
            // lbType
            // 
            this.lbType.Location = new System.Drawing.Point(20, 52);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(70, 23);
            this.lbType.Text = "类　　型：";
            this.lbType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxType
            // 
            this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxType.Items.AddRange(new object[] { "日常", "通知", "公告", "库存", "Bug修正", "其它" });
            this.cbxType.Location = new System.Drawing.Point(96, 52);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(110, 20);
            this.cbxType.TabIndex = 1;
            // 
            // lbTel
            // 
            this.lbTel.Location = new System.Drawing.Point(206, 52);
            this.lbTel.Name = "lbTel";
            this.lbTel.Size = new System.Drawing.Size(60, 23);
            this.lbTel.Text = "电话：";
            this.lbTel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTel
            // 
            this.txtTel.Location = new System.Drawing.Point(266, 52);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(120, 21);
            this.txtTel.TabIndex = 2;
            // 
            // lbDate
            // 
            this.lbDate.Location = new System.Drawing.Point(20, 84);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(70, 23);
            this.lbDate.Text = "提醒日期：";
            this.lbDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(96, 84);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ShowCheckBox = true;
            this.dtpDate.Size = new System.Drawing.Size(130, 21);
            this.dtpDate.TabIndex = 3;
            // 
            // chkStop
            // 
            this.chkStop.Location = new System.Drawing.Point(266, 84);
            this.chkStop.Name = "chkStop";
            this.chkStop.Size = new System.Drawing.Size(100, 23);
            this.chkStop.TabIndex = 4;
            this.chkStop.Text = "停止提醒";
            // 
            // lbContent
            // 
            this.lbContent.Location = new System.Drawing.Point(20, 116);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new System.Drawing.Size(70, 23);
            this.lbContent.Text = "内　　容：";
            this.lbContent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(96, 116);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContent.Size = new System.Drawing.Size(290, 120);
            this.txtContent.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnOK.Location = new System.Drawing.Point(234, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "保存(&S)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(315, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormNotice
            // 
            this.ClientSize = new System.Drawing.Size(420, 340);
            this.Name = "FormNotice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "计划与通知";
            this.Load += new System.EventHandler(this.FormNotice_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbName;
        private TextBox txtName;
        private Label lbType;
        private ComboBox cbxType;
        private Label lbTel;
        private TextBox txtTel;
        private Label lbDate;
        private DateTimePicker dtpDate;
        private Label lbContent;
        private TextBox txtContent;
        private CheckBox chkStop;
        private Glass.GlassButton btnOK;
        private Glass.GlassButton btnCancel;
    }
}
