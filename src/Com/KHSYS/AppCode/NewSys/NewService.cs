using System.Data;
using Com.KHSYS.AppCode.Customer;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.NewSys
{
    /// <summary>
    /// 当前客户（编号与名称）和通用查询
    /// </summary>
    public class NewService : BusinessRule
    {
        /// <summary>
        /// 当前客户编号
        /// </summary>
        public static string seeid = string.Empty;
        /// <summary>
        /// 当前客户名称
        /// </summary>
        public static string mainName = string.Empty;

        /// <summary>
        /// select field from table where where
        /// </summary>
        public DataTable GetData(string field, string table, string where)
        {
            return new CFService().GetData(field, table, where);
        }
    }
}
