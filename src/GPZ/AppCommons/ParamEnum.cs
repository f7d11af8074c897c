namespace GPZ.AppCommons
{
    /// <summary>
    /// 参数常量
    /// </summary>
    public class ParamEnum
    {
        /// <summary>
        /// 数据库类型的参数键（Set_DBSetup 写入的键）
        /// </summary>
        public const string Param_DBSetup = "DBDriver";
        /// <summary>
        /// 功能参数组
        /// </summary>
        public const string Param_Function = "Function";
        /// <summary>
        /// 系统参数表名
        /// </summary>
        public const string Param_Define_SystemName = "temp_definename_sysparam003";
        /// <summary>
        /// 自定义客户表类型
        /// </summary>
        public const string ParamType_CusTable = "cftype_customer";
        /// <summary>
        /// 启动提醒开启
        /// </summary>
        public const string AlarmClick = "1";
    }
}
