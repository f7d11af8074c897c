using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.Customer
{
    /// <summary>
    /// 列表列设置服务（首页只创建它）
    /// </summary>
    public class ColumnService : BusinessRule
    {
    }
}
