namespace Com.App.Receipt.Forms.JXCSystem
{
    /// <summary>
    /// 采购 / 销售：采购单或销售单的单据页（AccessibleDescription 为 "采购" 或 "销售"）
    /// </summary>
    public class UCStore : UCJXC
    {
    }
}
