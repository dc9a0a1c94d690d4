/*
 * A multi-tab browser window built on WebView2. Each tab is a BrowserTabItem in the header panel
 * paired with an XWebViewHost2 in the layout, both holding the same WebViewInfo, and activating a
 * tab makes only the matching host visible. The constructor loads bookmarks and history from JSON,
 * restores saved window bounds and subscribes handlers to the app's event managers, so most
 * actions (navigate, close, reload, save) arrive as fired events rather than direct calls.
 * Requests under the project's static root are answered from local files, and other successful
 * navigations are prepended to history and saved. Global hotkeys are registered on the window
 * handle and dispatched from a message hook.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Interop;
using dalvitix.utils;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalroZa.config;
using GalroZa.enties.tmpentry;
using GalroZa.usercontrols;
using GalroZa.Usercontrols;
using GalroZa.viewdata;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;

namespace GalroZa
{
    /// <summary>
    /// 主窗口：多标签浏览器（标签栏、地址栏、缩放、书签与历史、账户信息）
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set in the constructor; the static placement helpers centre on the work area instead
        /// while this is null.
        /// </summary>
        public static MainWindow instance;

        const string BookmarkFileName = "bookmarks.json";
        const string HistoryFileName = "historys.json";
        const string SearchUrlTpl = "https://www.bing.com/search?q=";

        /// <summary>
        /// Shared app-wide context: the constructor points it back at this window and makes it the
        /// binding source.
        /// </summary>
        readonly MainWindowDataContext dataContext = AppContext.mainWindowContextData;
        readonly HeaderPanel headerPanel = new HeaderPanel();

        public MainWindow()
        {
            InitializeComponent();
            instance = this;
            dataContext.mainWindow = this;
            DataContext = dataContext;
            browserTabGroupLayout.Children.Add(headerPanel);
            headerPanel.MNewTabButton.Click += (s, e) => AddNewTab(dataContext.HomePageUrl);

            // Loaded items are appended into the context's existing list objects rather than
            // replacing them, so anything already bound to those lists keeps working.
            SystemManager.LoadList<BookmarkItemDataInfo>(BookmarkFileName).ForEach(dataContext.BookmarkItemDataInfoList.Add);
            SystemManager.LoadList<HistoryItemDataInfo>(HistoryFileName).ForEach(dataContext.HistoryItemDataInfoList.Add);

            WinSizeLocation winSizeLocation = WinSizeLocation.Instance;
            // Saved bounds apply only when a value was ever stored and both dimensions are
            // positive; otherwise the XAML startup position and size stay in effect.
            if (winSizeLocation.HasValue && winSizeLocation.Width > 0 && winSizeLocation.Height > 0)
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Left = winSizeLocation.Left;
                Top = winSizeLocation.Top;
                Width = winSizeLocation.Width;
                Height = winSizeLocation.Height;
            }
            // Runs whether or not bounds were restored, so the saved simple-mode flag alone
            // decides whether the toolbar and side panel start hidden.
            SetSimpleWin(winSizeLocation.isSimpleMode);

            BrowserTabEventManager.Event_TabItemClicked += OnTabItemClicked;
            EventManager.Event_MainWindow_ToGoPage += GoPage;
            EventManager.Event_MainWindow_ToGoSearch += GoSearch;
            EventManager.Event_MainWindow_ToCloseWebView += CloseTab;
            EventManager.Event_MainWindow_ToResetWebView += ResetTab;
            EventManager.Event_MainWindow_ToReloadWebView += ReloadTab;
            // The three close variants differ only in the predicate, which compares each tab
            // position i with the position index of the tab the command came from. For example,
            // with index 2 the left variant closes positions 0 and 1, and the right variant closes
            // 3 onward.
            EventManager.Event_MainWindow_ToCloseOtherTabWebView += info => CloseTabs(info, (i, index) => i != index);
            EventManager.Event_MainWindow_ToCloseLeftTabWebView += info => CloseTabs(info, (i, index) => i < index);
            EventManager.Event_MainWindow_ToCloseRightTabWebView += info => CloseTabs(info, (i, index) => i > index);
            EventManager.Event_App_ToSaveBookmark += SaveBookmarks;
            EventManager.Event_App_ToSaveHistory += SaveHistorys;

            AppEventManager.Event_MainWindow_IsTopmost += isTopmost => Topmost = isTopmost;
            AppEventManager.Event_MainWindow_ClearFocus += () => Keyboard.ClearFocus();
            AppEventManager.Event_MainWindow_Close += Close;
            AppEventManager.Event_MainWindow_ShowMainContainer += dalvitix.GlobalContext.ShowMainWindow;
            AppEventManager.Event_MainWindow_ShowToast += msg => HandyControl.Controls.Growl.Info(msg);
            AppEventManager.Event_MainWindow_ToShow += dalvitix.GlobalContext.ShowMainWindow;
            AppEventManager.Event_MainWindow_ToHide += Hide;
            AppEventManager.Event_MainWindow_ToChangeIsSimpleWin += SetSimpleWin;
            AppEventManager.Event_MainWindow_NewRemindNotice += OnNewRemindNotice;
            AppEventManager.Event_MainWindow_HotKey += OnHotKey;
            AppEventManager.Event_App_ToSaveWinSizeLocation += SaveWinSizeLocation;
            AppEventManager.EventRegHotKey += RegHotKey;
            AppEventManager.Event_App_NotifyUserSessionChanged += dataContext.NotifyAllPropertyChanged;

            // The first tab opens before the window is shown. Hotkey registration and the keyboard
            // hook wait for Loaded, and a registration failure is pushed to the exception log
            // without stopping the hook from being installed.
            AddNewTab(dataContext.HomePageUrl);
            Loaded += (s, e) =>
            {
                try
                {
                    AppEventManager.FireRegHotKey(AppContext.G_HotKeySetting);
                }
                catch (Exception excp)
                {
                    AppContext.PushException(excp);
                }
                keyboardHook.Hook();
            };
        }

        /// <summary>
        /// Although declared after the constructor, this field initializer runs before the
        /// constructor body, so the Loaded handler always finds an instance; it is disposed in
        /// Window_Closed.
        /// </summary>
        readonly KeyboardHook keyboardHook = new KeyboardHook();

        /// <summary>
        /// 标签页（BrowserTabItem）
        /// </summary>
        public UIElementCollection Tabs => headerPanel.HeaderTabItemPanel.Children;

        /// <summary>
        /// The first tab whose WebViewInfo has isActive set, or null when no flag is set.
        /// </summary>
        BrowserTabItem ActiveTab => Tabs.OfType<BrowserTabItem>().FirstOrDefault(t => t.webViewInfo.isActive);

        #region 标签页
        /// <summary>
        /// Creates the header tab and a collapsed host that share one WebViewInfo, starts WebView
        /// initialisation without waiting for it, and then activates the tab. A background request
        /// still activates the tab when no tab is active, so the window never shows nothing.
        /// </summary>
        public void AddNewTab(string url, bool isInBackground = false)
        {
            var webViewInfo = new WebViewInfo
            {
                createAtSeconds = DateTimeOffset.Now.ToUnixTimeSeconds(),
                title = "新标签页",
                pageUrl = url,
                webView = new WebView2(),
            };
            var tab = new BrowserTabItem(webViewInfo) { TabTitle = webViewInfo.title };
            Tabs.Add(tab);
            browserTabGroupLayout.Children.Add(new XWebViewHost2(webViewInfo) { Visibility = Visibility.Collapsed });
            InitWebView(webViewInfo, tab);
            if (!isInBackground || ActiveTab == null)
            {
                ActivateTab(tab);
            }
        }

        /// <summary>
        /// async void: it returns to AddNewTab at the first await, so coreWebView stays null until
        /// EnsureCoreWebView2Async completes; that is why other methods call it through ?.
        /// </summary>
        async void InitWebView(WebViewInfo webViewInfo, BrowserTabItem tab)
        {
            WebView2 webView = webViewInfo.webView;
            await webView.EnsureCoreWebView2Async();
            CoreWebView2 core = webViewInfo.coreWebView = webView.CoreWebView2;
            // Requests under the project's static root path are intercepted and answered from disk
            // by ServeStaticWwwRoot instead of going to the network.
            core.AddWebResourceRequestedFilter(ProjectClass.ProjectStaticWwwRootHttpRootPath + "/*", CoreWebView2WebResourceContext.All);
            core.WebResourceRequested += (s, e) => ServeStaticWwwRoot(core, e);
            core.NewWindowRequested += (s, e) =>
            {
                // Setting Handled stops WebView2 from opening its own popup window; the target
                // opens as a new foreground tab instead.
                e.Handled = true;
                AddNewTab(e.Uri);
            };
            core.DocumentTitleChanged += (s, e) => tab.TabTitle = webViewInfo.title = core.DocumentTitle;
            core.FaviconChanged += (s, e) => tab.TabFavicon = webViewInfo.faviconUrl = core.FaviconUri;
            core.SourceChanged += (s, e) =>
            {
                webViewInfo.pageUrl = core.Source;
                // The domain becomes empty when the new source is not an absolute URI.
                webViewInfo.pageDomain = Uri.TryCreate(core.Source, UriKind.Absolute, out Uri uri) ? uri.Host : "";
                // Only the active tab writes the address bar, so navigation in background tabs
                // does not overwrite what the user is looking at.
                if (webViewInfo.isActive)
                {
                    txbUrlOrKeyword.Text = core.Source;
                }
            };
            core.NavigationCompleted += (s, e) =>
            {
                // Failed navigations and the app's own static pages are kept out of history.
                if (e.IsSuccess && !core.Source.StartsWith(ProjectClass.ProjectStaticWwwRootHttpRootPath))
                {
                    AddHistory(webViewInfo);
                }
            };
            // Zoom is applied from the shared percentage text before the first navigation.
            ApplyZoomFactor(webView);
            // Navigates to pageUrl as it stands now: if GoPage ran while the core was still null,
            // its Navigate call was skipped but the URL it stored is picked up here.
            core.Navigate(webViewInfo.pageUrl);
        }

        /// <summary>
        /// 程序自带的静态页面，如 /HomePage 对应 wwwroot/HomePage.html
        /// </summary>
        static void ServeStaticWwwRoot(CoreWebView2 core, CoreWebView2WebResourceRequestedEventArgs e)
        {
            // AbsolutePath excludes any query string; a name that already has an extension is used
            // as is, e.g. /docs/a.txt maps to docs/a.txt under the static directory.
            string name = new Uri(e.Request.Uri).AbsolutePath.Trim('/');
            string path = Path.Combine(ProjectClass.ProjectStaticWwwRootDirPath, Path.HasExtension(name) ? name : name + ".html");
            // The whole file is read into memory on each request; a missing file gets an empty 404
            // response.
            e.Response = File.Exists(path)
                ? core.Environment.CreateWebResourceResponse(new MemoryStream(File.ReadAllBytes(path)), 200, "OK", "Content-Type: text/html; charset=utf-8")
                : core.Environment.CreateWebResourceResponse(null, 404, "Not Found", "");
        }

        /// <summary>
        /// WebViewInfo defines no equality of its own, so hosts are matched by reference to the
        /// active tab's object, and only that host is made visible. The view index, address bar and
        /// window title are then copied from that tab.
        /// </summary>
        void ActivateTab(BrowserTabItem activeTab)
        {
            foreach (BrowserTabItem tab in Tabs.OfType<BrowserTabItem>())
            {
                tab.SetActive(tab == activeTab);
            }
            foreach (XWebViewHost2 host in browserTabGroupLayout.Children.OfType<XWebViewHost2>())
            {
                host.Visibility = host.webViewInfo == activeTab.webViewInfo ? Visibility.Visible : Visibility.Collapsed;
            }
            MWBrowserControl.ViewIndex = Tabs.IndexOf(activeTab);
            txbUrlOrKeyword.Text = activeTab.webViewInfo.pageUrl;
            Title = activeTab.webViewInfo.title;
        }

        void OnTabItemClicked(BrowserTabItem browserTabItem, int browserTabItemIndex)
        {
            ActivateTab(browserTabItem);
        }

        BrowserTabItem FindTab(WebViewInfo webViewInfo)
        {
            return Tabs.OfType<BrowserTabItem>().FirstOrDefault(t => t.webViewInfo == webViewInfo);
        }

        /// <summary>
        /// Removes the header tab and its host, disposes the WebView, and then keeps at least one
        /// tab open. If the closed tab was active, the tab now at its old position is activated, or
        /// the last one if it was at the end: closing the active tab at index 2 of 3 leaves 2 tabs
        /// and activates index 1.
        /// </summary>
        void CloseTab(WebViewInfo webViewInfo)
        {
            BrowserTabItem tab = FindTab(webViewInfo);
            if (tab == null)
            {
                return;
            }
            int index = Tabs.IndexOf(tab);
            Tabs.Remove(tab);
            // First throws when no host holds this WebViewInfo, so a tab and its host must always
            // be added and removed together.
            XWebViewHost2 host = browserTabGroupLayout.Children.OfType<XWebViewHost2>().First(h => h.webViewInfo == webViewInfo);
            browserTabGroupLayout.Children.Remove(host);
            webViewInfo.webView.Dispose();
            if (Tabs.Count == 0)
            {
                AddNewTab(dataContext.HomePageUrl);
            }
            else if (webViewInfo.isActive)
            {
                ActivateTab((BrowserTabItem)Tabs[Math.Min(index, Tabs.Count - 1)]);
            }
        }

        /// <summary>
        /// The tab list is copied first because CloseTab changes Tabs during the loop; i is a
        /// position in that copy. None of the predicates used here matches the origin tab, so Tabs
        /// never empties. Activating the origin at the end covers the case where the active tab was
        /// among those closed.
        /// </summary>
        void CloseTabs(WebViewInfo webViewInfo, Func<int, int, bool> isToClose)
        {
            BrowserTabItem tab = FindTab(webViewInfo);
            if (tab == null)
            {
                return;
            }
            int index = Tabs.IndexOf(tab);
            var tabs = Tabs.OfType<BrowserTabItem>().ToList();
            for (int i = 0; i < tabs.Count; i++)
            {
                if (isToClose(i, index))
                {
                    CloseTab(tabs[i].webViewInfo);
                }
            }
            ActivateTab(tab);
        }

        /// <summary>
        /// 关闭当前标签页以外的所有标签页
        /// </summary>
        public void Close_All_OtherTabs()
        {
            BrowserTabItem tab = ActiveTab;
            if (tab != null)
            {
                CloseTabs(tab.webViewInfo, (i, index) => i != index);
            }
        }

        /// <summary>
        /// Does nothing until the WebView core has been created.
        /// </summary>
        void ResetTab(WebViewInfo webViewInfo)
        {
            webViewInfo.coreWebView?.Navigate(dataContext.HomePageUrl);
        }

        void ReloadTab(WebViewInfo webViewInfo)
        {
            webViewInfo.coreWebView?.Reload();
        }

        /// <summary>
        /// 新建标签页，打开与第 viewIndex 个标签页相同的网址
        /// </summary>
        public void AddNewSameWebTab(int viewIndex, bool isInBackground)
        {
            // An out-of-range index, including -1, falls back to the home page URL.
            string url = viewIndex >= 0 && viewIndex < Tabs.Count ? ((BrowserTabItem)Tabs[viewIndex]).webViewInfo.pageUrl : dataContext.HomePageUrl;
            AddNewTab(url, isInBackground);
        }

        /// <summary>
        /// Sets zoom on every open tab; tabs created later instead read the saved percentage text
        /// through the private overload.
        /// </summary>
        public void ApplyZoomFactor(double zoomFactor)
        {
            foreach (BrowserTabItem tab in Tabs.OfType<BrowserTabItem>())
            {
                tab.webViewInfo.webView.ZoomFactor = zoomFactor;
            }
        }

        void ApplyZoomFactor(WebView2 webView)
        {
            // Parses text such as "125%" to 1.25 with the invariant culture, so the decimal
            // separator must be a dot; text that is not a number throws FormatException.
            webView.ZoomFactor = double.Parse(HtmlViewHost.ZoomFactor.TrimEnd('%'), CultureInfo.InvariantCulture) / 100;
        }
        #endregion

        #region 地址栏、搜索
        /// <summary>
        /// With no active tab a new tab is opened instead. pageUrl is written before Navigate, so a
        /// tab whose core is not ready yet still goes there when InitWebView finishes.
        /// </summary>
        void GoPage(string url)
        {
            BrowserTabItem tab = ActiveTab;
            if (tab == null)
            {
                AddNewTab(url);
                return;
            }
            tab.webViewInfo.pageUrl = url;
            tab.webViewInfo.coreWebView?.Navigate(url);
        }

        void GoSearch(string keyword)
        {
            // The keyword is percent-encoded, e.g. "a b" becomes a%20b in the query.
            GoPage(SearchUrlTpl + Uri.EscapeDataString(keyword));
        }

        private void txbUrlOrKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            string text = dataContext.UrlOrKeyword?.Trim();
            if (e.Key != Key.Enter || string.IsNullOrEmpty(text))
            {
                return;
            }
            if (Uri.TryCreate(text, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                EventManager.Fire_MainWindow_ToGoPage(text);
            }
            else if (!text.Contains(' ') && text.Contains('.') && Uri.TryCreate("https://" + text, UriKind.Absolute, out _))
            {
                EventManager.Fire_MainWindow_ToGoPage("https://" + text);
            }
            else
            {
                EventManager.Fire_MainWindow_ToGoSearch(text);
            }
        }

        private void btnReload_Click(object sender, RoutedEventArgs e)
        {
            BrowserTabItem tab = ActiveTab;
            if (tab != null)
            {
                EventManager.Fire_MainWindow_ToReloadWebView(tab.webViewInfo);
            }
        }

        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            BrowserTabItem tab = ActiveTab;
            if (tab != null)
            {
                EventManager.Fire_MainWindow_ToResetWebView(tab.webViewInfo);
            }
        }

        private void btnTabsManager_Click(object sender, RoutedEventArgs e)
        {
            // Only one manager window is kept. An existing one is repositioned relative to this
            // window; otherwise a new one is constructed with this window as its owner.
            var tabsManagerWindow = Application.Current.Windows.OfType<TabsManagerWindow>().FirstOrDefault();
            if (tabsManagerWindow == null)
            {
                new TabsManagerWindow { Owner = this };
            }
            else
            {
                // Positioned 8 units right of and 88 units below this window's top-left corner.
                TabsManagerWindow.ShowSelf(tabsManagerWindow, Left + 8, Top + 88);
            }
        }

        private void menuLogin_Click(object sender, RoutedEventArgs e)
        {
            AppEventManager.Fire_App_ToWxLogin(true);
        }

        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow.ShowSelf(this);
        }

        private void menuFeedback_Click(object sender, RoutedEventArgs e)
        {
            FeedbackWindow.ShowSelf(this);
        }

        private void menuCheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            UpdateVersionWindow.ShowSelf(this);
        }

        private void btnAddBookmark_Click(object sender, RoutedEventArgs e)
        {
            BrowserTabItem tab = ActiveTab;
            if (tab == null)
            {
                return;
            }
            WebViewInfo info = tab.webViewInfo;
            // The dialog gets a new ViewInfo copied from the active tab's fields, so later
            // navigation in the tab does not change what the dialog shows.
            AddToBookmarkWindow.ShowSelf(btnAddBookmark, new ViewInfo
            {
                createAtSeconds = DateTimeOffset.Now.ToUnixTimeSeconds(),
                title = info.title,
                pageUrl = info.pageUrl,
                pageDomain = info.pageDomain,
                faviconUrl = info.faviconUrl,
            });
        }

        private void ItemList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The type of the selected item decides which URL is opened; any other item, or no
            // selection, does nothing.
            switch (((ListBox)sender).SelectedItem)
            {
                case BookmarkItemDataInfo bookmark:
                    EventManager.Fire_MainWindow_ToGoPage(bookmark.url);
                    break;
                case HistoryItemDataInfo history:
                    EventManager.Fire_MainWindow_ToGoPage(history.url);
                    break;
            }
        }
        #endregion

        #region 书签、历史
        /// <summary>
        /// The newest entry goes to the front, with no de-duplication, and the whole list is saved
        /// each time. Null title, domain and favicon become empty strings, but url is copied as is.
        /// </summary>
        void AddHistory(WebViewInfo webViewInfo)
        {
            dataContext.HistoryItemDataInfoList.Insert(0, new HistoryItemDataInfo
            {
                title = webViewInfo.title ?? "",
                url = webViewInfo.pageUrl,
                domain = webViewInfo.pageDomain ?? "",
                faviconUrl = webViewInfo.faviconUrl ?? "",
                createAtSeconds = DateTimeOffset.Now.ToUnixTimeSeconds(),
            });
            EventManager.Fire_App_ToSaveHistory();
        }

        /// <summary>
        /// 清空历史记录
        /// </summary>
        public void ResetHistorys()
        {
            // Cleared before saving, so the empty list is what gets persisted.
            dataContext.HistoryItemDataInfoList.Clear();
            EventManager.Fire_App_ToSaveHistory();
        }

        void SaveBookmarks()
        {
            SystemManager.SaveList(BookmarkFileName, dataContext.BookmarkItemDataInfoList);
        }

        void SaveHistorys()
        {
            SystemManager.SaveList(HistoryFileName, dataContext.HistoryItemDataInfoList);
        }
        #endregion

        #region 窗口
        /// <summary>
        /// 显示并激活主窗口；isToHide 为 true 时隐藏
        /// </summary>
        public void ShowMyForm(bool isToHide)
        {
            if (isToHide)
            {
                Hide();
                return;
            }
            Show();
            // A minimized window is restored before Activate so that it actually comes up on
            // screen.
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }
            Activate();
        }

        /// <summary>
        /// 让窗口（高度 height）居中于主窗口，且不超出屏幕工作区
        /// </summary>
        public static double getSuitable_Top(int height)
        {
            // Centres on the main window (or on the work area when there is none), then clamps
            // into the work area. Example: work area 0 to 1040, main window top 900 and height
            // 600, dialog height 400 gives 900 + 100 = 1000, clamped to 1040 - 400 = 640. A window
            // taller than the work area is pinned to its top.
            Rect area = SystemParameters.WorkArea;
            double top = instance == null ? area.Top + (area.Height - height) / 2 : instance.Top + (instance.ActualHeight - height) / 2;
            return Math.Max(area.Top, Math.Min(top, area.Bottom - height));
        }

        /// <summary>
        /// 让窗口（宽度 width）居中于主窗口，且不超出屏幕工作区
        /// </summary>
        public static double getSuitable_Left(int width)
        {
            // Same rule horizontally; a window wider than the work area is pinned to its left
            // edge.
            Rect area = SystemParameters.WorkArea;
            double left = instance == null ? area.Left + (area.Width - width) / 2 : instance.Left + (instance.ActualWidth - width) / 2;
            return Math.Max(area.Left, Math.Min(left, area.Right - width));
        }

        /// <summary>
        /// 以主窗口为所有者显示窗口 window，居中于主窗口
        /// </summary>
        public void JustLeave(Window window)
        {
            window.Owner = this;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Show();
            window.Activate();
        }

        void SetSimpleWin(bool isSimpleWin)
        {
            // The mode is written to both the app context and the persisted size/location
            // settings, so the next settings save keeps it; the side panel always follows the
            // toolbar's visibility.
            AppContext.IsWinSimple = isSimpleWin;
            WinSizeLocation.Instance.isSimpleMode = isSimpleWin;
            toolBar.Visibility = isSimpleWin ? Visibility.Collapsed : Visibility.Visible;
            sidePanel.Visibility = toolBar.Visibility;
        }

        void OnNewRemindNotice(Tmp_StockRemindNoticeEntry stockRemindNoticeEntry)
        {
            HandyControl.Controls.Growl.Info($"{stockRemindNoticeEntry.StockTitle}({stockRemindNoticeEntry.StockCode}) {stockRemindNoticeEntry.RemindDesc} {stockRemindNoticeEntry.RemindAt}");
        }

        /// <summary>
        /// 键盘钩子上报的按键：主窗口激活时处理 Ctrl+T、Ctrl+W、F5
        /// </summary>
        bool OnHotKey(bool isCtrl, bool isAlt, bool isWin, bool isShift, bool isTab, string key)
        {
            // Returns true to tell the caller the key was handled. It returns false whenever this
            // window is not active or Alt, Win or Shift is held, so those combinations pass
            // through untouched. Ctrl+T works with no tab, while Ctrl+W and F5 need an active tab.
            if (!IsActive || isAlt || isWin || isShift)
            {
                return false;
            }
            BrowserTabItem tab = ActiveTab;
            if (isCtrl && key == "T")
            {
                AddNewTab(dataContext.HomePageUrl);
                return true;
            }
            if (isCtrl && key == "W" && tab != null)
            {
                EventManager.Fire_MainWindow_ToCloseWebView(tab.webViewInfo);
                return true;
            }
            if (!isCtrl && key == "F5" && tab != null)
            {
                EventManager.Fire_MainWindow_ToReloadWebView(tab.webViewInfo);
                return true;
            }
            return false;
        }

        #region 全局热键
        /// <summary>
        /// Maps each successfully registered hotkey id to its action; WndProc looks up the id from
        /// wParam here.
        /// </summary>
        readonly Dictionary<int, Action> hotKeyActions = new Dictionary<int, Action>();
        /// <summary>
        /// Keeps the message hook from being added again each time RegHotKey runs with new
        /// settings.
        /// </summary>
        bool isHotKeyHooked;

        /// <summary>
        /// 在主窗口上注册隐藏全部、显示全部、退出程序的热键（替换先前注册的），WM_HOTKEY 时执行对应动作
        /// </summary>
        void RegHotKey(HotKeySetting hotKeySetting)
        {
            // EnsureHandle creates the window handle if it does not exist yet, so registration can
            // run before the window is shown.
            var source = HwndSource.FromHwnd(new WindowInteropHelper(this).EnsureHandle());
            if (!isHotKeyHooked)
            {
                source.AddHook(WndProc);
                isHotKeyHooked = true;
            }
            // Every id registered earlier is unregistered before the map is cleared, so
            // re-registering with new settings does not leave stale system hotkeys behind.
            foreach (int id in hotKeyActions.Keys)
            {
                HotKeyUtil.UnregisterHotKey(source.Handle, id);
            }
            hotKeyActions.Clear();
            // A null setting passes null for all three, and each one is then skipped by the
            // overload below.
            RegHotKey(source.Handle, hotKeySetting?.HideAll, AppEventManager.FireHideAll);
            RegHotKey(source.Handle, hotKeySetting?.ShowAll, AppEventManager.FireShowAll);
            RegHotKey(source.Handle, hotKeySetting?.ExitApp, () => Application.Current.Shutdown());
        }

        void RegHotKey(IntPtr hwnd, HotKeyModel hotKeyModel, Action action)
        {
            // An entry with no id above zero or no selected key gets no hotkey.
            if (hotKeyModel == null || hotKeyModel.Id <= 0 || hotKeyModel.SelectKey == null)
            {
                return;
            }
            if (!HotKeyUtil.RegisterNewHotKey(hwnd, hotKeyModel))
            {
                // 注册失败只记录日志，其余热键照常注册
                AppContext.PushException(new InvalidOperationException("热键注册失败：" + hotKeyModel));
                return;
            }
            // Only ids that registered successfully get an action, so WndProc ignores ids whose
            // registration failed.
            hotKeyActions[hotKeyModel.Id] = action;
        }

        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // wParam carries the hotkey id; any other message leaves handled false and passes on
            // to normal processing.
            if (msg == HotKeyUtil.WM_HOTKEY && hotKeyActions.TryGetValue(wParam.ToInt32(), out Action action))
            {
                action();
                handled = true;
            }
            return IntPtr.Zero;
        }
        #endregion

        void SaveWinSizeLocation()
        {
            WinSizeLocation winSizeLocation = WinSizeLocation.Instance;
            // When the window is maximized or minimized, RestoreBounds gives the normal-state
            // rectangle, so the saved size is the one the window returns to rather than the
            // maximized size.
            Rect bounds = WindowState == WindowState.Normal ? new Rect(Left, Top, Width, Height) : RestoreBounds;
            winSizeLocation.Left = bounds.Left;
            winSizeLocation.Top = bounds.Top;
            winSizeLocation.Width = bounds.Width;
            winSizeLocation.Height = bounds.Height;
            winSizeLocation.HasValue = true;
            SystemManager.SaveSysSettingJsonCofing();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Bounds are saved during Closing, while the window's size and state can still be
            // read.
            AppEventManager.Fire_App_ToSaveWinSizeLocation();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The keyboard hook is released before Shutdown, and closing this window ends the
            // whole application even if other windows are open.
            keyboardHook.Dispose();
            Application.Current.Shutdown();
        }
        #endregion
    }
}
