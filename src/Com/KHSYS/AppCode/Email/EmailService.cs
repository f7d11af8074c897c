/*
 * Keeps one SMTP configuration row, sends mail with it and logs each send attempt in email_send.
 * Callers read the row with GetEmailSet and pass it to SendEmail, which reads exactly the columns
 * that query selects.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Mail;
using GPZ.AppCommons;
using GPZ.TService.AppCode.Rule;

namespace Com.KHSYS.AppCode.Email
{
    /// <summary>
    /// 邮件服务：邮箱配置、经 SMTP 发送、发送记录
    /// </summary>
    public class EmailService : BusinessRule
    {
        #region 邮箱配置
        /// <summary>
        /// 邮箱配置（只有一行，tid=1）
        /// </summary>
        public DataTable GetEmailSet()
        {
            return this.SearchList("select smtpserver,smtpport,account,password,enablessl from email_setting where tid=1");
        }

        public int SaveEmailSet(string server, int port, string account, string password, bool ssl)
        {
            // replace into with a fixed tid of 1 overwrites or creates the single configuration
            // row. ssl is stored as 1 or 0, which SendEmail compares with 1.
            return this.ExecuteDatabase("replace into email_setting(tid,smtpserver,smtpport,account,password,enablessl) values(1,@p0,@p1,@p2,@p3,@p4)",
                server, port, account, password, ssl ? 1 : 0);
        }
        #endregion

        #region 发送
        /// <summary>
        /// 以邮箱配置的账号经其 SMTP 服务器发送一封邮件给 to 中的每个地址，并记下结果；
        /// 失败时抛出异常（地址格式错误 FormatException，发送失败 SmtpException）
        /// </summary>
        public void SendEmail(DataRow set, string[] to, string subject, string content)
        {
            using (MailMessage mail = new MailMessage())
            using (SmtpClient client = new SmtpClient(set["smtpserver"].ToString(), Convert.ToInt32(set["smtpport"])))
            {
                mail.From = new MailAddress(set["account"].ToString());
                foreach (string address in to)
                {
                    // A malformed address throws here, before the try block, so no send record is
                    // written for it.
                    mail.To.Add(new MailAddress(address));
                }
                mail.Subject = subject;
                mail.Body = content;
                client.EnableSsl = Convert.ToInt32(set["enablessl"]) == 1;
                // With a blank password no credentials are set, so the client sends without
                // authenticating.
                if (set["password"].ToString().Length > 0)
                {
                    client.Credentials = new NetworkCredential(set["account"].ToString(), set["password"].ToString());
                }
                // state starts as failure and changes only after Send returns. The finally block
                // therefore records 失败 when Send throws, and the exception still reaches the
                // caller.
                string state = "失败";
                try
                {
                    client.Send(mail);
                    state = "成功";
                }
                finally
                {
                    // mail.To.ToString() writes all recipients into one log row rather than one
                    // row per address.
                    this.ExecuteDatabase("insert into email_send(toaddress,subject,content,state,username,sendtime) values(@p0,@p1,@p2,@p3,@p4,now())",
                        mail.To.ToString(), subject, content, state, FunctionParam.UserName);
                }
            }
        }
        #endregion

        #region 发送记录
        /// <summary>
        /// 已发送的邮件，新的在前
        /// </summary>
        public DataTable GetEmailList()
        {
            return this.SearchList("select tid,toaddress,subject,content,state,username,sendtime from email_send order by tid desc");
        }
        #endregion
    }
}
