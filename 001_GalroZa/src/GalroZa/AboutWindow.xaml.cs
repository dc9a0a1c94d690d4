/*
 * Shows an about window with this machine's device ID, device number, app source type, version,
 * and the website and help links fetched from the server. ShowSelf builds, places and shows the
 * window and sets AppContext.IsVisible_ShowCertWindow, which the Closed handler clears. The Loaded
 * handler fills the labels from AppContext.G_DeviceID (written by DoCheckCanUse's Online call),
 * HardwareUtil and the profile request. Clicking a label copies its value to the clipboard and
 * confirms with a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using dalvitix.serverapi;
using dalvitix.utils;

namespace GalroZa
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// Holds "等待检测..." until the server's Online reply has given a device ID; neither field
        /// is null once loaded, so a click on either label always has text to copy.
        /// </summary>
        private string deviceId = "等待检测...";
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
            // Device ID from the server's Online reply, device number from this machine; both
            // copyable by clicking their labels.
            if (AppContext.G_DeviceID != 0)
            {
                // G_DeviceID is 0 until DoCheckCanUse has stored an Online reply, so the
                // placeholder text stays until then.
                this.deviceId = AppContext.G_DeviceID.ToString();
            }
            this.deviceNum = HardwareUtil.GetDeviceNum().DeviceNum ?? "";
            this.lblDeviceID.Text = "设备ID：" + this.deviceId;
            this.lblDeviceNum.Text = "设备号：" + this.deviceNum;
            this.lblAppSrcType.Text = "来源：" + AppContext.AppSrcType;
            this.lblAppVersion.Text = "版本：" + AppVersion;
            try
            {
                // The reply is returned directly, so Loaded waits for it; if it throws, only the
                // two link labels keep their XAML text.
                var profile = ApiManager.PostData_WithEncryption<GetProfileMessage.ReqMsg, GetProfileMessage.RspMsg>(new GetProfileMessage.ReqMsg(), GetProfileMessage.ApiUrl);
                this.lblOfficialWebsite.Text = "官网：" + profile.OfficialWebsitePageUrl;
                this.lblEmail.Text = "帮助：" + profile.HelpPageUrl;
            }
            catch (Exception excp)
            {
                // The error is only logged, so the window still opens with the other labels filled
                // and isReady still set.
                AppContext.PushException(excp);
            }
            this.isReady = true;
        }

        private static string AppVersion => typeof(AboutWindow).Assembly.GetName().Version.ToString();

        public static void ShowSelf(Window owner)
        {
            AboutWindow about = new AboutWindow();
            // Height and Width are the XAML-declared sizes, read before the window is shown.
            about.Top = MainWindow.getSuitable_Top((int)about.Height);
            about.Left = MainWindow.getSuitable_Left((int)about.Width);
            about.Owner = owner;
            // Alpha 0xF2 is 242 of 255, about 95% opaque white.
            about.Background = new SolidColorBrush(Color.FromArgb(0xF2, 0xFF, 0xFF, 0xFF));
            AppContext.IsVisible_ShowCertWindow = true;
            about.Show();
            about.Focus();
        }


        private void AboutWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Resets the website label to RGB (0,160,233) on every visibility change.
            this.lblOfficialWebsite.Foreground = new SolidColorBrush(Color.FromRgb(0, 160, 233));
        }

        private void AboutWindow_Closed(object sender, EventArgs e)
        {
            this.isClosed = true;
            AppContext.IsVisible_ShowCertWindow = false;
        }

        private void lblAppSrcType_MouseDown(object sender, MouseEventArgs e)
        {
            // Copies only while the pointer is over the label.
            if (this.lblAppSrcType.IsMouseOver)
            {
                System.Windows.Clipboard.SetDataObject(AppContext.AppSrcType.ToString());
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
            // While deviceId is still a placeholder (e.g. G_DeviceID was 0), nothing is copied and
            // no message is shown.
            if (!(this.deviceId == "暂不支持") && !(this.deviceId == "等待检测..."))
            {
                System.Windows.Clipboard.SetDataObject(AppVersion + "," + this.deviceId + "," + this.deviceNum);
                HandyControl.Controls.MessageBox.Info("复制成功", null);
            }
        }
    }
}
