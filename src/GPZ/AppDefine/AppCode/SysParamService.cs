using System.Data;
using GPZ.TService.AppCode.Rule;

namespace GPZ.AppDefine.AppCode
{
    /// <summary>
    /// 左侧标签按钮（define_sysbutton：sysname、wncode、wnname、wnimage）
    /// </summary>
    public class SysParamService : BusinessRule
    {
        /// <summary>
        /// 按条件取标签按钮，如 sysname='...' and wncode in ('a','b')
        /// </summary>
        public DataTable GetSysList(string where)
        {
            return this.SearchList("select * from define_sysbutton where " + where + " order by tid");
        }
    }
}
