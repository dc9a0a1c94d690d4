/*
 * A bookmark-management window opened over an owner window. It fills its list once, when it is
 * constructed, from GetBooksData. Its logout button clears the shared session, saves the system
 * settings and raises the session-changed event, which the main window uses to refresh its bound
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Runtime;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Web;
using GalroZa.config;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Wpf;
using HandyControl.Controls;
using System.IO.Compression;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using NLog;

namespace GalroZa
{
    /// <summary>
    /// BooksManagerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BooksManagerWindow : System.Windows.Window
    {
        public BooksManagerWindow()
        {
            InitializeComponent();
            // The source is set only once, and a plain List raises no change notifications, so
            // later changes to the returned list would not appear in the control.
            bookList.ItemsSource = GetBooksData();
        }

        // 展示独立窗体
        public static void ShowSelf(System.Windows.Window win)
        {
            BooksManagerWindow booksManagerWindow = new BooksManagerWindow();
            // Owner is set before Show so that CenterOwner has a window to centre on; Show rather
            // than ShowDialog leaves the owner usable.
            booksManagerWindow.Owner = win;
            booksManagerWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            booksManagerWindow.Show();
        }

        #region 书签管理

        // 获取书签列表
        private List<BookItemInfo> GetBooksData()
        {
            // Each call builds a new list with fixed entries; CreateAt holds ready-made display
            // text, not a parsed date.
            List<BookItemInfo> allBooksData = new List<BookItemInfo>();
            allBooksData.Add(new BookItemInfo() { BookTitle = "asdasdasdasdas", CreateAt = "添加于：2023-1-1 18:33" });
            allBooksData.Add(new BookItemInfo() { BookTitle = "asdasdasdasdas3123", CreateAt = "添加于：2023-1-1 12:33" });
            allBooksData.Add(new BookItemInfo() { BookTitle = "asgdasd", CreateAt = "添加于：2023-1-1 8:45" });
            allBooksData.Sort((a1, a2) =>
            {
                
                return 0;
            });
            return allBooksData;
        }


        #endregion

        #region 文件夹管理

        #endregion

        #region 标签管理

        #endregion

        // 注销
        private void btnLogout_Click(object sender, RoutedEventArgs e)
        {
            // The session is cleared before the save and the event, so the save and every listener
            // (including the main window's NotifyAllPropertyChanged) see the logged-out state.
            AppContext.G_SessionInfo = null;
            SystemManager.SaveSysSettingJsonCofing();
            AppEventManager.Fire_App_NotifyUserSessionChanged();
        }
    }
}
