/*
 * Binds the shared statistics page to SalerecordService.GetStatic with the "Sale" kind; the base
 * page supplies the dates and does the loading.
 */
using Com.KHSYS.AppCode.Salerecord;

namespace Com.KHSYS.Forms.Static
{
    /// <summary>
    /// 销售分析：按月汇总的销售记录
    /// </summary>
    public class UCStatSale : UCStatBase
    {
        public UCStatSale()
        {
            this.query = (start, end) => new SalerecordService().GetStatic("Sale", start, end);
        }
    }
}
