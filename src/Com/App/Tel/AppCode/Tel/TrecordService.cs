/*
 * Database access for phone recording: finds customers by contact number, inserts call records and
 * lists recent ones. Every query goes through the inherited SearchList or ExecuteDatabase, whose
 * extra arguments fill @p0, @p1 and so on in order.
 */
using System.Data;
using Com.App.Tel.AppCode.JXCSystem;
using GPZ.AppCommons;
using GPZ.TService.AppCode.Rule;

namespace Com.App.Tel.AppCode.Tel
{
    /// <summary>
    /// 电话录音：来电客户查找与通话记录（tel_record）
    /// </summary>
    public class TrecordService : BusinessRule
    {
        /// <summary>
        /// 拨号委托复位；录音设备打开后由录音窗体重新设置
        /// </summary>
        public void IniDelegete()
        {
            FunctionParam.callPhone = null;
        }

        /// <summary>
        /// 联系方式为该号码的客户：cf_name 客户名称、tmain_id 客户 tid、see_id 客户编号
        /// </summary>
        public DataTable GetCFDataByPhone(string phone)
        {
            // Matches the number exactly. Several customers can share one number, and the lowest
            // tid comes first.
            return this.SearchList("select custommainname as cf_name,tid as tmain_id,seeid as see_id from t_service_customer where contactway=@p0 order by tid", phone);
        }

        /// <summary>
        /// 写入一条通话记录（表名为 Vtable）
        /// </summary>
        public int AddInfo_Tel(NewEntity entity)
        {
            // Eighteen columns pair with @p0..@p17 in argument order, so a new column needs both a
            // name and an argument. Backticks are removed from Vtable before it is quoted, so a`b
            // becomes ab.
            return this.ExecuteDatabase("insert into `" + entity.Vtable.Replace("`", "") + "`(mainkey,regdate,memberid,username,datasys,usergroup,"
                + "cf01,cf02,cf03,cf04,cf05,cf06,cf07,cf08,cf09,cf10,cf11,cf12) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17)",
                entity.Mainkey, entity.Regdate, entity.Memberid, entity.Username, entity.Datasys, entity.Usergroup, entity.Cf01, entity.Cf02,
                entity.Cf03, entity.Cf04, entity.Cf05, entity.Cf06, entity.Cf07, entity.Cf08, entity.Cf09, entity.Cf10, entity.Cf11, entity.Cf12);
        }

        /// <summary>
        /// 通话记录，新的在前；datasys 为 PD、RD 时只取该类型
        /// </summary>
        public DataTable GetTelList(string datasys)
        {
            // @p0 appears twice. PD or RD keeps only that type, while any other value, including
            // null turned into an empty string, shows every type. At most the 200 newest rows by
            // tid are returned.
            return this.SearchList(@"select cf01 as 号码,cf09 as 归属地,cf12 as 客户,if(datasys='PD','来电','其他') as 类型,cf07 as 来电时间,
                cf04 as 开始,cf02 as 结束,cf05 as 时长秒,cf10 as 有效,cf11 as 结果,cf06 as 录音 from tel_record
                where @p0 not in ('PD','RD') or datasys=@p0 order by tid desc limit 200", datasys ?? string.Empty);
        }
    }
}
