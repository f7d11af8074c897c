/*
 * Talks to an SMS gateway through HTTP form posts and keeps local tables of sent messages and
 * message templates. PostGateway is the only network path: SendSms and IsPaid both post through it
 * and compare its trimmed reply. SendSms then writes one sms_send row whatever the outcome.
 * Template and log methods run plain SQL through BusinessRule helpers with positional @p
 * parameters.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Text;
using GPZ.AppCommons;
using GPZ.TService.AppCode.Rule;

namespace Com.App.Sms.AppCode
{
    /// <summary>
    /// 短信服务：经短信平台发送、发送记录、短信模板、充值
    /// </summary>
    public class SmsService : BusinessRule
    {
        #region 短信平台
        /// <summary>
        /// 向短信平台（FunctionParam.SmsServiceUrl，path 为同一主机下的相对地址，空串即其本身）提交表单；
        /// 返回平台的应答，连接失败返回 null
        /// </summary>
        public static string PostGateway(string path, NameValueCollection values)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    // new Uri(base, path) resolves path relative to SmsServiceUrl. If the base
                    // path ends in a slash, path is appended; without the slash, its last segment
                    // is replaced.
                    byte[] reply = client.UploadValues(new Uri(new Uri(FunctionParam.SmsServiceUrl), path), values);
                    // Reply bytes are decoded as UTF-8 and trimmed, so a trailing newline after
                    // "OK" or "paid" still matches exactly.
                    return Encoding.UTF8.GetString(reply).Trim();
                }
            }
            catch (Exception)
            {
                // Any exception, such as a malformed URL, a network error or an HTTP error status,
                // becomes null, which callers read as a failed connection.
                return null;
            }
        }

        /// <summary>
        /// 发送一条短信并记下结果；平台应答 OK 为成功
        /// </summary>
        public bool SendSms(string mobile, string content)
        {
            // The comparison is exact and case-sensitive, so "ok" or "OK, queued" counts as
            // failure, and so does a null reply.
            bool ok = "OK".Equals(PostGateway("", new NameValueCollection { { "mobile", mobile }, { "content", content } }));
            // The log row is written on failure too, with state 成功 or 失败, so every attempt is
            // recorded; sendtime comes from the database clock.
            this.ExecuteDatabase("insert into sms_send(mobile,content,state,username,sendtime) values(@p0,@p1,@p2,@p3,now())",
                mobile, content, ok ? "成功" : "失败", FunctionParam.UserName);
            return ok;
        }

        /// <summary>
        /// 充值订单是否已付款（平台应答 paid）；连接失败返回 null
        /// </summary>
        public static bool? IsPaid(string order, string amount)
        {
            string reply = PostGateway("pay", new NameValueCollection { { "order", order }, { "amount", amount } });
            // There are three outcomes: null when the gateway could not be reached, true only for
            // the exact reply "paid", and false for any other reply.
            return reply == null ? (bool?)null : "paid".Equals(reply);
        }
        #endregion

        #region 发送记录
        /// <summary>
        /// 已发送的短信，新的在前
        /// </summary>
        public DataTable GetSmsList()
        {
            // Rows are sorted by tid descending, not by sendtime.
            return this.SearchList("select tid,mobile,content,state,username,sendtime from sms_send order by tid desc");
        }
        #endregion

        #region 短信模板
        public DataTable GetTemplateList()
        {
            return this.SearchList("select tid,title,content from sms_template order by tid");
        }

        /// <summary>
        /// 保存模板：tid 为空时新增，否则修改
        /// </summary>
        public int SaveTemplate(string tid, string title, string content)
        {
            // Both null and "" mean a new row. Any other value updates the row with that tid, and
            // an unknown tid matches no row.
            if (string.IsNullOrEmpty(tid))
            {
                return this.ExecuteDatabase("insert into sms_template(title,content) values(@p0,@p1)", title, content);
            }
            return this.ExecuteDatabase("update sms_template set title=@p0,content=@p1 where tid=@p2", title, content, tid);
        }

        public int DeleteTemplate(string tid)
        {
            return this.ExecuteDatabase("delete from sms_template where tid=@p0", tid);
        }
        #endregion
    }
}
