using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GalroZa
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// Holds the helper's ID only when both ID and number were available on load, otherwise
        /// stays null.
        /// </summary>
        private string deviceId;
        private string deviceNum;
        private bool isReady;
        private bool isClosed;

        public AboutWindow()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(AboutWindow_Loaded);
        }



        private void AboutWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Refreshes the shared helper's identifiers before reading them; the pair is copied
            // only when both are non-null, so the two fields are set together or not at all.
            StockDataHelpManager.g_stockDataHelp.GetDeviceID();
            if (!(StockDataHelpManager.g_stockDataHelp.deviceNuM == null) && !(StockDataHelpManager.g_stockDataHelp.deviceID == null))
            {
                this.deviceId = StockDataHelpManager.g_stockDataHelp.deviceID;
                this.deviceNum = StockDataHelpManager.g_stockDataHelp.deviceNuM;
            }
        }

        /// <summary>
        /// Position, owner and background are applied before Show so the window first appears with
        /// them; the flag is set before showing so it is already true while the window is visible.
        /// </summary>
        public static void ShowSelf(Window owner)
        {
            AboutWindow about = new AboutWindow();
            about.Top = MainWindow.getSuitable_Top((int)about.Height);
            about.Left = MainWindow.getSuitable_Left((int)about.Width);
            about.Owner = owner;
            AcrylicWindow.AcrylicWindowBackgroundColor_INIT(about);
            AppContext.IsVisible_ShowCertWindow = true;
            about.Show();
            about.Focus();
        }


        private void AboutWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ConfigManager.g_Config.appTheme == GlobalConfig.APPThemeType.black)
            {
                this.lblOfficialWebsite.Foreground = new SolidColorBrush(Color.FromRgb(0, 160, 233));
                return;
            }
            this.lblOfficialWebsite.Foreground = new SolidColorBrush(Color.FromRgb(0, 160, 233));
        }

        private void AboutWindow_Closed(object sender, EventArgs e)
        {
            this.isClosed = true;
        }

        /// <summary>
        /// Acts only while the pointer is still over the label.
        /// </summary>
        private void lblAppSrcType_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.lblAppSrcType.IsMouseOver)
            {
                System.Windows.Clipboard.SetDataObject(GalroZaUtils.GetCurrenAppSourceType());
                HandyControl.Controls.MessageBox.Info("复制成功", null);
            }
        }

        private void lblDeviceID_MouseDown(object sender, MouseEventArgs e)
        {
            System.Windows.Clipboard.SetDataObject(this.deviceId);
            HandyControl.Controls.MessageBox.Info("复制成功", null);
        }

        private void lblDeviceNum_MouseDown(object sender, MouseEventArgs e)
        {
            System.Windows.Clipboard.SetDataObject(this.deviceNum);
            HandyControl.Controls.MessageBox.Info("复制成功", null);
        }

        private void lblAppVersion_MouseDown(object sender, MouseEventArgs e)
        {
            // Skips copying while the device ID holds either of these two text values; the copied
            // line is version, ID and number joined by commas.
            if (!(this.deviceId == "暂不支持") && !(this.deviceId == "等待检测..."))
            {
                System.Windows.Clipboard.SetDataObject(GalroZaVersionInfo.g_VersionInfo.AppVersionID_Str + "," + this.deviceId + "," + this.deviceNum);
                HandyControl.Controls.MessageBox.Info("复制成功", null);
            }
        }
    }
}
