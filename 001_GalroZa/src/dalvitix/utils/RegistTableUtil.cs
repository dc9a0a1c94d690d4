/*
 * Stores and reads values under HKEY_LOCAL_MACHINE\Software\<baseSoftwareName>. Writes and deletes
 * open the key through CreateSubKey, which creates it when absent. Reads open it read-only and
 * fall back to the default when it is missing. Each call opens and disposes its own key.
 */
using Microsoft.Win32;
using System;
using System.Security;

namespace dalvitix.utils
{
    public class RegistTableUtil
    {
        /// <summary>
        /// 算出软件信息表在注册表的位置
        /// </summary>
        /// <returns>只读打开时，键不存在则为 null</returns>
        private static RegistryKey getInstalledSoftware(string baseSoftwareName, bool writable = true)
        {
            // Reading needs no write access to the machine-wide key, so it also works unelevated.
            return writable
                ? Registry.LocalMachine.CreateSubKey("Software\\" + baseSoftwareName)
                : Registry.LocalMachine.OpenSubKey("Software\\" + baseSoftwareName);
        }
        /// <summary>
        /// 删除注册表的键
        /// </summary>
        /// <param name="key">注册表键</param>
        public static  void DeleteKey(string baseSoftwareName, string key)
        {
            // Opening an HKLM key for writing needs administrator rights; otherwise this throws. A
            // 32-bit process on 64-bit Windows is redirected to the WOW6432Node view.
            using (RegistryKey rk = getInstalledSoftware(baseSoftwareName))
            {
                // DeleteValue throws ArgumentException when the value does not exist.
                rk.DeleteValue(key);
            }
        }
        /// <summary>
        /// 保存Key的值
        /// </summary>
        /// <param name="key">Key键名</param>
        /// <param name="value">Key对应的值</param>
        public static void SetValue(string baseSoftwareName, string key, string value)
        {
            using (RegistryKey rk = getInstalledSoftware(baseSoftwareName))
            {
                // A string argument is stored as a REG_SZ value.
                rk.SetValue(key, value);
            }

        }
        public static Object GetValue(string baseSoftwareName, string key, Object defaultValue)
        {
            using (RegistryKey rk = getInstalledSoftware(baseSoftwareName, false))
            {
                // With RegistryValueOptions.None, a REG_EXPAND_SZ value comes back with its
                // environment variables expanded.
                return rk == null ? defaultValue : rk.GetValue(key, defaultValue, RegistryValueOptions.None);
            }
        }
        public static String GetValue(string baseSoftwareName, string key, String defaultValue)
        {
            using (RegistryKey rk = getInstalledSoftware(baseSoftwareName, false))
            {
                // The cast throws InvalidCastException when the stored value is not a string, such
                // as a DWORD.
                return rk == null ? defaultValue : (String)rk.GetValue(key, defaultValue, RegistryValueOptions.None);
            }
        }
        public static Boolean IsExisted(string baseSoftwareName, string key)
        {
            using (RegistryKey rk = getInstalledSoftware(baseSoftwareName, false))
            {
                // Both a missing key and a missing value give false.
                return rk?.GetValue(key) == null ? false : true;
            }
        }

    }
}
