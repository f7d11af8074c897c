/*
 * A paged customer list with keyword search, advanced search, add and open. Grid columns come from
 * CFService.GetAllFields, and every reload goes through LoadData, which passes the current
 * condition and the static WinControl.page to CFService and then updates the record count and page
 * label. State is shared through statics: WinControl.page and FunctionParam.pageCount for paging;
 * CFService.condition coming back from FormGradeSearch; and CFService.cf_tid, cf_seeid,
 * NewService.seeid and mainName set before FormShow is built.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.NewSys;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.Forms.Customer
{
    /// <summary>
    /// 全部客户：分页列表、关键字与高级搜索，双击打开客户资料
    /// </summary>
    public class UCCustomer : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 客户分组标签列表（主窗体与首页生成）
        /// </summary>
        public static string table_items = string.Empty;
        /// <summary>
        /// 当前列表条件
        /// </summary>
        private string condition = string.Empty;

        public UCCustomer()
        {
            this.InitializeComponent();
            WinControl.SetDataGridViewStyle(dgvCustomer);
            // With auto-generation off, only the columns added below appear, although the
            // double-click handler still reads tid, seeid and custommainname from the bound row.
            dgvCustomer.AutoGenerateColumns = false;
            DataTable dt = new CFService().GetAllFields();
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                string name = dt.Rows[i]["name"].ToString(), text = dt.Rows[i]["text"].ToString();
                WinControl.AddTextBoxColumn(name, dgvCustomer, text, name, 100, text.Length > 0);
            }
        }

        /// <summary>
        /// 主窗体按客户分组打开：列表仍为全部客户
        /// </summary>
        public UCCustomer(string grouptables) : this()
        {
        }

        #region 列表
        private void UCCustomer_Load(object sender, EventArgs e)
        {
            // Every load starts at page 1, whatever page a previous instance had left in the
            // static.
            WinControl.page = 1;
            LoadData();
        }

        /// <summary>
        /// 按当前条件取 WinControl.page 这一页
        /// </summary>
        private void LoadData()
        {
            CFService service = new CFService();
            CFService.pageflag = 1;
            dgvCustomer.DataSource = service.GetCFList(CFService.sqldata_long, condition);
            // The count query takes its condition from the service's cfcondtion after the list
            // call, so it has to run on the same service instance and after GetCFList.
            WinControl.recordCount = BusinessRule.RecordCount = service.GetRecordCount("0", service.cfcondtion);
            double pages = 0d;
            tslPage.Text = WinControl.getPageContent_Min(WinControl.recordCount, ref pages);
        }

        private void tsbPage_Click(object sender, EventArgs e)
        {
            // The sender picks the target page, for example Prev on page 3 gives 2 and Last gives
            // the page count as an int.
            int page = sender == tsbFirst ? 1 : sender == tsbPrev ? WinControl.page - 1 : sender == tsbNext ? WinControl.page + 1 : (int)FunctionParam.pageCount;
            // Targets outside 1..pageCount, or the page already shown (such as First while on page
            // 1), cause no reload.
            if (page >= 1 && page <= FunctionParam.pageCount && page != WinControl.page)
            {
                WinControl.page = page;
                LoadData();
            }
        }

        /// <summary>
        /// 关键字在客户名称、联系人、联系方式中查找；空关键字为全部
        /// </summary>
        private void tsbSearch_Click(object sender, EventArgs e)
        {
            string key = CFService.SqlText(tstKey.Text.Trim());
            // The keyword is matched inside customer name, contact name and contact way joined by
            // spaces; a blank keyword clears the condition and lists all customers.
            condition = key.Length > 0 ? string.Format(" and concat(cf.custommainname,' ',cf.name,' ',cf.contactway) like '%{0}%'", key) : string.Empty;
            WinControl.page = 1;
            LoadData();
        }

        /// <summary>
        /// 高级搜索：条件不为空时按它重新查询
        /// </summary>
        public void TsBtnAdvSearchClick(object sender, EventArgs e)
        {
            FormGradeSearch frmSearch = new FormGradeSearch();
            // On cancel, or when the search form produced an empty condition, the current list and
            // condition stay as they are.
            if (frmSearch.ShowDialog() == DialogResult.OK && CFService.condition.Length > 0)
            {
                condition = CFService.condition;
                WinControl.page = 1;
                LoadData();
            }
            frmSearch.Dispose();
        }
        #endregion

        #region 新增与打开
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            FormEditCF frmEdit = new FormEditCF();
            if (frmEdit.ShowDialog() == DialogResult.OK)
            {
                LoadData();
            }
            frmEdit.Dispose();
        }

        private void dgvCustomer_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataRow row = ((DataRowView)dgvCustomer.Rows[e.RowIndex].DataBoundItem).Row;
                // These statics must be set before FormShow is constructed, because its
                // constructor reads cf_tid and cf_seeid to load the record.
                CFService.cf_tid = row["tid"].ToString();
                NewService.seeid = CFService.cf_seeid = row["seeid"].ToString();
                NewService.mainName = row["custommainname"].ToString();
                FormShow frmShow = new FormShow();
                // Set after construction, which still works because FormShow reads act in OnLoad.
                FormShow.act = "edit";
                if (frmShow.ShowDialog() == DialogResult.OK)
                {
                    LoadData();
                }
                frmShow.Dispose();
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
            this.tsCustomer = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbAdvSearch = new System.Windows.Forms.ToolStripButton();
            this.tstKey = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.tsbFirst = new System.Windows.Forms.ToolStripButton();
            this.tsbPrev = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tsbLast = new System.Windows.Forms.ToolStripButton();
            this.tslPage = new System.Windows.Forms.ToolStripLabel();
            this.dgvCustomer = new System.Windows.Forms.DataGridView();
            this.tsCustomer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).BeginInit();
            this.SuspendLayout();
            // 
            // tsCustomer
            // 
            this.tsCustomer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbAdvSearch,
            new System.Windows.Forms.ToolStripSeparator(),
            this.tstKey,
            this.tsbSearch,
            new System.Windows.Forms.ToolStripSeparator(),
            this.tsbFirst,
            this.tsbPrev,
            this.tsbNext,
            this.tsbLast,
            this.tslPage});
            this.tsCustomer.Name = "tsCustomer";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Text = "新增客户";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbAdvSearch
            // 
            this.tsbAdvSearch.Name = "tsbAdvSearch";
            this.tsbAdvSearch.Text = "高级搜索";
            this.tsbAdvSearch.Click += new System.EventHandler(this.TsBtnAdvSearchClick);
            // 
            // tstKey
            // 
            this.tstKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstKey.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            this.tstKey.Name = "tstKey";
            this.tstKey.Size = new System.Drawing.Size(150, 25);
            this.tstKey.ToolTipText = "客户名称、联系人或联系方式";
            // 
            // tsbSearch
            // 
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Text = "搜索";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
            // 
            // tsbFirst
            // 
            this.tsbFirst.Name = "tsbFirst";
            this.tsbFirst.Text = "首页";
            this.tsbFirst.Click += new System.EventHandler(this.tsbPage_Click);
            // 
            // tsbPrev
            // 
            this.tsbPrev.Name = "tsbPrev";
            this.tsbPrev.Text = "上一页";
            this.tsbPrev.Click += new System.EventHandler(this.tsbPage_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Text = "下一页";
            this.tsbNext.Click += new System.EventHandler(this.tsbPage_Click);
            // 
            // tsbLast
            // 
            this.tsbLast.Name = "tsbLast";
            this.tsbLast.Text = "末页";
            this.tsbLast.Click += new System.EventHandler(this.tsbPage_Click);
            // 
            // tslPage
            // 
            this.tslPage.Name = "tslPage";
            // 
            // dgvCustomer
            // 
            this.dgvCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCustomer.Name = "dgvCustomer";
            this.dgvCustomer.ReadOnly = true;
            this.dgvCustomer.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomer_CellDoubleClick);
            // 
            // UCCustomer
            // 
            this.Controls.Add(this.dgvCustomer);
            this.Controls.Add(this.tsCustomer);
            this.Name = "UCCustomer";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.UCCustomer_Load);
            this.tsCustomer.ResumeLayout(false);
            this.tsCustomer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip tsCustomer;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbAdvSearch;
        private ToolStripTextBox tstKey;
        private ToolStripButton tsbSearch;
        private ToolStripButton tsbFirst;
        private ToolStripButton tsbPrev;
        private ToolStripButton tsbNext;
        private ToolStripButton tsbLast;
        private ToolStripLabel tslPage;
        private DataGridView dgvCustomer;
    }
}
