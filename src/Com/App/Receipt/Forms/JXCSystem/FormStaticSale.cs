/*
 * Shows one report in a UCStatBase control. The constructor points the control's query at
 * JXCService.GetReport for staticitem. On load, the optional date range is applied before LoadList
 * runs the query. Subclasses replace query in their own constructors, which run after this one.
 */
using System;
using BaseWinFrom;
using Com.App.Receipt.AppCode.JXCSystem;
using Com.KHSYS.Forms.Static;

namespace Com.App.Receipt.Forms.JXCSystem
{
    /// <summary>
    /// 首页报表：staticitem 所指报表在 starttime 至 endtime（含）内的数据，可改日期重查
    /// </summary>
    public class FormStaticSale : BaseForm
    {
        /// <summary>
        /// 开始、结束日期（yyyy-MM-dd）；空时为近一个月
        /// </summary>
        public string starttime = string.Empty;
        public string endtime = string.Empty;
        /// <summary>
        /// 报表项（首页链接的 Tag，如 form6）
        /// </summary>
        public string staticitem = string.Empty;
        /// <summary>
        /// 首页链接的编号（如 rr002）
        /// </summary>
        public string iniselectValue = string.Empty;
        /// <summary>
        /// 数据来源（调用方给空串）
        /// </summary>
        public string datasys = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public FormStaticSale()
        {
            this.InitializeComponent();
            // The lambda reads staticitem when the query runs, not now, so callers may set it
            // after construction as long as it is set before load.
            this.ucStat.query = (start, end) => new JXCService().GetReport(this.staticitem, start, end);
        }

        void FormStaticSale_Load(object sender, EventArgs e)
        {
            // Both dates must be given; one alone is ignored and the control keeps its own range.
            // DateTime.Parse throws on text it cannot read.
            if (this.starttime.Length > 0 && this.endtime.Length > 0)
            {
                this.ucStat.SetRange(DateTime.Parse(this.starttime), DateTime.Parse(this.endtime));
            }
            this.ucStat.LoadList();
        }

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
            this.ucStat = new Com.KHSYS.Forms.Static.UCStatBase();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.ucStat);
            this.contentPanel.Size = new System.Drawing.Size(800, 469);
            // 
            // ucStat
            // 
            this.ucStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucStat.Name = "ucStat";
            // 
            // FormStaticSale
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "FormStaticSale";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "统计报表";
            this.Load += new System.EventHandler(this.FormStaticSale_Load);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected UCStatBase ucStat;
    }
}
