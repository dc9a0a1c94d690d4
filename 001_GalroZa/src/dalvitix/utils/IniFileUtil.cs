/*
 * Wraps the Unicode kernel32 private-profile functions to read, write and delete INI entries. Each
 * method takes the file path on every call and keeps no state. The two delete methods reuse the
 * write call with null arguments, which the Win32 API treats as removal.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace dalvitix.utils
{
    public class IniFileUtil
    {
        /// <summary>  
        /// 写INI文件  
        /// </summary>  
        /// <param name="section">INI文件中的段落</param>  
        /// <param name="key">INI文件中的关键字</param>  
        /// <param name="value">INI文件中关键字的数值</param>  
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string filePath);
        /// <summary>  
        /// 读INI文件  
        /// </summary>  
        /// <param name="section">INI文件中的段落名称</param>  
        /// <param name="key">INI文件中的关键字</param>  
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>  
        /// 读INI文件  
        /// </summary>  
        /// <param name="section">INI文件中的段落名称</param>  
        /// <param name="key">INI文件中的关键字</param>  
        public static string Read(string section, string key, string def, string filePath)
        {
            // The buffer holds 2048 characters, so a longer value comes back truncated.
            var temp = new StringBuilder(2048);
            // If the section or key is missing, the API copies def into the buffer, so the result
            // is def.
            int i = GetPrivateProfileString(section, key, def, temp, 2048, filePath);
            return temp.ToString();
        }
        /// <summary>  
        /// 写INI文件  
        /// </summary>  
        /// <param name="section">INI文件中的段落</param>  
        /// <param name="key">INI文件中的关键字</param>  
        /// <param name="value">INI文件中关键字的数值</param>  
        public static long Write(string section, string key, string value, string filePath)
        {
            // The Win32 call returns nonzero on success and zero on failure; the int is widened to
            // long.
            return WritePrivateProfileString(section, key, value, filePath);
        }
        /// <summary>  
        /// 删除一个section  
        /// </summary>  
        /// <param name="section">INI文件中的段落</param>  
        public static long DeleteSection(string section, string filePath)
        {
            // A null key removes the whole section along with all of its keys.
            return WritePrivateProfileString(section, null, null, filePath);
        }
        /// <summary>  
        /// 删除一个key  
        /// </summary>  
        /// <param name="section">INI文件中的段落</param>  
        /// <param name="key">INI文件中的关键字</param>  
        public static long DeleteKey(string section, string key, string filePath)
        {
            // A null value removes only this key and leaves the rest of the section.
            return WritePrivateProfileString(section, key, null, filePath);
        }
    }
}
