/*
 * These tests check the SMS, email and recharge forms against local servers started by the tests.
 * Gateway starts a Python script on a free port, reads the address it prints, points
 * FunctionParam.SmsServiceUrl at it and lets tests query or change the script's state with Call.
 * Smtp accepts exactly one SMTP connection and returns the client's whole side of the
 * conversation. Each test fills in a form, clicks its handler and checks the single message shown.
 * It then checks the server record, a database row or the grid of a centre page that Centre hosts
 * in a new form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.App.Sms.Forms;
using Com.KHSYS.Forms.Email;
using GPZ.AppCommons;
using Xunit;

namespace RaldeRa.Tests
{
    public class SmsEmailTests
    {
        /// <summary>The SMS gateway stand-in (stubs/sms_gateway.py) on a free port; SmsServiceUrl points at it.</summary>
        sealed class Gateway : IDisposable
        {
            /// <summary>
            /// The Python process is killed when the Gateway is disposed.
            /// </summary>
            readonly Process process;
            public readonly string Url;

            public Gateway()
            {
                // Resolves the script three directories above the test output directory.
                string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/sms_gateway.py");
                // Passes "0" as the script's argument, quotes the path in case it has spaces, and
                // redirects stdout so the address line can be read.
                process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
                Url = "http://" + process.StandardOutput.ReadLine().Split(' ').Last() + "/";
                FunctionParam.SmsServiceUrl = Url + "sms";
            }

            public string Call(string path, string form = null)
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    // With no form body this sends a GET through DownloadString; otherwise
                    // UploadString POSTs the body to the path.
                    return form == null ? client.DownloadString(Url + path) : client.UploadString(Url + path, form);
                }
            }

            public void Dispose()
            {
                process.Kill();
                process.Dispose();
            }
        }

        /// <summary>A one-message SMTP server on a free port; the task gives the whole conversation.</summary>
        static Task<string> Smtp(out int port)
        {
            // Port 0 lets the system pick a free loopback port, which is read back for the caller.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Only one client is accepted, so a second connection would get no answer.
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    StringBuilder text = new StringBuilder();
                    bool data = false;
                    writer.WriteLine("220 test");
                    // Reading stops at QUIT or when the client closes the stream; the QUIT line
                    // itself is not recorded.
                    for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
                    {
                        text.AppendLine(line);
                        // Outside DATA every line is answered. The DATA command sets data and gets
                        // 354. Body lines are recorded without a reply, and the lone "." sets data
                        // false and gets 250.
                        if (!data || line == ".")
                        {
                            data = !data && line.StartsWith("DATA");
                            writer.WriteLine(data ? "354 go" : "250 OK");
                        }
                    }
                    writer.WriteLine("221 bye");
                    // The listener stops after the single conversation, and the returned text
                    // holds every recorded command and body line.
                    listener.Stop();
                    return text.ToString();
                }
            });
        }

        static T Show<T>(T form) where T : Form
        {
            Db.Use();
            form.Show();
            return form;
        }

        /// <summary>
        /// Hosts the page in a new visible form; callers dispose that form through FindForm.
        /// </summary>
        static DataGridView Centre(UserControl page, string grid)
        {
            Form host = new Form();
            host.Controls.Add(page);
            host.Show();
            return Ui.Field<DataGridView>(page, grid);
        }

        [Fact]
        public void Sms_to_the_ticked_numbers_reaches_the_gateway_and_the_centre_lists_them()
        {
            using (Gateway gateway = new Gateway())
            using (FormSms form = new FormSms())
            {
                form.regflag = 1;
                // The compact window's list for two ticked customers.
                form.sMobileList = "13800000101;13800000102;";
                Show(form);
                Ui.Field<TextBox>(form, "txtContent").Text = "周五开会";
                // The two numbers in the list give a count of 2 in the message.
                Assert.Contains("已发送 2 条", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The gateway records one line per number, the number and content separated by a
                // tab, in list order.
                Assert.Equal("13800000101\t周五开会\n13800000102\t周五开会\n", gateway.Call("sent"));
            }
            DataGridView grid = Centre(new UCSms(), "dgvSent");
            // The centre lists the newest message first, so 102 comes before 101.
            Assert.Equal(new[] { "13800000102", "13800000101" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).Take(2));
            grid.FindForm().Dispose();
        }

        [Fact]
        public void Sms_templates_are_saved_and_offered_when_sending()
        {
            using (FormSmsSet set = Show(new FormSmsSet()))
            {
                Assert.Contains("请输入模板名称和内容", Ui.Modals(() => Ui.Click(set, "btnSave_Click")).Single());
                Ui.Field<TextBox>(set, "txtTitle").Text = "节日问候";
                Ui.Field<TextBox>(set, "txtContent").Text = "节日快乐！";
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(set, "btnSave_Click")).Single());
            }
            using (FormSms form = Show(new FormSms()))
            {
                ComboBox templates = Ui.Field<ComboBox>(form, "cboTemplate");
                templates.SelectedIndex = templates.FindStringExact("节日问候");
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // handler is called by hand.
                Ui.Click(form, "cboTemplate_SelectionChangeCommitted");
                Assert.Equal("节日快乐！", Ui.Field<TextBox>(form, "txtContent").Text);
            }
        }

        [Fact]
        public void Email_uses_the_saved_settings_reaches_the_smtp_server_and_the_centre_lists_it()
        {
            int port;
            // The SMTP listener starts first so its port can be typed into the settings.
            Task<string> smtp = Smtp(out port);
            using (Com.KHSYS.Forms.Params.FormEmail settings = Show(new Com.KHSYS.Forms.Params.FormEmail()))
            {
                Ui.Field<TextBox>(settings, "txtSmtp").Text = "127.0.0.1";
                Ui.Field<TextBox>(settings, "txtPort").Text = port.ToString();
                Ui.Field<TextBox>(settings, "txtAccount").Text = "crm@example.com";
                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(settings, "btnSave_Click")).Single());
            }
            using (FormEmail form = new FormEmail())
            {
                form.regflag = 1;
                // The recipients are angle-bracketed and ';'-separated with empty ends; both must
                // reach RCPT TO.
                form.sSendObject = ";<a6@example.com>;<b6@example.com>;";
                Show(form);
                Ui.Field<TextBox>(form, "txtSubject").Text = "报价单6";
                Assert.Contains("邮件已发送", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
            }
            // Result blocks until the single SMTP conversation has ended.
            string mail = smtp.Result;
            Assert.Contains("MAIL FROM:<crm@example.com>", mail);
            Assert.Contains("RCPT TO:<a6@example.com>", mail);
            Assert.Contains("RCPT TO:<b6@example.com>", mail);
            DataGridView grid = Centre(new UCEmail(), "dgvSent");
            // The sent row must show the subject in cell 1 and the success state in cell 2.
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells[1].Value.Equals("报价单6") && r.Cells[2].Value.Equals("成功"));
            grid.FindForm().Dispose();
        }

        [Fact]
        public void Recharge_is_refused_while_unpaid_and_done_once_paid()
        {
            using (Gateway gateway = new Gateway())
            using (FormPay form = Show(new FormPay()))
            {
                Assert.Contains("尚未付款", Ui.Modals(() => Ui.Click(form, "btnPay_Click")).Single());
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                // Marks the order number shown in the form as paid by POSTing it to the gateway.
                gateway.Call("setpaid", "order=" + Ui.Field<Label>(form, "lbOrderNo").Text);
                Assert.Contains("充值成功", Ui.Modals(() => Ui.Click(form, "btnPay_Click")).Single());
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void Refusals_empty_lists_and_text_bad_settings_and_servers_that_do_not_answer()
        {
            // Points the service at port 9 on loopback, where the test expects nothing to answer.
            FunctionParam.SmsServiceUrl = "http://127.0.0.1:9/sms";
            using (FormSms form = Show(new FormSms()))
            {
                // Only spaces and a separator count as no number at all.
                Ui.Field<TextBox>(form, "txtMobile").Text = " ; ";
                Assert.Contains("请输入接收号码", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
                Ui.Field<TextBox>(form, "txtMobile").Text = "13800000601";
                Assert.Contains("请输入短信内容", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
                Ui.Field<TextBox>(form, "txtContent").Text = "x";
                Assert.Contains("短信发送失败", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
            }
            // A failed send is still stored, with its state set to the failure text.
            Assert.Equal("失败", Db.Scalar("select state from sms_send where mobile='13800000601'"));
            using (FormPay form = Show(new FormPay()))
            {
                // FormPay is opened while SmsServiceUrl still points at port 9, so it cannot reach
                // the payment service.
                Assert.Contains("无法连接支付服务", Ui.Modals(() => Ui.Click(form, "btnPay_Click")).Single());
            }

            using (Com.KHSYS.Forms.Params.FormEmail settings = Show(new Com.KHSYS.Forms.Params.FormEmail()))
            {
                // A blank port must be refused on save.
                Ui.Field<TextBox>(settings, "txtPort").Text = "";
                Assert.Contains("请填写SMTP服务器", Ui.Modals(() => Ui.Click(settings, "btnSave_Click")).Single());
            }
            // With no email settings stored, the send below must ask for them once a recipient is
            // given.
            Db.Exec("delete from email_setting");
            using (FormEmail form = Show(new FormEmail()))
            {
                Assert.Contains("请输入收件人", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
                Ui.Field<TextBox>(form, "txtTo").Text = "<c6@example.com>";
                Assert.Contains("请先在“邮箱配置”", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
                // Settings pointing at port 9 let the send proceed to a connection, which must
                // fail.
                Db.Exec("insert into email_setting(tid,smtpserver,smtpport,account) values(1,'127.0.0.1',9,'crm@example.com')");
                Assert.Contains("邮件发送失败", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
                Ui.Field<TextBox>(form, "txtTo").Text = "c6";
                // A bare name with no address form must be refused as malformed, and the form must
                // not close with OK.
                Assert.Contains("收件人地址格式不正确", Ui.Modals(() => Ui.Click(form, "btnSend_Click")).Single());
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
