/*
 * Turns today's customer contact times into notice rows. lstAlarm is a static list shared by every
 * caller.
 */
using System.Collections.Generic;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.Notice
{
    /// <summary>
    /// 系统预警：启动时生成提醒通知，提醒框显示 lstAlarm
    /// </summary>
    public class AlarmService : BusinessRule
    {
        #region 参数
        /// <summary>
        /// 提醒框要显示的提醒内容
        /// </summary>
        public static List<string> lstAlarm = new List<string>();
        #endregion

        #region 预警
        /// <summary>
        /// 联系时间在今天的客户各生成一条当天的系统消息（名称中的 {tel} 提醒时换成电话），已生成的不重复
        /// </summary>
        public int CreateAlertNotice()
        {
            // Only customers whose lxtime falls within today, from midnight up to the next
            // midnight, qualify. The not exists check on type, tel and today's date means a second
            // run on the same day inserts nothing for customers already noticed.
            // NoticeService.GetDueNotice later replaces the {tel} placeholder.
            return this.ExecuteDatabase(@"insert into notice(name,TYPE,tel,establishdate,Content,IsRelease,ReleaseDate,isShow,datecreated)
                select concat('联系客户 ',c.name,' {tel}'),'系统消息',c.contactway,curdate(),concat('今天需联系客户 ',c.name),1,now(),'Y',now()
                from t_service_customer c where c.lxtime>=curdate() and c.lxtime<date_add(curdate(),interval 1 day)
                and not exists(select 1 from notice n where n.TYPE='系统消息' and n.tel=c.contactway and n.establishdate=curdate())");
        }

        /// <summary>
        /// 生日提醒：客户表没有生日列，不生成通知
        /// </summary>
        public int CreateBirthDayNotice()
        {
            return 0;
        }

        /// <summary>
        /// 更新跟进状态：客户表没有约定的跟进状态规则，不作更新
        /// </summary>
        public int UpdateCusStatus()
        {
            return 0;
        }
        #endregion
    }
}
