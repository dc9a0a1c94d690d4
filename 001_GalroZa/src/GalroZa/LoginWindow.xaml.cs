/*
 * Runs a QR-code login: ShowSelf shows the window, fetches a code from the server and starts a
 * one-second DispatcherTimer whose tick polls the server with that code's id. The tick and the
 * fetch share isLogin, wxLoginID, timeOut and isTimeOut, and on each pass the tick decides whether
 * to fetch a fresh code, update the countdown tip or finish. On success the session is stored,
 * this window hides and the main window opens. The trial button hides this window and opens the
 * main window without storing a session.
 */
using dalvitix;
using dalvitix.lib;
using dalvitix.serverapi;
using dalvitix.utils;
using GalroZa.config;
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using static dalvitix.GlobalContext;

namespace GalroZa
{
    public partial class LoginWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// Set by each poll from the server's IsLoginOK flag; once true, the tick shows success and
        /// opens the main window instead of restarting the timer.
        /// </summary>
        private bool isLogin = false;
        /// <summary>
        /// Raised by one each time the QR code is refreshed.
        /// </summary>
        private int timeCode = 0;

        /// <summary>
        /// The server's id of the QR code shown, sent with every poll.
        /// </summary>
        private int wxLoginID = 0;

        /// <summary>
        /// Tick countdown that starts at 30 and drops by one per tick down to -1. It is reset to 30
        /// by the expiry below and whenever the server asks for a new code.
        /// </summary>
        private int timeOut = 30;

        /// <summary>
        /// Set when the countdown expires, so the expiry is acted on in the next tick; there the
        /// code is refreshed and the flag cleared.
        /// </summary>
        private bool isTimeOut = false;


        public LoginWindow()
        {
            InitializeComponent();
        }



        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            WebWindow.ShowOneInstance(ToolHelper.GetRemoteUrl("login.aspx"));
        }

        private void BtnFreeTry_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();

            GlobalContext.ShowMainWindow();
        }

        public void ShowSelf(bool vIsFromMainWindow)
        {
            this.Show();

            // The code is fetched before the timer starts, so the first poll already sends a
            // server id.
            getLoginQrCode();
            RefreshLoginTip();

            var timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        private void getLoginQrCode()
        {
            try
            {
                var rspMsg = ApiManager.PostData_WithEncryption<WxGetLoginQrCodeMessage.ReqMsg, WxGetLoginQrCodeMessage.RspMsg>(
                    new WxGetLoginQrCodeMessage.ReqMsg { OsCaption = HardwareUtil.GetOsCaption(), AppSrcType = AppContext.AppSrcType }, WxGetLoginQrCodeMessage.ApiUrl);
                // The id is stored before the image download, so if the download fails the polls
                // use the new id while the old picture stays on screen.
                wxLoginID = rspMsg.WxLoginID;

                var http = new HttpClient();
                var imgRsp = http.GetAsync(rspMsg.WxLoginQrUrl).Result;

                if (imgRsp.IsSuccessStatusCode)
                {
                    imgQrCode.Source = BitmapFrame.Create(imgRsp.Content.ReadAsStreamAsync().Result, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                }
            }
            catch (Exception excp)
            {
                NLog.LogManager.GetLogger("LoginWindow").Error(excp);
                MessageBox.Show(this, excp.Message, "语文助手");
            }
        }


        private void Timer_Tick(object sender, EventArgs e)
        {
            var timer = (DispatcherTimer)sender;
            // Stopping first keeps ticks from piling up while the blocking poll and any QR
            // download run; the timer is started again at the end only if login has not succeeded.
            timer.Stop();

            try
            {
                var rspMsg = ApiManager.PostData_WithEncryption<WxCheckLoginResultMessage.ReqMsg, WxCheckLoginResultMessage.RspMsg>(
                    new WxCheckLoginResultMessage.ReqMsg { WxLoginID = wxLoginID }, WxCheckLoginResultMessage.ApiUrl);

                if (rspMsg.IsLoginOK == 0)
                {
                    isLogin = false;
                }
                else
                {
                    isLogin = true;
                    AppContext.G_SessionInfo = new SessionInfo { Uid = rspMsg.Uid, Token = rspMsg.Token, L = DateTimeUtil.GetNowToUnixTimeSeconds() };
                }
                // A refresh the server asks for is skipped once logged in, and it restarts the
                // countdown at 30.
                if (rspMsg.IsRefreshQrCode == 1 && !isLogin)
                {
                    getLoginQrCode();
                    timeOut = 30;
                }
            }
            catch (Exception excp)
            {
                NLog.LogManager.GetLogger("LoginWindow").Error(excp);
                MessageBox.Show(this, excp.Message, "语文助手");
            }

            // A countdown refresh spans two ticks: the tick that starts with timeOut at -1 resets
            // it to 30 and sets isTimeOut. The next tick sees 30, which is positive and even, so
            // it fetches a new code if not logged in, raises timeCode and clears the flag.
            if (timeOut > 0 && timeOut % 2 == 0)
            {
                if (isTimeOut)
                {
                    if (!isLogin)
                    {
                        getLoginQrCode();
                    }
                    timeCode++;
                    isTimeOut = false;
                }
            }

            // The comparison uses the value before the decrement, so a tick starting at 0 only
            // leaves -1, and the reset comes on the following tick.
            if (timeOut-- < 0)
            {
                timeOut = 30;
                isTimeOut = true;
            }
            RefreshLoginTip();

            // On success the timer is not restarted, so polling ends; LoadUserData runs before the
            // main window is shown.
            if (isLogin)
            {
                MessageBox.Show(this, "登录成功！", "语文助手");

                this.Hide();
                GlobalContext.LoadUserData();
                GlobalContext.ShowMainWindow();
            }
            else
            {
                timer.Start();
            }
        }

        private void RefreshLoginTip()
        {
            // The countdown suffix appears only while timeOut is below 9; otherwise only the
            // waiting text shows.
            GlobalContext.ChangeText(txbLoginTip, () => "等待登录" + ((timeOut < 9) ? "(" + timeOut + "秒后刷新二维码)" : ""));
        }
    }


}
