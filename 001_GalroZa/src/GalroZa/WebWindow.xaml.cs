/*
 * Hosts a WebView2 page in its own window. ShowOneInstance keeps one window per url in the shared
 * currentWindows list: it either activates a listed window with the same url or creates, lists and
 * shows a new one. Once the browser core is ready, the window exposes two script objects and
 * navigates to its url, or to index.html when none was set. Closing the window removes it from the
 * list.
 */
using dalvitix;
using dalvitix.lib;
using Microsoft.Web.WebView2.Core;
using System;
using System.Windows;
using System.Windows.Media;
using static dalvitix.GlobalContext;

namespace GalroZa
{
    /// <summary>
    /// WebWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WebWindow : HandyControl.Controls.Window
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public string url;

        public WebWindow()
        {
            InitializeComponent();

            // The cast requires the background preference to be a SolidColorBrush; its ARGB
            // channels are copied so that the web view's default fill matches that colour.
            Color bgcolor = ((SolidColorBrush)PreferenceHelper.GetPreference("background")).Color;
            this.webView.DefaultBackgroundColor = System.Drawing.Color.FromArgb(bgcolor.A, bgcolor.R, bgcolor.G, bgcolor.B);
            this.webView.Loaded += WebWindow_Loaded;
            this.Closed += WebWindow_Closed;
        }

        private async void WebWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler is attached before the await so the completion event cannot be
                // missed; navigation happens in that handler, not here.
                webView.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;
                await webView.EnsureCoreWebView2Async();
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message);
            }
        }

        private void WebWindow_Closed(object sender, EventArgs e)
        {
            // Remove returns true as long as it finds an entry, so the loop drops every copy of
            // this window from the list.
            while (currentWindows.Remove(this))
                ;
        }

        private void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            try
            {
                this.webView.CoreWebView2.AddHostObjectToScript("cs", AjaxBridge.Instance);  //添加后js就可以通过chrome命令访问我们添加的对象了
                this.webView.CoreWebView2.AddHostObjectToScript("wx", headHost);
                headHost.wv = webView.CoreWebView2;

                if (this.url != null)
                {
                    // The field keeps the url, so ShowOneInstance finds this window again by it.
                    this.webView.Source = new Uri(ToolHelper.GetResultUrl(this.url));
                }
                else
                {
                    this.webView.Source = new Uri(ToolHelper.GetResultUrl("index.html"));
                }
            }
            catch (Exception excp)
            {
                logger.Error(excp);
            }
        }


        public static void ShowOneInstance(string url)
        {
            WebWindow target = null;
            foreach (var window in currentWindows)
            {
                // Urls are matched by exact string equality, so urls that differ only in case or
                // form open separate windows.
                if (window.url == url)
                {
                    target = window;
                    break;
                }
            }
            if (target == null)
            {
                target = new WebWindow();
                // The url is set before Show because the initialization handler reads it to
                // navigate, and that handler runs only after the window has loaded.
                target.url = url;
                currentWindows.Add(target);
                target.Show();
            }
            else
            {
                target.Activate();
            }
        }
    }
}
