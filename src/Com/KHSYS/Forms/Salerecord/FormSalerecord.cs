/*
 * Dialog for one sales record, built from FormEditBase rows. On load it takes one of three paths.
 * A non-empty tid loads that record. The static flag "toolSeeCustomer_Click" prefills the customer
 * from SalerecordService.seeid. Any other case leaves a blank form. SaveData validates the input,
 * then passes tid, seeid and the field values to SaveSalerecord.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Salerecord;

namespace Com.KHSYS.Forms.Salerecord
{
    /// <summary>
    /// 销售记录：按 SalerecordService.flag 新建（"toolSeeCustomer_Click" 时客户为 seeid 所指客户），
    /// tid 不为空时修改该记录；确定保存
    /// </summary>
    public class FormSalerecord : FormEditBase
    {
        /// <summary>
        /// 要修改的记录；空为新建
        /// </summary>
        public string tid = string.Empty;
        /// <summary>
        /// This is the customer id sent with the save. It comes from the loaded record or from the
        /// static service field, and stays empty otherwise.
        /// </summary>
        private string seeid = string.Empty;

        public FormSalerecord()
        {
            this.InitializeComponent();
        }

        #region 读取与保存
        void FormSalerecord_Load(object sender, EventArgs e)
        {
            SalerecordService service = new SalerecordService();
            // The database is queried only when a tid was given. A tid that matches no row falls
            // through to the flag check below.
            DataTable dt = this.tid.Length > 0 ? service.GetSalerecord(this.tid) : null;
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                this.seeid = row["seeid"].ToString();
                this.txtCustName.Text = row["custname"].ToString();
                this.txtTitle.Text = row["saletitle"].ToString();
                this.cboStage.Text = row["stage"].ToString();
                this.txtAmount.Text = row["amount"].ToString();
                this.txtReceived.Text = row["received"].ToString();
                // When the end date is null, the picker shows today's date, and that date is saved
                // unless the user changes it.
                this.dtpEnd.Value = row.IsNull("enddate") ? DateTime.Today : (DateTime)row["enddate"];
                this.txtRemark.Text = row["remark"].ToString();
            }
            else if (SalerecordService.flag.Equals("toolSeeCustomer_Click"))
            {
                // This relies on static state set elsewhere before the form is opened.
                this.seeid = SalerecordService.seeid;
                this.txtCustName.Text = service.GetCustomerName(this.seeid);
            }
        }

        protected override bool SaveData()
        {
            // Both amounts are parsed before any check. Blank fields count as 0, so only
            // non-numeric text fails.
            decimal? amount = ReadNumber(this.txtAmount.Text), received = ReadNumber(this.txtReceived.Text);
            if (this.txtCustName.Text.Trim().Length <= 0)
            {
                return ShowMessage("请输入客户名称。");
            }
            if (this.txtTitle.Text.Trim().Length <= 0)
            {
                return ShowMessage("请输入销售主题。");
            }
            if (amount == null || received == null)
            {
                return ShowMessage("金额必须是数字。");
            }
            int num = new SalerecordService().SaveSalerecord(this.tid, this.seeid, this.txtCustName.Text.Trim(), this.txtTitle.Text.Trim(),
                this.cboStage.Text, amount.Value, received.Value, this.dtpEnd.Value.Date, this.txtRemark.Text);
            // A positive count returns true. Otherwise ShowMessage shows the error and returns
            // false, so the dialog stays open.
            return num > 0 || ShowMessage("保存失败。");
        }
        #endregion

        /// <summary>
        /// This runs after the base constructor has created tableFields, which AddRow needs.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCustName = this.AddRow("客户名称：", new System.Windows.Forms.TextBox());
            this.txtTitle = this.AddRow("销售主题：", new System.Windows.Forms.TextBox());
            this.cboStage = this.AddRow("阶段：", new System.Windows.Forms.ComboBox());
            this.txtAmount = this.AddRow("金额：", new System.Windows.Forms.TextBox());
            this.txtReceived = this.AddRow("已收金额：", new System.Windows.Forms.TextBox());
            this.dtpEnd = this.AddRow("预计成交：", new System.Windows.Forms.DateTimePicker());
            this.txtRemark = this.AddRow("备注：", new System.Windows.Forms.TextBox());
            // 
            // cboStage
            // 
            this.cboStage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStage.Items.AddRange(new object[] { "初步接触", "需求确认", "方案报价", "商务谈判", "成交", "失败" });
            this.cboStage.SelectedIndex = 0;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // FormSalerecord
            // 
            this.ClientSize = new System.Drawing.Size(380, 280);
            this.Name = "FormSalerecord";
            this.Text = "销售记录";
            this.Load += new System.EventHandler(this.FormSalerecord_Load);
        }

        private TextBox txtCustName;
        private TextBox txtTitle;
        private ComboBox cboStage;
        private TextBox txtAmount;
        private TextBox txtReceived;
        private DateTimePicker dtpEnd;
        private TextBox txtRemark;
    }
}
