/*
 * Supplies UCSentList with its rows from EmailService.GetEmailList and a new FormEmail from
 * CreateSendForm.
 */
using System.Data;
using System.Windows.Forms;
using Com.KHSYS.AppCode.Email;
using RaldeRa.Forms;

namespace Com.KHSYS.Forms.Email
{
    /// <summary>
    /// 邮件中心：已发送的邮件
    /// </summary>
    public class UCEmail : UCSentList
    {
        /// <summary>
        /// Each column string joins a field name, a header and a number with '|'.
        /// </summary>
        public UCEmail()
            : base("邮件中心", "发送邮件", "toaddress|收件人|200", "subject|邮件主题|0", "state|状态|60", "username|发送人|80", "sendtime|发送时间|140")
        {
        }

        protected override DataTable GetList()
        {
            return new EmailService().GetEmailList();
        }

        protected override Form CreateSendForm()
        {
            return new FormEmail();
        }
    }
}
