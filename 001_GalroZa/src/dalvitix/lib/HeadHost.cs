using System.Runtime.InteropServices;
using Microsoft.Web.WebView2.Core;

namespace dalvitix.lib
{
    /// <summary>
    /// 网页脚本宿主对象 "wx"，持有最近初始化的网页视图
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class HeadHost
    {
        /// <summary>
        /// Null until a view is assigned, so read it only after that.
        /// </summary>
        public CoreWebView2 wv;
    }
}
