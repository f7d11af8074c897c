/*
 * Drives the telephone recorder form through whole call scenarios and checks the UI messages, the
 * dialogs it opens, the recordings it writes and the tel_record rows it stores. Device events are
 * packed into a TBriEvent_Data block and passed to the form's WndProc as message 3024, the way the
 * box delivers them. BriSDKLib static switches (DevicePresent, Channels, LastDial) set up each
 * scenario and read back what was dialled. Numbers are randomised per run so that each test finds
 * only its own rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Com.App.Tel.AppCode.Tel;
using Com.App.Tel.Forms.JXCSystem;
using Com.KHSYS.Forms.Customer;
using GPZ.AppCommons;
using GPZ.AppCommons.Common;
using RaldeRa.Forms;
using Xunit;

namespace RaldeRa.Tests
{
    /// <summary>
    /// The tests share static state (BriSDKLib switches, FunctionParam, config keys), so each test
    /// that changes one sets it back before it ends.
    /// </summary>
    public class TelTests
    {
        /// <summary>
        /// Opens the recorder on the stand-in box as the logged-in admin.
        /// </summary>
        static FormTrecord Open()
        {
            Db.Use();
            // The user is set before the form is built, and the tests later expect admin and G001
            // in the username and usergroup columns of stored calls.
            FunctionParam.userEntity.UserName = "admin";
            FunctionParam.userEntity.UserGroup = "G001";
            FormTrecord form = new FormTrecord();
            form.Show();
            return form;
        }

        /// <summary>
        /// Delivers a device event as the box does: message 3024 whose LParam points at TBriEvent_Data.
        /// </summary>
        static void Event(FormTrecord form, short channel, int type, string data = "")
        {
            // szData is a fixed 64-byte buffer, so event text longer than 64 ASCII bytes makes
            // CopyTo throw; shorter text leaves the remaining bytes zero.
            BriSDKLib.TBriEvent_Data e = new BriSDKLib.TBriEvent_Data { uChannelID = channel, lEventType = type, szData = new byte[64] };
            Encoding.ASCII.GetBytes(data).CopyTo(e.szData, 0);
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(e));
            // fDeleteOld is false because the block was just allocated and holds nothing to
            // release.
            Marshal.StructureToPtr(e, p, false);
            try
            {
                Ui.Call(form, "WndProc", Message.Create(form.Handle, 3024, IntPtr.Zero, p));
            }
            finally
            {
                // Freed in finally so the unmanaged block is released even when WndProc throws.
                Marshal.FreeHGlobal(p);
            }
        }

        /// <summary>
        /// Answers FormXG with a valid call and the given result.
        /// </summary>
        static void Result(Form f, string result)
        {
            Ui.Field<TextBox>(f, "txtResult").Text = result;
            Ui.Click(f, "btnOK_Click");
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so Number("139") yields 11 characters from
        /// 13910000000 to 13999999998.
        /// </summary>
        static string Number(string prefix)
        {
            return prefix + new Random().Next(10000000, 99999999);
        }

        /// <summary>
        /// The test sets BriSDKLib back to a present device with two channels so later tests start
        /// from that state.
        /// </summary>
        [Fact]
        public void Recorder_opens_the_box_and_without_one_refuses_to_dial()
        {
            BriSDKLib.DevicePresent = false;
            using (FormTrecord form = Open())
            {
                Assert.Equal("状态消息：设备断开或没有启用设备", FormTrecord.staticShowMsg);
                Assert.Contains("设备未正确连接", Ui.Modals(() => FunctionParam.callPhone("88886666", "88886666")).Single());
            }
            BriSDKLib.DevicePresent = true;
            using (FormTrecord form = Open())
            {
                Assert.Equal("状态消息：设备重置成功", FormTrecord.staticShowMsg);
            }
            // A box with more than two lines: an event on its fourth line is handled too.
            BriSDKLib.Channels = 4;
            using (FormTrecord form = Open())
            {
                // Channel ids are zero-based but shown one-based: channel 3 appears as 通道 4.
                Event(form, 3, 1);
                Assert.Equal("状态消息：[ 通道 4 ]:电话呼入", FormTrecord.staticShowMsg);
            }
            BriSDKLib.Channels = 2;
        }

        [Fact]
        public void Incoming_call_of_a_customer_pops_it_records_and_logs_the_result()
        {
            string tel = Number("139"), name = "来电客户" + tel;
            Db.Exec("insert into t_service_customer(seeid,custommainname,contactway) values(@p0,@p1,@p2)", "S" + tel, name, tel);
            using (FormTrecord form = Open())
            {
                // The trailing "!" shows that a known number followed by a non-digit still brings
                // up that customer's editor.
                Assert.Equal("FormShow|编辑客户：" + name + "|", Ui.Modals(() => Event(form, 0, 4, tel + "!"), DialogResult.Cancel).Single());
                Assert.Contains("来电话号码:" + tel + "【中国移动】", FormTrecord.staticShowMsg);
                Event(form, 0, 1);
                // A type-1 event on a line is followed by a recording file at that line's PhyPath.
                Assert.True(File.Exists(Ui.Field<List<DTRecordEntity>>(form, "generList")[0].PhyPath));
                Assert.Equal("FormXG|通话结果|", Ui.Modals(() => Event(form, 0, 2), DialogResult.OK, f => Result(f, "约下周拜访")).Single());
                // The next caller, unknown, hangs up while the new-customer form is still open: the
                // call is logged without the previous caller's name.
                Ui.Modals(() => Event(form, 0, 4, "0" + tel), DialogResult.OK, f =>
                {
                    if (f is FormXG) Result(f, "未接通");
                    else f.BeginInvoke(new Action(() => { Event(form, 0, 1); Event(form, 0, 2); f.Close(); }));
                });
            }
            // The recordings folder is removed before the table checks, so those checks do not
            // depend on the recording files.
            Directory.Delete(Path.Combine(Application.StartupPath, "数据文件"), true);
            // cf03 holds the one-based line (channel 0 gives 1), and cf05 is the duration, which
            // is 0 for these back-to-back events.
            Assert.Equal("PD|1|有效|约下周拜访|" + name + "|中国移动|admin|G001|0",
                Db.Scalar("select concat_ws('|',datasys,cf03,cf10,cf11,cf12,cf09,username,usergroup,cf05) from tel_record where cf01=@p0", tel));
            // concat_ws keeps empty strings, so "未接通|" means cf12 is stored empty rather than
            // carrying the earlier caller's name.
            Assert.Equal("未接通|", Db.Scalar("select concat_ws('|',cf11,cf12) from tel_record where cf01=@p0", "0" + tel));
        }

        [Fact]
        public void Unknown_caller_opens_a_new_customer_with_the_number_and_an_unanswered_call_is_logged()
        {
            string tel = Number("0108");
            using (FormTrecord form = Open())
            {
                string filled = null;
                // The dialog is closed from the callback after reading iniTel, so the test goes on
                // without a user.
                Ui.Modals(() => Event(form, 1, 4, tel), DialogResult.OK, f => { filled = ((FormEditCF)f).iniTel; f.Close(); });
                Assert.Equal(tel, filled);
                Event(form, 1, 5);
                Assert.Equal("RD", Ui.Field<List<DTRecordEntity>>(form, "generList")[1].Datasys);
                // Short or non-numeric numbers are not callers: no popup, the line stays RD.
                Assert.Empty(Ui.Modals(() => { Event(form, 1, 4, "8888666"); Event(form, 1, 4, "8888666x6"); }));
                Assert.Equal("RD", Ui.Field<List<DTRecordEntity>>(form, "generList")[1].Datasys);
            }
            Assert.Equal("PD|2|北京||0", Db.Scalar("select concat_ws('|',datasys,cf03,cf09,cf12,cf05) from tel_record where cf01=@p0", tel));
        }

        [Fact]
        public void Outgoing_call_dials_on_the_selected_channel_and_records()
        {
            string tel = Number("138");
            using (FormTrecord form = Open())
            {
                Ui.Field<ComboBox>(form, "cbxSelect").SelectedIndex = 1;
                Assert.Empty(Ui.Modals(() => FunctionParam.callPhone(tel, tel)));
                // LastDial records the channel index and the number, here channel 1 from the combo
                // box selection.
                Assert.Equal("1:" + tel, BriSDKLib.LastDial);
                Assert.Equal("状态消息：[ 通道 2 ]:开始拨出" + tel, FormTrecord.staticShowMsg);
                // "FormEditCF|" is 11 characters, so only the dialog type is compared and the rest
                // of the text is ignored.
                Assert.Equal("FormEditCF|", Ui.Modals(() => Event(form, 1, 21), DialogResult.Cancel).Single().Substring(0, 11));
                List<DTRecordEntity> lines = Ui.Field<List<DTRecordEntity>>(form, "generList");
                Assert.True(File.Exists(lines[1].PhyPath));
                // A call on the other line in the same minute records to a file of its own.
                Ui.Modals(() => Event(form, 0, 4, "0" + tel), DialogResult.Cancel);
                Event(form, 0, 1);
                // Two lines recording in the same minute must not share a file.
                Assert.NotEqual(lines[1].PhyPath, lines[0].PhyPath);
                Ui.Modals(() => Event(form, 1, 2), DialogResult.OK, f => Result(f, "已报价"));
            }
            Directory.Delete(Path.Combine(Application.StartupPath, "数据文件"), true);
            Assert.Equal("RD|2|已报价", Db.Scalar("select concat_ws('|',datasys,cf03,cf11) from tel_record where cf01=@p0", tel));
        }

        [Fact]
        public void Call_log_stores_the_duration_and_upload_reports_missing_settings_and_failures()
        {
            string tel = Number("136");
            using (FormTrecord form = Open())
            {
                // 10:00:05 to 10:02:35 is 2 min 30 s, stored as 150 in cf05; cf06 is today's date
                // folder joined to the record name.
                form.InsertTrecordEntity(new DTRecordEntity { LineId = 0, TelNum = tel, StartTime = "10:00:05", EndTime = "10:02:35", Recname = "a.wav" });
                Assert.Equal("150|" + DateTime.Now.ToString("yyyy-MM-dd") + "\\a.wav", Db.Scalar("select concat_ws('|',cf05,cf06) from tel_record where cf01=@p0", tel));

                // GetTempFileName creates an empty file, so later failures come from the settings
                // or the upload and not from a missing file.
                string wav = Path.GetTempFileName();
                Assert.Contains("FTP文件录音文件传输配置错误", Ui.Modals(() => form.FtpSC(Thread.CurrentThread, wav, "a.wav")).Single());
                string[] keys = { "yzurl", "yzhost", "yzusername", "yzpassword", "yzpost" };
                string[] values = { "rec", "127.0.0.1", "u", "p", "1" };
                // The settings point at the local host, so the upload attempt fails and reports
                // 录音文件上传失败.
                for (int i = 0; i < keys.Length; i++) QCommon.SetConfig(keys[i], values[i]);
                try
                {
                    Assert.Contains("录音文件上传失败", Ui.Modals(() => form.FtpSC(Thread.CurrentThread, wav, "a.wav")).Single());
                    Assert.Contains("录音文件不存在", Ui.Modals(() => form.FtpSC(Thread.CurrentThread, wav + "x", "a.wav")).Single());
                }
                finally
                {
                    // Restores the five keys, with yzpost set to "21" and the others cleared.
                    for (int i = 0; i < keys.Length; i++) QCommon.SetConfig(keys[i], i == 4 ? "21" : "");
                    File.Delete(wav);
                }
            }
        }

        [Fact]
        public void Caller_id_dialog_lists_calls_of_its_type_and_dials_the_chosen_number()
        {
            string tel = Number("137");
            Db.Exec("insert into tel_record(datasys,cf01) values('PD',@p0)", tel);
            // With callPhone cleared and no recorder open, dialling from the dialog reports the
            // device as not connected.
            FunctionParam.callPhone = null;
            using (FormTel form = new FormTel { type = "RD" })
            {
                form.Show();
                // The RD dialog lists no PD row, so the inserted number is missing from it.
                Assert.DoesNotContain(tel, Ui.Field<DataGridView>(form, "dgvTel").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["号码"].Value));
                Ui.Field<TextBox>(form, "txtTel").Text = tel;
                Assert.Contains("设备未正确连接", Ui.Modals(() => Ui.Click(form, "btnDial_Click")).Single());
            }
            // Opening the recorder first makes dialling from the dialog reach the box.
            using (FormTrecord recorder = Open())
            using (FormTel form = new FormTel { type = "PD" })
            {
                form.Show();
                // The PD dialog shows the inserted number in txtTel without it being typed, and
                // dialling uses channel 0.
                Assert.Equal(tel, Ui.Field<TextBox>(form, "txtTel").Text);
                Assert.Empty(Ui.Modals(() => Ui.Click(form, "btnDial_Click")));
                Assert.Equal("0:" + tel, BriSDKLib.LastDial);
            }
        }
    }
}
