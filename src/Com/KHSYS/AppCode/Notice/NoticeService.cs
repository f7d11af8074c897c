/*
 * Reads and writes the notice table and lists the customers due for contact on a given date.
 * GetNoticeList accepts a full select, an and-prefixed fragment or a bare condition. SaveNotice
 * inserts or updates one row, and GetDueNotice returns notices that fall due by today and are not
 * stopped.
 */
using System;
using System.Data;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.Notice
{
    /// <summary>
    /// 计划与通知（表 notice）
    /// </summary>
    public class NoticeService : BusinessRule
    {
        #region 参数
        /// <summary>
        /// 列表的查询条件
        /// </summary>
        public static string vwhere = string.Empty;
        #endregion

        #region 查询
        /// <summary>
        /// 通知列表：整条 select 语句原样执行；以 AND 开头的条件接在全部记录之后；其余作为 where 条件。
        /// 另给出 dh(编号)、bt(标题)、lx(类型)、zt(提醒状态) 四列
        /// </summary>
        public DataTable GetNoticeList(string condition)
        {
            string where = (condition ?? string.Empty).Trim();
            // A condition starting with select is run unchanged, without the extra dh, bt, lx and
            // zt columns.
            if (where.StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                return this.SearchList(where);
            }
            // Empty and and-prefixed conditions follow 1=1: "and TYPE='系统消息'" becomes where 1=1
            // and TYPE='系统消息', and empty becomes where 1=1. Any other text, such as ISSTOP=0,
            // becomes the where clause directly.
            if (where.Length <= 0 || where.StartsWith("and", StringComparison.OrdinalIgnoreCase))
            {
                where = "1=1 " + where;
            }
            // zt reads 已停止 only when ISSTOP is 1; any other value shows 提醒中.
            return this.SearchList("select *,id as dh,name as bt,TYPE as lx,if(ISSTOP=1,'已停止','提醒中') as zt from notice where " + where);
        }

        /// <summary>
        /// 按编号取一条通知
        /// </summary>
        public DataTable GetNotice(string id)
        {
            return this.SearchList("select * from notice where id=@p0", id);
        }

        /// <summary>
        /// 登录提醒：提醒日期已到且未停止的通知，日期早的在前；title 为标题中 {tel} 换成电话
        /// </summary>
        public DataTable GetDueNotice()
        {
            // Due means establishdate is today or earlier, so a notice that is not stopped keeps
            // appearing on later days.
            return this.SearchList("select *,replace(name,'{tel}',tel) as title from notice where establishdate<=curdate() and ISSTOP=0 order by establishdate,id");
        }

        /// <summary>
        /// 指定日期待联系的客户（联系时间在该日），condition 以 and 开头接在条件之后。
        /// 客户表没有归属人列，userName 与调用方的附加参数 extra 不参与查询
        /// </summary>
        public DataTable GetNotice_TodaySee(string condition, string userName, string date, string extra)
        {
            // The date parameter sets both bounds, giving [date, date+1 day). condition is
            // appended verbatim after that range.
            return this.SearchList(@"select cf.*,name as xm,lxtime as lxr,contactway as lx,seeid as cf_seeid,custommainname as khname
                from t_service_customer cf where lxtime>=@p0 and lxtime<date_add(@p0,interval 1 day) " + condition, date);
        }
        #endregion

        #region 保存
        /// <summary>
        /// 新增（id 为空）或修改通知，返回影响行数
        /// </summary>
        public int SaveNotice(string id, string name, string type, string tel, DateTime establishdate, string content, bool isStop, string userName)
        {
            // A null or empty id inserts. New notices are always marked released and shown, with
            // the creating user recorded; an update leaves those columns and username unchanged.
            if (string.IsNullOrEmpty(id))
            {
                return this.ExecuteDatabase(@"insert into notice(name,TYPE,tel,establishdate,Content,ISSTOP,IsRelease,ReleaseDate,isShow,username,datecreated)
                    values(@p0,@p1,@p2,@p3,@p4,@p5,1,now(),'Y',@p6,now())", name, type, tel, establishdate.Date, content, isStop ? 1 : 0, userName);
            }
            // Both branches store only the date part of establishdate, which keeps it comparable
            // by day with curdate().
            return this.ExecuteDatabase("update notice set name=@p0,TYPE=@p1,tel=@p2,establishdate=@p3,Content=@p4,ISSTOP=@p5 where id=@p6",
                name, type, tel, establishdate.Date, content, isStop ? 1 : 0, id);
        }

        /// <summary>
        /// 更新通知状态：执行给定的语句（dbType 为调用方的库类型说明）
        /// </summary>
        public int UpdateNoticeStat(string dbType, string sql)
        {
            return this.ExecuteDatabase(sql);
        }
        #endregion
    }
}
