/*
 * Drives the About, activation and authorisation dialogs and the system-parameter service against
 * the test database. The tests check label text, control visibility and the strings that Ui.Modals
 * returns for the dialogs opened during an action, matching them exactly or by substring. The
 * About test changes shared state: the authorisation row in t_u_systb, Authorizate.AuthorizateMode
 * and FunctionParam.cusTabShow. It puts each one back at the end, so later tests see the defaults.
 */
using System.Linq;
using System.Windows.Forms;
using Com.KHSYS.AppCode.SysParam;
using GPZ.AppCommons;
using GPZ.TService;
using GPZ.TService.AppCode.Common;
using RaldeRa.Forms;
using RaldeRa.Forms.User;
using Xunit;

namespace RaldeRa.Tests
{
    public class AboutTests
    {
        [Fact]
        public void About_shows_version_count_and_the_limit_only_when_unauthorised()
        {
            Db.Use();
            // Removing the authorisation row first shows the unauthorised state, whatever earlier
            // runs left behind.
            Db.Exec("delete from t_u_systb where Name='__判断是否已授权__'");
            using (FormAbout form = new FormAbout())
            {
                form.Show();
                Assert.Contains(FunctionParam.SoftName + "，版本：1.0.5588", Ui.Field<Label>(form, "lblCopyright").Text);
                Assert.Equal("未授权用户：（0家)", Ui.Field<Label>(form, "lblUpdateVersion").Text);
                Assert.Equal("", Ui.Field<Label>(form, "lblBlock").Text);
                Assert.False(Ui.Field<LinkLabel>(form, "linkLabel3").Visible);
                // A click on the version label opens the authorisation dialog.
                Assert.Equal("FormAuthorize|授权管理|", Ui.Modals(() => Ui.Click(form, "LblUpdateVersion_Click")).Single());
                Ui.Click(form, "LblClose_Click");
                Assert.False(form.Visible);
            }
            // The next assertion shows where each stored value goes: the limit "10个用户" comes from
            // the part of firstPath after the comma, and the expiry date comes from the password
            // column.
            Db.Exec("insert into t_u_systb(sysid,dataType,Name,firstPath,password) values(1,'TIPS','__判断是否已授权__','0,10个用户','2026-01-31')");
            using (FormAbout form = new FormAbout())
            {
                form.Show();
                Assert.Equal("此软件使用限制：10个用户，授权过期时间：2026-01-31", Ui.Field<Label>(form, "lblBlock").Text);
            }
            // Both settings are needed to show linkLabel3: Cloud mode and a cusTabShow containing
            // <授权管理>.
            Authorizate.AuthorizateMode = "Cloud";
            FunctionParam.cusTabShow = "<客户><授权管理>";
            using (FormAbout form = new FormAbout())
            {
                form.Show();
                Assert.True(Ui.Field<LinkLabel>(form, "linkLabel3").Visible);
                Assert.Equal("FormKT||", Ui.Modals(() => Ui.Call(form, "LinkLabel3_LinkClicked", form, null)).Single());
            }
            // This restores the defaults and deletes the row, so other tests are not run in Cloud
            // mode.
            Authorizate.AuthorizateMode = "local";
            FunctionParam.cusTabShow = "";
            Db.Exec("delete from t_u_systb where Name='__判断是否已授权__'");
        }

        [Fact]
        public void Activation_trial_closes_on_ok_and_the_other_choices_open_the_authorisation()
        {
            using (FormKT form = new FormKT())
            {
                form.Show();
                // With the default option, confirming opens the trial form, and answering it with
                // Cancel leaves FormKT open.
                Assert.Equal("FormDemo2|试用|", Ui.Modals(() => Ui.Click(form, "btnConfirm_Click"), DialogResult.Cancel).Single());
                Assert.True(form.Visible);
                Ui.Field<RadioButton>(form, "rbOption2").Checked = true;
                Assert.Equal("FormAuthorize|授权管理|", Ui.Modals(() => Ui.Click(form, "btnConfirm_Click")).Single());
                Ui.Field<RadioButton>(form, "rbOption3").Checked = true;
                Assert.Equal("FormAuthorize|授权管理|", Ui.Modals(() => Ui.Click(form, "btnConfirm_Click")).Single());
                Assert.True(form.Visible);
                Ui.Field<RadioButton>(form, "rbDemo").Checked = true;
                // With rbDemo checked, one dialog is shown and FormKT is then hidden.
                Assert.Single(Ui.Modals(() => Ui.Click(form, "btnConfirm_Click")));
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void Authorisation_is_refused_for_any_code()
        {
            using (FormAuthorize form = new FormAuthorize())
            {
                form.Show();
                Ui.Field<TextBox>(form, "txtCode").Text = "ABCD-1234";
                // AuthorizeServer.Authorize returns false for every input. Any code therefore
                // gives a failure message, DialogResult stays None and the form stays open.
                Assert.Contains("授权失败", Ui.Modals(() => Ui.Click(form, "btnAuthorize_Click")).Single());
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void System_parameters_give_the_alarm_switch_title_page_size_and_sync()
        {
            Db.Use();
            SysParamService service = new SysParamService();
            Assert.Equal(ParamEnum.AlarmClick, service.GetSysList("TEMP_DEFINENAME_SYSPARAM003").Rows[0]["isalarm"].ToString());
            Assert.Equal("标准", service.GetParamInfo("CF001", FieldsParam.Beizhu));
            Assert.Equal("20", service.GetParamInfo(ParamEnum.Param_Define_SystemName, "pagesize"));
            Assert.Equal("0", service.Search_Syn().Rows[0]["SYNCHRO"].ToString());
            // An unknown parameter name gives an empty string rather than an exception.
            Assert.Equal("", service.GetParamInfo("NOSUCH", "pagesize"));
        }
    }
}
