/*
 * A mutable per-tab record shared by reference between a tab header, its WebView host and the main
 * window, which finds a tab by comparing this object's identity.
 */
using Microsoft.Web.WebView2.Wpf;
using Microsoft.Web.WebView2.Core;

namespace GalroZa
{
    /// <summary>
    /// 页面信息
    /// </summary>
    public class WebViewInfo
    {
        /// <summary>
        /// Creation time in Unix seconds.
        /// </summary>
        public long createAtSeconds;

        public string title;
        public string pageDomain;
        public string pageUrl;
        #region 图标地址
        /// <summary>
        /// 网站图标
        /// </summary>
        public string faviconUrl;
        #endregion

        /// <summary>
        /// 是否为当前标签页
        /// </summary>
        public bool isActive;

        public WebView2 webView;
        /// <summary>
        /// Null until WebView2 initialisation completes, so callers use ?. on it.
        /// </summary>
        public CoreWebView2 coreWebView;

    }
}
