/*
 * Binds the shared statistics page to SalerecordService.GetStatic with the "KH" kind; the base
 * page supplies the dates and does the loading.
 */
using Com.KHSYS.AppCode.Salerecord;

namespace Com.KHSYS.Forms.Static
{
    /// <summary>
    /// 客户统计：客户表中按日的新增与联系客户
    /// </summary>
    public class UCStatKH : UCStatBase
    {
        public UCStatKH()
        {
            this.query = (start, end) => new SalerecordService().GetStatic("KH", start, end);
        }
    }
}
