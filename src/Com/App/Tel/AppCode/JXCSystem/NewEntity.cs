/*
 * Carries one row for TrecordService.AddInfo_Tel. Vtable names the target table, and each other
 * property fills the column of the same name in lower case. All properties default to empty
 * strings, so unset fields are passed as empty strings.
 */
namespace Com.App.Tel.AppCode.JXCSystem
{
    /// <summary>
    /// 通话记录表的一行：Vtable 为表名，Cf01..Cf12 为各字段（见 schema.sql 的 tel_record）
    /// </summary>
    public class NewEntity
    {
        public string Mainkey { get; set; } = string.Empty;
        public string Regdate { get; set; } = string.Empty;
        public string Memberid { get; set; } = string.Empty;
        public string Vtable { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        public string Datasys { get; set; } = string.Empty;
        public string Usergroup { get; set; } = string.Empty;
        /// <summary>
        /// GetTelList reads cf01 as the number, cf02 as end, cf04 as start, cf05 as duration in
        /// seconds, cf06 as recording, cf07 as call time, cf09 as location, cf10 as valid, cf11 as
        /// result and cf12 as customer.
        /// </summary>
        public string Cf01 { get; set; } = string.Empty;
        public string Cf02 { get; set; } = string.Empty;
        public string Cf03 { get; set; } = string.Empty;
        public string Cf04 { get; set; } = string.Empty;
        public string Cf05 { get; set; } = string.Empty;
        public string Cf06 { get; set; } = string.Empty;
        public string Cf07 { get; set; } = string.Empty;
        public string Cf08 { get; set; } = string.Empty;
        public string Cf09 { get; set; } = string.Empty;
        public string Cf10 { get; set; } = string.Empty;
        public string Cf11 { get; set; } = string.Empty;
        public string Cf12 { get; set; } = string.Empty;
    }
}
