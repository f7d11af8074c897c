namespace Com.App.Tel.AppCode.Tel
{
    /// <summary>
    /// 一条线路上当前通话的信息（录音窗体每个通道一条）
    /// </summary>
    public class DTRecordEntity
    {
        /// <summary>
        /// 通道号（从 0 起）
        /// </summary>
        public int LineId { get; set; }
        /// <summary>
        /// 是否正在录音
        /// </summary>
        public bool IsRecord { get; set; }
        /// <summary>
        /// 录音文件名与完整路径
        /// </summary>
        public string Recname { get; set; } = string.Empty;
        public string PhyPath { get; set; } = string.Empty;
        /// <summary>
        /// 登录用户的昵称与用户名
        /// </summary>
        public string Nick { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        /// <summary>
        /// 通话类型：PD 来电，RD 其他
        /// </summary>
        public string Datasys { get; set; } = "RD";
        public string Status { get; set; } = string.Empty;
        /// <summary>
        /// 接通与挂机时间（HH:mm:ss）、来电时间（yyyy-MM-dd HH:mm:ss）
        /// </summary>
        public string StartTime { get; set; } = string.Empty;
        public string EndTime { get; set; } = string.Empty;
        public string InTime { get; set; } = string.Empty;
        /// <summary>
        /// 电话号码、归属地、客户名称
        /// </summary>
        public string TelNum { get; set; } = string.Empty;
        public string Gsd { get; set; } = string.Empty;
        public string CfName { get; set; } = string.Empty;
        /// <summary>
        /// 是否有效、通话结果（挂机后 FormXG 填写）
        /// </summary>
        public string Isyx { get; set; } = string.Empty;
        public string Thresult { get; set; } = string.Empty;
    }
}
