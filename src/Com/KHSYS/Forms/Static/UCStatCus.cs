/*
 * Binds the shared statistics page to SalerecordService.GetStatic with the "Cus" kind; the base
 * page supplies the dates and does the loading.
 */
using Com.KHSYS.AppCode.Salerecord;

namespace Com.KHSYS.Forms.Static
{
    /// <summary>
    /// 销售统计：按客户汇总的销售记录
    /// </summary>
    public class UCStatCus : UCStatBase
    {
        public UCStatCus()
        {
            this.query = (start, end) => new SalerecordService().GetStatic("Cus", start, end);
        }
    }
}
