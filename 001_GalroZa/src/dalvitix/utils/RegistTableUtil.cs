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
        /// <returns></returns>
        private static RegistryKey getInstalledSoftware(string baseSoftwareName)
        {
            return Registry.LocalMachine.CreateSubKey("Software").CreateSubKey(baseSoftwareName);
        }
        /// <summary>
        /// 删除注册表的键
        /// </summary>
        /// <param name="key">注册表键</param>
        public static  void DeleteKey(string baseSoftwareName, string key)
        {
            RegistryKey rk = getInstalledSoftware(baseSoftwareName);
            // Throws if the value does not exist.
            rk.DeleteValue(key);
        }
        /// <summary>
        /// 保存Key的值
        /// </summary>
        /// <param name="key">Key键名</param>
        /// <param name="value">Key对应的值</param>
        public static void SetValue(string baseSoftwareName, string key, string value)
        {
            RegistryKey rk = getInstalledSoftware(baseSoftwareName);
            rk.SetValue(key, value);

        }
        public static Object GetValue(string baseSoftwareName, string key, Object defaultValue)
        {
            RegistryKey rk = getInstalledSoftware(baseSoftwareName);
            return rk.GetValue(key, defaultValue, RegistryValueOptions.None);
        }
        public static String GetValue(string baseSoftwareName, string key, String defaultValue)
        {
            RegistryKey rk = getInstalledSoftware(baseSoftwareName);
            // The cast throws if the stored value is not a string, such as a DWORD.
            return (String)rk.GetValue(key, defaultValue, RegistryValueOptions.None);
        }
        public static Boolean IsExisted(string baseSoftwareName, string key)
        {
            RegistryKey rk = getInstalledSoftware(baseSoftwareName);
            return rk.GetValue(key) == null ? false : true;
        }

    }
}
