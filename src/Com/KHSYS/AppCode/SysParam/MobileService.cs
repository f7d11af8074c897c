/*
 * Looks up the area for a phone number in the mobilearea prefix table with a single query.
 */
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.SysParam
{
    /// <summary>
    /// 电话号码归属地（号码前缀表 mobilearea）
    /// </summary>
    public class MobileService : BusinessRule
    {
        /// <summary>
        /// 号码的归属地：取与号码开头相符的最长前缀；没有时返回空串
        /// </summary>
        public string ShowArea(string phone)
        {
            // Every prefix that the number starts with matches; sorting by prefix length and
            // keeping one row picks the longest. For example, with both "138" and "1380" stored,
            // "13800…" gets the area of "1380".
            DataTable dt = this.SearchList("select area from mobilearea where @p0 like concat(prefix,'%') order by length(prefix) desc limit 1", phone ?? string.Empty);
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : string.Empty;
        }
    }
}
