/*
 * Returns an empty string for every id; the id is never read.
 */
namespace RaldeRa.StringTable
{
    /// <summary>
    /// 程序内嵌字符串。字符串不公开，返回空串。
    /// </summary>
    public class ProcessMemoryHelper
    {
        public static string LoadEmbeddedString(int id)
        {
            return string.Empty;
        }
    }
}
