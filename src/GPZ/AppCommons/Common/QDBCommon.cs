/*
 * Builds a department's full path name by walking usergroup rows from the given groupcode up
 * through each parentcode.
 */
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace GPZ.AppCommons.Common
{
    /// <summary>
    /// 公共数据方法
    /// </summary>
    public class QDBCommon
    {
        /// <summary>
        /// 部门全称：从本部门沿上级部门拼接，如“总部/销售部”
        /// </summary>
        public static string GetGroupFullName(string groupCode)
        {
            string fullName = string.Empty;
            BusinessRule rule = new BusinessRule();
            // The walk ends after 10 levels, at an empty parent code, or at a code with no row, so
            // a parentcode cycle cannot loop forever. An unknown starting code yields an empty
            // string.
            for (int i = 0; i < 10 && !string.IsNullOrEmpty(groupCode); i++)
            {
                DataTable dt = rule.SearchList("select groupname,parentcode from usergroup where groupcode=@p0", groupCode);
                if (dt == null || dt.Rows.Count == 0)
                {
                    break;
                }
                // Each parent's name is put in front: 销售部 first, then its parent 总部 gives 总部/销售部.
                fullName = fullName.Length > 0 ? dt.Rows[0]["groupname"] + "/" + fullName : dt.Rows[0]["groupname"].ToString();
                groupCode = dt.Rows[0]["parentcode"].ToString();
            }
            return fullName;
        }
    }
}
