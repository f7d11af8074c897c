using System.Drawing;

namespace RaldeRa.ImageResources
{
    /// <summary>
    /// 默认图片（空白占位图）
    /// </summary>
    public class Images
    {
        /// <summary>
        /// 侧边按钮的默认图标
        /// </summary>
        public static Image GetImage14()
        {
            return new Bitmap(32, 32);
        }
    }
}
