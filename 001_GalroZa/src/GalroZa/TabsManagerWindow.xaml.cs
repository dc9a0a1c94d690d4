/*
 * Drives a floating window that lists the main window's browser tabs and lets the user switch to,
 * add or clear them. The constructor binds the list, makes the window draggable, hides it whenever
 * it loses focus, and shows it beside MainWindow through ShowSelf. ShowSelf clamps the position to
 * the work area of the screen under the mouse, shows the window and then calls Activated to
 * rebuild the rows. Activated sets _updatingFromActivated while refilling, so
 * TabList_SelectionChanged ignores the refill. FaviconImageConverter turns each row's faviconUrl,
 * either a data: address or an ordinary one, into an image.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Web;
using System.Windows;
using System.Windows.Input;
using GalroZa.Usercontrols;

namespace GalroZa
{
    public partial class TabsManagerWindow : Window
    {
        private ObservableCollection<TabItemInfo> tabDataList = new ObservableCollection<TabItemInfo>();
        /// <summary>
        /// True only while Activated refills tabDataList, so selection changes caused by Clear and
        /// Add are not taken as the user picking a tab.
        /// </summary>
        private bool _updatingFromActivated = false;
        private bool isControlTabNavChanging = false;

        public TabsManagerWindow()
        {
            InitializeComponent();
            tabList.ItemsSource = tabDataList;
            this.MouseLeftButtonDown += (s, e) => { if (e.ChangedButton == MouseButton.Left) DragMove(); };
            this.Deactivated += TabsManagerWindow_Deactivated;

            ShowSelf(this, MainWindow.instance.Left + 8, MainWindow.instance.Top + 88);
        }

        private void Activated()
        {
            _updatingFromActivated = true;
            tabDataList.Clear();
            // Reversed, so the last tab in MainWindow.Tabs becomes row 0; entries that are not
            // BrowserTabItem are skipped, so row positions do not match MainWindow.Tabs indexes.
            foreach (BrowserTabItem tab in MainWindow.instance.Tabs.OfType<BrowserTabItem>().Reverse())
            {
                WebViewInfo info = tab.webViewInfo;
                // id is the count before Add, giving 0, 1, 2 and so on; the favicon generated by
                // the id setter is overwritten by the later faviconUrl initializer, whose fallback
                // uses the same count capped at 20, so the 25th row falls back to icon 20.
                tabDataList.Add(new TabItemInfo { webViewInfo = info, id = tabDataList.Count, title = info.title, url = info.pageUrl, domain = info.pageDomain, faviconUrl = info.faviconUrl ?? $"data:image/gif;base64,{BrowserItemUtils.TabFaviconText(Math.Min(tabDataList.Count, 20))}", createAtSeconds = info.createAtSeconds });
            }
            _updatingFromActivated = false;

            // 默认选中activitem
            int index = tabDataList.IndexOf(tabDataList.FirstOrDefault(x => x.webViewInfo != null && x.webViewInfo.isActive));
            if (index != -1)
            {
                // Runs after the guard flag is cleared, but the selection handler still returns
                // because the selected row's tab is already active.
                tabList.SelectedIndex = index;
                tabList.ScrollIntoView(tabList.Items[index]);
            }
        }

        private void BtnClearAllTabs_Click(object sender, MouseButtonEventArgs e)
        {
            MainWindow.instance.Close_All_OtherTabs();
            // Reuses the add-tab path, which hides the window and opens a fresh tab unless Alt is
            // held.
            BtnAddNewTab_Click(sender, e);
        }

        private void BtnResetHistorys_Click(object sender, MouseButtonEventArgs e)
        {
            MainWindow.instance.ResetHistorys();
        }

        private void BtnAddNewTab_Click(object sender, RoutedEventArgs e)
        {
            Hide();
            // With Alt held, the window only hides and no tab is added.
            if (!(Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)))
            {
                MainWindow.instance.AddNewSameWebTab(MWBrowserControl.ViewIndex, false);
                MainWindow.instance.ShowMyForm(false);
            }
        }

        private void TabList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // 刷新列表时的选中变化不算用户选择；选中已激活的标签页无需切换
            if (_updatingFromActivated || !(tabList.SelectedItem is TabItemInfo item) || item.webViewInfo == null || item.webViewInfo.isActive)
                return;
            // Finds the tab again by its webViewInfo and passes its index in MainWindow.Tabs, not
            // the row index, because the rows are reversed and filtered.
            BrowserTabItem tab = MainWindow.instance.Tabs.OfType<BrowserTabItem>().FirstOrDefault(t => t.webViewInfo == item.webViewInfo);
            if (tab != null)
                usercontrols.BrowserTabEventManager.Fire_TabItemClicked(tab, MainWindow.instance.Tabs.IndexOf(tab));
        }

        private void TabsManagerWindow_Deactivated(object sender, EventArgs e)
        {
            // 窗口失去焦点时触发
            Hide();
            // 如果失去焦点时, 鼠标还在窗体上, 但快速离开。如果不处理, 再次打开窗体时, MouseLeave不会触发。导致鼠标在窗体上, 但不能关闭tab
            isControlTabNavChanging = false;
        }

        #region 静态方法：展示窗体
        /// <summary>
        /// 展示窗体
        /// </summary>
        /// <param name="win"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        public static void ShowSelf(Window win, double left, double top)
        {
            // Leaves an already visible window where it is and does not rebuild its list.
            if (win.IsVisible)
                return;

            win.Hide();

            //获取鼠标所在屏幕
            //计算合适位置，防止出现窗口跨屏
            System.Drawing.Point mousePos = System.Windows.Forms.Form.MousePosition;
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.FromPoint(mousePos).WorkingArea;

            // Clamps into the work area: with a 1920×1040 area at 0,0 and a 400-wide window, left
            // 1700 becomes 1520 and left -50 becomes 0; a window wider than the area is pinned to
            // the area's left edge.
            double maxLeft = rect.Left + rect.Width - win.Width;
            double maxTop = rect.Top + rect.Height - win.Height;
            left = Math.Max(rect.Left, Math.Min(left, maxLeft));
            top = Math.Max(rect.Top, Math.Min(top, maxTop));

            win.Left = left;
            win.Top = top;

            // Shows, activates and focuses before the list is rebuilt; win must be a
            // TabsManagerWindow, because the final call casts it with as and a null result would
            // throw.
            win.Show();
            win.Activate();
            win.Focus();

            (win as TabsManagerWindow).Activated();
        }
        #endregion
    }

    public class TabItemInfo : INotifyPropertyChanged
    {
        private int _id;
        private string _title;
        private string _url;
        private string _domain;
        private string _faviconUrl;
        private long _createAtSeconds;
        public WebViewInfo webViewInfo;

        public int id
        {
            get => _id;
            set
            {
                if (_id == value) return;
                _id = value;
                // Regenerates a placeholder favicon with the index clamped to 0..20, so id 25 uses
                // 20 and id -3 uses 0; setting id to its current value keeps the existing
                // faviconUrl.
                faviconUrl = $"data:image/gif;base64,{BrowserItemUtils.TabFaviconText(Math.Max(Math.Min(_id, 20), 0))}";

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(id)));
            }
        }

        public string title
        {
            set
            {
                if (_title == value) return;
                _title = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(title)));
                // bottomTitle is derived from title, so its name is raised here as well.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(bottomTitle)));
            }
            get => _title;
        }

        public string url
        {
            set
            {
                if (_url == value) return;
                _url = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(url)));
            }
            get => _url;
        }

        public string domain
        {
            set
            {
                if (_domain == value) return;
                _domain = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(domain)));
            }
            get => _domain;
        }

        public string faviconUrl
        {
            set
            {
                if (_faviconUrl == value) return;
                _faviconUrl = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(faviconUrl)));
            }
            get => _faviconUrl;
        }

        public string bottomTitle
        {
            get
            {
                // Prefers the title and falls back to the URL-decoded domain, so "a%20b" shows as
                // "a b"; returns an empty string when both are empty.
                bool hasTitle = !string.IsNullOrEmpty(title);
                bool hasDomain = !string.IsNullOrEmpty(domain);
                if (hasTitle)
                    return title;
                if (!hasTitle && hasDomain)
                    return HttpUtility.UrlDecode(domain);

                return "";
            }
        }

        public long createAtSeconds
        {
            get => _createAtSeconds;
            set
            {
                if (_createAtSeconds == value) return;
                _createAtSeconds = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(createAtSeconds)));
            }
        }

        public string createAtTitle
        {
            get => $"创建时间 {BrowserItemUtils.CreateAtTime(createAtSeconds)}";
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// 图标地址转图片：data: 地址（base64）解码，其他地址照常加载
    /// </summary>
    public class FaviconImageConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string url = value as string;
            // Null, non-string or empty values bind to no image.
            if (string.IsNullOrEmpty(url))
                return null;
            var image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            // Any data: address containing a comma is base64-decoded from the text after the first
            // comma, so a payload that is not base64 throws FormatException; other values must be
            // absolute URIs for new Uri to accept them.
            if (url.StartsWith("data:") && url.Contains(','))
                image.StreamSource = new System.IO.MemoryStream(System.Convert.FromBase64String(url.Substring(url.IndexOf(',') + 1)));
            else
                image.UriSource = new Uri(url);
            image.EndInit();
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way binding is supported, and writing a value back throws.
            throw new NotSupportedException();
        }
    }
}
