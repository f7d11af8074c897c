/*
 * Reuses the inherited authorization form, changing only its code label and title.
 */
namespace GPZ.AppCommons.Rule
{
    /// <summary>
    /// QQ授权窗体：以QQ号码向授权服务器申请授权
    /// </summary>
    public class FormQQAuthor : GPZ.TService.FormAuthorize
    {
        public FormQQAuthor()
        {
            this.lbCode.Text = "QQ号码：";
            this.Text = "QQ授权";
        }
    }
}
