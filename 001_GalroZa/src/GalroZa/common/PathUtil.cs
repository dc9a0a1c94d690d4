using System.IO;
using System.Linq;

namespace GalroZa.common
{
    public static class PathUtil
    {
        /// <summary>
        /// Windows 文件名中不允许的字符（\ / : * ? " &lt; &gt; | 及控制字符）换成 "_"，并去掉首尾空白与末尾的点
        /// </summary>
        public static string ConverToValidWindowsFileName(string fileName)
        {
            // Duplicate characters in this list are harmless.
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            string result = new string((fileName ?? "").Select(c => invalid.Contains(c) || char.IsControl(c) ? '_' : c).ToArray());
            // For example, " a:b. " becomes "a_b". The result can be empty.
            return result.Trim().TrimEnd('.');
        }
    }
}
