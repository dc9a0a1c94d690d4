using System;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using System.Web;
using Microsoft.Web.WebView2.Wpf;
using HandyControl.Controls;
using System.IO.Compression;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using System.Windows.Media;
using GalroZa.config;
using NLog;

namespace GalroZa
{
    /// <summary>
    /// AddToBookmarkWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddToBookmarkWindow : HandyControl.Controls.Window
    {
        public FrameworkElement targetFrameworkElement;

        public ViewInfo viewInfo;

        AddToBookmarkWindowContextData contextData = null;

        bool isPositioned = false;

        public AddToBookmarkWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the bookmark dialog for one page, modally, beside the element that requested it.
        /// Any AddToBookmarkWindow already open is closed first, so at most one exists at a time.
        /// </summary>
        public static void ShowSelf(FrameworkElement targetFrameworkElement, ViewInfo viewInfo)
        {
            foreach (System.Windows.Window window in Application.Current.Windows)
            {
                if (window is AddToBookmarkWindow)
                {
                    ((AddToBookmarkWindow)window).Close();
                }
            }
            AddToBookmarkWindow addToBookmarkWindow = new AddToBookmarkWindow();
            addToBookmarkWindow.targetFrameworkElement = targetFrameworkElement;
            addToBookmarkWindow.viewInfo = viewInfo;
            // Fallback spot used when no MainWindow is open; the owner then stays null.
            addToBookmarkWindow.Left = 100.0;
            addToBookmarkWindow.Top = 100.0;
            addToBookmarkWindow.Owner = null;
            foreach (System.Windows.Window ownerWindow in Application.Current.Windows)
            {
                if (ownerWindow is MainWindow)
                {
                    MainWindow mainWindow = (MainWindow)ownerWindow;
                    // Top-left of the target in MainWindow client coordinates. The throw-away
                    // ancestor transform needs the target to sit inside that MainWindow's visual
                    // tree.
                    Point position = targetFrameworkElement.TransformToAncestor(mainWindow).Transform(new Point(0.0, 0.0));
                    addToBookmarkWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                    // Adds the window origin to get a screen-ish position. For example, a window
                    // at Left 200 and a button at X 50 gives Left 260, offset 10 to the right.
                    addToBookmarkWindow.Left = mainWindow.Left + position.X + 10.0;
                    // Top edge lines up with the vertical middle of the target. A button at Y 30
                    // and 40 high, in a window at Top 100, gives Top 150.
                    addToBookmarkWindow.Top = mainWindow.Top + position.Y + targetFrameworkElement.ActualHeight / 2.0;
                    addToBookmarkWindow.Owner = mainWindow;
                    // Only the first MainWindow found is used.
                    break;
                }
            }
            // Blocks until the dialog closes, so callers resume after it is gone.
            addToBookmarkWindow.ShowDialog();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // viewInfo must be set before the window's handle is created, because it is read here;
            // ShowSelf sets it before ShowDialog.
            contextData = new AddToBookmarkWindowContextData();
            contextData.title = viewInfo.title;
            contextData.pageUrl = viewInfo.pageUrl;
            contextData.pageDomain = viewInfo.pageDomain;
            contextData.faviconUrl = viewInfo.faviconUrl;
            contextData.createAtSeconds = viewInfo.createAtSeconds;
            DataContext = contextData;
            Window_LocationChanged(null, null);
            RefreshPosition();
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {

        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only fields on this context type are cleared, and DataContext is dropped either way
            // so bindings release the strings on close.
            if (DataContext is AddToBookmarkWindowContextData)
            {
                ((AddToBookmarkWindowContextData)DataContext).title = null;
                ((AddToBookmarkWindowContextData)DataContext).pageUrl = null;
                ((AddToBookmarkWindowContextData)DataContext).pageDomain = null;
                ((AddToBookmarkWindowContextData)DataContext).faviconUrl = null;
                contextData = null;
            }
            DataContext = null;
        }

        private void RefreshPosition()
        {
            
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            AppContext.mainWindowContextData.BookmarkItemDataInfoList.Insert(0, new viewdata.BookmarkItemDataInfo
            {
                title = contextData.title ?? "",
                url = contextData.pageUrl ?? "",
                domain = contextData.pageDomain ?? "",
                faviconUrl = contextData.faviconUrl ?? "",
                createAtSeconds = contextData.createAtSeconds,
            });
            EventManager.Fire_App_ToSaveBookmark();
            Close();
        }
    }

    /// <summary>
    /// Binding source for the dialog; plain fields with no change notification, so later edits to
    /// these properties do not refresh the view.
    /// </summary>
    public class AddToBookmarkWindowContextData
    {
        string titleValue;
        public string title
        {
            get
            {
                return titleValue;
            }
            set
            {
                titleValue = value;
            }
        }

        string pageUrlValue;
        public string pageUrl
        {
            get
            {
                return pageUrlValue;
            }
            set
            {
                pageUrlValue = value;
            }
        }

        string pageDomainValue;
        public string pageDomain
        {
            get
            {
                return pageDomainValue;
            }
            set
            {
                pageDomainValue = value;
            }
        }

        string faviconUrlValue;
        public string faviconUrl
        {
            get
            {
                return faviconUrlValue;
            }
            set
            {
                faviconUrlValue = value;
            }
        }

        long createAtSecondsValue;
        public long createAtSeconds
        {
            get
            {
                return createAtSecondsValue;
            }
            set
            {
                createAtSecondsValue = value;
            }
        }

        public string createAtTitle
        {
            get
            {
                // Treats createAtSeconds as Unix seconds shown at a fixed UTC+8 offset, ignoring
                // the machine's time zone. For example, 0 shows as 1970-01-01 08:00.
                DateTime baseTime = new DateTime(1970, 1, 1).AddHours(8);
                return "添加于：" + baseTime.AddSeconds(createAtSeconds).ToString("yyyy-MM-dd HH:mm");
            }
        }


    }
}
