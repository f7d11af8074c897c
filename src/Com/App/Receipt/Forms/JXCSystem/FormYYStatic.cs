/*
 * Reuses the report form, but replaces the query the base constructor set with
 * SalerecordService.GetStatic for "YY" over the chosen dates.
 */
using Com.KHSYS.AppCode.Salerecord;

namespace Com.App.Receipt.Forms.JXCSystem
{
    /// <summary>
    /// 业绩统计：按负责人汇总的销售记录
    /// </summary>
    public class FormYYStatic : FormStaticSale
    {
        public FormYYStatic()
        {
            this.Text = "业绩统计";
            this.ucStat.query = (start, end) => new SalerecordService().GetStatic("YY", start, end);
        }
    }
}
