using System.Collections.Generic;
using System.Windows.Media;

namespace dalvitix.lib
{
    /// <summary>
    /// 界面偏好设置（如 "background" 为网页窗口背景画刷）
    /// </summary>
    public static class PreferenceHelper
    {
        private static readonly Dictionary<string, object> preferences = new Dictionary<string, object>
        {
            ["background"] = Brushes.White,
        };

        public static object GetPreference(string key)
        {
            // An unknown key gives null rather than throwing; a null key throws
            // ArgumentNullException.
            return preferences.TryGetValue(key, out object value) ? value : null;
        }
    }
}
