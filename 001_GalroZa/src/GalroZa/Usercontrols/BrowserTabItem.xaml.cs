using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GalroZa.usercontrols;

namespace GalroZa.Usercontrols
{
    /// <summary>
    /// 浏览器标签页：标题、图标、关闭按钮，右键菜单关闭其他/左侧/右侧标签页
    /// </summary>
    public partial class BrowserTabItem : UserControl
    {
        /// <summary>
        /// The callback does not run for the default "", so the title text keeps its XAML value
        /// until TabTitle is first set.
        /// </summary>
        public static readonly DependencyProperty TabTitle_Property = DependencyProperty.Register("TabTitle", typeof(string), typeof(BrowserTabItem), new PropertyMetadata("", TabTitle_PropertyChangeCallBack));
        public static readonly DependencyProperty TabFavicon_Property = DependencyProperty.Register("TabFavicon", typeof(string), typeof(BrowserTabItem), new PropertyMetadata("", TabFavicon_PropertyChangeCallBack));

        public WebViewInfo webViewInfo;

        public string TabTitle
        {
            get { return (string)GetValue(TabTitle_Property); }
            set { SetValue(TabTitle_Property, value); }
        }

        public string TabFavicon
        {
            get { return (string)GetValue(TabFavicon_Property); }
            set { SetValue(TabFavicon_Property, value); }
        }

        public BrowserTabItem(WebViewInfo webViewInfo)
        {
            InitializeComponent();
            this.webViewInfo = webViewInfo;
        }

        static void TabTitle_PropertyChangeCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BrowserTabItem)d).txbTabTitle.Text = (string)e.NewValue;
        }

        static void TabFavicon_PropertyChangeCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (BrowserTabItem)d;
            // Only absolute URIs load an icon. Relative or empty text clears it.
            item.imageTabFavicon.Source = Uri.TryCreate((string)e.NewValue, UriKind.Absolute, out Uri uri) ? new BitmapImage(uri) : null;
        }

        /// <summary>
        /// 选中状态的背景
        /// </summary>
        public void SetActive(bool isActive)
        {
            // Keeps the shared WebViewInfo flag and the background in step.
            webViewInfo.isActive = isActive;
            containerBorder.Background = isActive ? Brushes.White : Brushes.Transparent;
        }

        private void BrowserTabItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Parent must be a Panel. The index counts all of that panel's children.
            BrowserTabEventManager.Fire_TabItemClicked(this, ((Panel)Parent).Children.IndexOf(this));
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Stops Click from bubbling to elements that contain this tab.
            e.Handled = true;
            EventManager.Fire_MainWindow_ToCloseWebView(webViewInfo);
        }

        private void btnCloseOtherTab_Click(object sender, RoutedEventArgs e)
        {
            EventManager.Fire_MainWindow_ToCloseOtherTabWebView(webViewInfo);
        }

        private void btnCloseLeftTab_Click(object sender, RoutedEventArgs e)
        {
            EventManager.Fire_MainWindow_ToCloseLeftTabWebView(webViewInfo);
        }

        private void btnCloseRightTab_Click(object sender, RoutedEventArgs e)
        {
            EventManager.Fire_MainWindow_ToCloseRightTabWebView(webViewInfo);
        }
    }
}
