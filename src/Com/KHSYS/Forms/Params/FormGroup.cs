/*
 * Reuses the FormRole grid editor for table usergroup with department code, name and parent-code
 * columns.
 */
namespace Com.KHSYS.Forms.Params
{
    /// <summary>
    /// 部门权限设置：部门编码、名称与上级部门编码（usergroup），部门全称由上级部门拼接
    /// </summary>
    public class FormGroup : FormRole
    {
        public FormGroup() : base("usergroup", "部门权限设置", new[] { "groupcode", "groupname", "parentcode" }, new[] { "部门编码", "部门名称", "上级部门编码" })
        {
        }
    }
}
