/*
 * Feeds the base list's SeeId from DefineService.kh_seeid, read on every get rather than stored.
 */
using GPZ.AppDefine.AppCode;

namespace GPZ.AppDefine.Forms
{
    /// <summary>
    /// 关联客户的自定义表（表名含 singlerel）：只列出并新增当前客户（DefineService.kh_seeid）的记录
    /// </summary>
    public class UCRelaList : UCList
    {
        protected override string SeeId
        {
            get { return DefineService.kh_seeid; }
        }
    }
}
