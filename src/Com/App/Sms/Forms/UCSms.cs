/*
 * Plugs the SMS service into the shared sent-list view. The base receives a title, a send caption
 * and column specs written as field|header|width; GetList supplies the rows and CreateSendForm
 * supplies the send dialog.
 */
using System.Data;
using System.Windows.Forms;
using Com.App.Sms.AppCode;
using RaldeRa.Forms;

namespace Com.App.Sms.Forms
{
    /// <summary>
    /// 短信中心：已发送的短信
    /// </summary>
    public class UCSms : UCSentList
    {
        public UCSms()
            : base("短信中心", "发送短信", "mobile|接收号码|120", "content|短信内容|0", "state|状态|60", "username|发送人|80", "sendtime|发送时间|140")
        {
        }

        protected override DataTable GetList()
        {
            return new SmsService().GetSmsList();
        }

        protected override Form CreateSendForm()
        {
            return new FormSms();
        }
    }
}
