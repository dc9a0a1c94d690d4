using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GalroZa
{
    /// <summary>
    /// 单例窗口登记：登记的窗口关闭时自动从数组中移除
    /// </summary>
    public static class OtherHelper
    {
        private static readonly List<Window> existWindows = new List<Window>();

        /// <summary>
        /// 已登记的 T 类型窗口，owner 不为 null 时只找其所有者为 owner 的
        /// </summary>
        public static T GetExistWindow<T>(Window owner) where T : Window
        {
            return existWindows.OfType<T>().FirstOrDefault(w => owner == null || w.Owner == owner);
        }

        public static void AddToExistWindow(Window window)
        {
            existWindows.Add(window);
            window.Closed += (s, e) => existWindows.Remove(window);
        }
    }
}
