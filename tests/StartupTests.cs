/*
 * Checks the start-up services against the test database. It covers parameter loading, reading and
 * testing the database setup, and the refusal of a bad server. It also covers the setup form's
 * checks and save, login results and the user they fill in, and how BusinessRule handles failing
 * SQL and a JSON search. ExecuteData and FunctionParam are static, so values one step sets are
 * what the next step and later tests read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GPZ.AppCommons;
using GPZ.TService.AppCode.DAO;
using GPZ.TService.AppCode.Rule;
using RaldeRa.AppCode.SysParam;
using RaldeRa.Forms;
using RaldeRa.Forms.User;
using Xunit;

namespace RaldeRa.Tests
{
    public class StartupTests
    {
        [Fact]
        public void Start_loads_parameters_and_settings_then_connects_or_refuses()
        {
            Db.Use();
            // A recognisable value lets the test see that GetPrivilegeParam copied it into
            // FunctionParam.
            Db.Exec("update t_u_sysparameter set `Value`='http://127.0.0.1:9/sms' where `Key`='SmsServiceUrl'");
            DBSetupService service = new DBSetupService();
            service.GetPrivilegeParam();
            Assert.Equal("http://127.0.0.1:9/sms", FunctionParam.SmsServiceUrl);
            // Cleared so the next assertion proves GetDBSetup sets it.
            ExecuteData.database = "";
            service.GetDBSetup();
            Assert.Equal("mysql", ExecuteData.database);
            Assert.True(service.TestDBConnection());
            // CheckManage must pass without showing any message.
            Assert.Empty(Ui.Modals(() => Assert.True(service.CheckManage())));
            Assert.Equal("127.0.0.1", ExecuteData.dbserver);
            ExecuteData.database = "mysql";

            // A wrong server and port make TestDBConnection fail and show the server parameter
            // error.
            ExecuteData.dbserver = "127.0.0.2";
            ExecuteData.dbport = "1";
            var shown = Ui.Modals(() => Assert.False(service.TestDBConnection()));
            Assert.Contains("服务器参数错误", shown.Single());
        }

        [Fact]
        public void Database_setup_tests_and_saves_the_server_the_next_start_uses()
        {
            Db.Use();
            using (DBForm form = new DBForm())
            {
                form.Show();
                // Showing the form leaves exactly one row for the current member.
                Assert.Equal("1", Db.Scalar("select count(*) from T_U_BaseTc012 where tc012n01=@p0", FunctionParam.Memberid));
                TextBox server = Ui.Field<TextBox>(form, "txDBServer");
                Assert.False(string.IsNullOrEmpty(Ui.Field<Label>(form, "txDBServerLocal").Text));
                Assert.Equal("127.0.0.1", server.Text);

                server.Text = "";
                // Saving with an empty server is refused with a message.
                Assert.Contains("请输入服务器地址", Ui.Modals(() => Ui.Click(form, "btSave_Click")).Single());

                server.Text = "127.0.0.1";
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btn_Connect_Click")));
                // A silent connect is shown by lb_connect becoming visible.
                Assert.True(Ui.Field<Label>(form, "lb_connect").Visible);

                Assert.Contains("保存成功", Ui.Modals(() => Ui.Click(form, "btSave_Click")).Single());
            }
            // The save leaves exactly one DBServer row, not a duplicate.
            Assert.Equal("1", Db.Scalar("select count(*) from t_u_sysparameter where `Key`='DBServer'"));
            // Cleared so reading it back proves the next start uses the saved setup.
            ExecuteData.database = "";
            DBSetupService service = new DBSetupService();
            service.GetDBSetup();
            Assert.Equal("mysql", ExecuteData.database);
            Assert.True(service.TestDBConnection());
        }

        [Fact]
        public void Login_checks_name_and_password_and_fills_the_user()
        {
            List<string> shown;
            Assert.False(Ui.Login("", "", out shown));
            Assert.Contains("请输入用户名和密码", shown.Single());
            Assert.False(Ui.Login("admin", "wrong", out shown));
            Assert.Contains("用户名或密码错误", shown.Single());
            Assert.True(Ui.Login("admin", "admin", out shown));
            Assert.Empty(shown);
            Assert.Equal("MANAGER", FunctionParam.userEntity.UserRole);
            Assert.Equal("管理员", FunctionParam.userEntity.UserRoleText);
            Assert.Equal("总部", FunctionParam.userEntity.UserGroupText);
            Assert.Equal("admin", FunctionParam.UserName);
            // userCode is filled from the adduser row of the logged-in name.
            Assert.Equal(FunctionParam.userCode, Db.Scalar("select usercode from adduser where username='admin'"));
        }

        [Fact]
        public void Rules_password_decryption_and_failing_sql()
        {
            Assert.Equal("crm", ExecuteData.DecryptPassWord("Y3Jt"));
            Db.Use();
            BusinessRule rule = new BusinessRule();
            // This bracketed table syntax fails here: SearchList then returns null and
            // ExecuteDatabase a negative number.
            Assert.Null(rule.SearchList("select * from [dbo].[T_U_BaseTc012]"));
            Assert.True(rule.ExecuteDatabase("INSERT INTO [dbo].[T_U_BaseTc012] VALUES('')") < 0);
            rule.Function = "A_SearchData";
            // JsonData ends with a comma and JsonCondition with the closing brace, so together
            // they form one JSON object.
            rule.JsonData = "{\"search\":[{\"table\":\"adduser\",\"field\":\"nick\"}],";
            rule.JsonCondition = "\"condition\":{\"username\":\"admin\"}}";
            Assert.Equal("管理员", rule.SearchList().Rows[0][0]);
        }
    }
}
