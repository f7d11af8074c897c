/*
 * Reuses the bill page to show a custom table for viewing only. The top panel is hidden, and the
 * query ignores its date range and selects every row of the table named in AccessibleDescription.
 * That name is read when the query runs, with backticks stripped.
 */
using Com.App.Receipt.Forms.JXCSystem;
using GPZ.TService.AppCode.Rule;

namespace Com.App.Define.Forms.JXCSystem
{
    /// <summary>
    /// 自定义表（temp_definename_*，AccessibleDescription 为表名）按单据页的样式列出，只查看
    /// </summary>
    public class UCCus : UCJXC
    {
        public UCCus()
        {
            this.panelTop.Visible = false;
            this.query = (start, end) => new BusinessRule().SearchList("select * from `" + this.AccessibleDescription.Replace("`", "") + "`");
        }
    }
}
