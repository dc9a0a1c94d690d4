using System.Collections.Generic;
using dalvitix.lib;

namespace dalvitix
{
    /// <summary>
    /// 全局上下文：已打开的网页窗口、网页脚本宿主对象
    /// </summary>
    public static class GlobalContext
    {
        public static List<GalroZa.WebWindow> currentWindows = new List<GalroZa.WebWindow>();

        /// <summary>
        /// 网页脚本中的 "wx" 对象
        /// </summary>
        public static HeadHost headHost = new HeadHost();
    }
}
