/*
 * Returns a file's size in bytes, or 0 instead of throwing when no file exists at the path.
 */
using System.IO;

namespace RaldeRa.AppCode.Common
{
    /// <summary>
    /// 文件规则
    /// </summary>
    public class FileRule
    {
        /// <summary>
        /// 文件大小（字节），文件不存在时为 0
        /// </summary>
        public static long FileSize(string path)
        {
            return File.Exists(path) ? new FileInfo(path).Length : 0;
        }
    }
}
