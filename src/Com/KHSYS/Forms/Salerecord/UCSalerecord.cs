/*
 * Sales record list built on UCStatBase. It adds a keyword box plus New and Delete buttons, and
 * supplies the query the base uses with the chosen date range. New opens FormSalerecord with an
 * empty tid, and double-clicking a row opens that row's tid for editing. Delete passes the
 * service's delete method to the base.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Salerecord;
using Com.KHSYS.Forms.Static;

namespace Com.KHSYS.Forms.Salerecord
{
    /// <summary>
    /// 销售流程：销售记录列表（关键字、登记日期），新建、删除，双击修改
    /// </summary>
    public class UCSalerecord : UCStatBase
    {
        private TextBox txtKey;

        public UCSalerecord()
        {
            this.txtKey = this.AddTextBox("关键字");
            this.AddButton("新建", this.btnNew_Click);
            this.AddButton("删除", this.btnDel_Click);
            // By default the list covers the last year.
            this.dtpStart.Value = DateTime.Today.AddYears(-1);
            this.dgvList.CellDoubleClick += this.dgvList_CellDoubleClick;
            // The keyword is read each time the query runs, not when the control is built.
            this.query = (start, end) => new SalerecordService().GetSalerecordList(this.txtKey.Text.Trim(), start, end);
        }

        #region 新建、修改、删除
        void btnNew_Click(object sender, EventArgs e)
        {
            // Setting "add" stops FormSalerecord from prefilling the customer from an earlier
            // "toolSeeCustomer_Click" flag.
            SalerecordService.flag = "add";
            this.ShowRecord(string.Empty);
        }

        void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was double-clicked.
            if (e.RowIndex >= 0)
            {
                // This requires the grid to have a column named "tid".
                this.ShowRecord(this.dgvList.Rows[e.RowIndex].Cells["tid"].Value.ToString());
            }
        }

        private void ShowRecord(string tid)
        {
            FormSalerecord frm = new FormSalerecord();
            frm.tid = tid;
            this.ShowEdit(frm);
        }

        void btnDel_Click(object sender, EventArgs e)
        {
            this.DeleteSelected(new SalerecordService().DeleteSalerecord);
        }
        #endregion
    }
}
