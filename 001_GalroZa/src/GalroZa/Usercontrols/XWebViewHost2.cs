using System.Windows.Controls;

namespace GalroZa.Usercontrols
{
    /// <summary>
    /// 承载一个标签页的 WebView2
    /// </summary>
    public class XWebViewHost2 : Border
    {
        public WebViewInfo webViewInfo;

        public XWebViewHost2(WebViewInfo webViewInfo)
        {
            this.webViewInfo = webViewInfo;
            // A WPF element has only one parent, so each webView can sit in only one host.
            Child = webViewInfo.webView;
        }
    }
}
