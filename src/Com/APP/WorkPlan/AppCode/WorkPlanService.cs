/*
 * Reads and saves work plans in the workplan table. A null or empty id selects every plan in the
 * list query and means a new plan in the save.
 */
using System;
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace Com.APP.WorkPlan.AppCode
{
    /// <summary>
    /// 工作计划（表 workplan）
    /// </summary>
    public class WorkPlanService : BusinessRule
    {
        #region 查询
        /// <summary>
        /// 工作计划列表，计划日期近的在前；id 不为空时只取该条
        /// </summary>
        public DataTable GetWorkPlanList(string id)
        {
            // The @p0='' test lets one query serve both cases: null is turned into an empty
            // string, so '' returns all plans and '12' returns only the plan with id 12.
            return this.SearchList("select * from workplan where @p0='' or id=@p0 order by plandate desc,id desc", id ?? string.Empty);
        }
        #endregion

        #region 保存
        /// <summary>
        /// 新增（id 为空）或修改工作计划，返回影响行数
        /// </summary>
        public int SaveWorkPlan(string id, string title, DateTime plandate, string content, string userName)
        {
            // Only the date part of plandate is stored. A new row also gets the user name and the
            // database's now() as its creation time; an update leaves both unchanged.
            if (string.IsNullOrEmpty(id))
            {
                return this.ExecuteDatabase("insert into workplan(title,plandate,content,username,datecreated) values(@p0,@p1,@p2,@p3,now())",
                    title, plandate.Date, content, userName);
            }
            return this.ExecuteDatabase("update workplan set title=@p0,plandate=@p1,content=@p2 where id=@p3", title, plandate.Date, content, id);
        }
        #endregion
    }
}
