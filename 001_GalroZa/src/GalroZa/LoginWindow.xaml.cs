using dalvitix;
using dalvitix.lib;
using Newtonsoft.Json.Linq;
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
        /// Set by each poll from the server's is_login flag; once true, the tick shows success and
        /// opens the main window instead of restarting the timer.
        /// </summary>
        private bool isLogin = false;
        /// <summary>
        /// Sent as time_code with every poll and raised by one each time the QR code is refreshed.
        /// </summary>
        private int timeCode = 0;

        /// <summary>
        /// Countdown in seconds, lowered by one per tick and reset to 30 once it has gone below
        /// zero.
        /// </summary>
        private int timeOut = 30;

        /// <summary>
        /// Set when the countdown wraps and cleared once the refresh step has run.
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

        /// <summary>
        /// Each call starts its own one-second timer, so calling it twice gives two independent
        /// polling loops.
        /// </summary>
        public void ShowSelf(bool vIsFromMainWindow)
        {
            this.Show();

            getLoginQrCode();
            RefreshLoginTip();

            var timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// Blocks the UI thread on .Result. On any exception the error is logged and shown, and the
        /// previous QR image stays in place.
        /// </summary>
        private void getLoginQrCode()
        {
            try
            {
                var http = new HttpClient();
                var apiMessage = new dalvitix.serverapi.WxGetLoginQrCodeMessage();
                apiMessage.reqMsg = new dalvitix.serverapi.WxGetLoginQrCodeMessage.ReqMsg();
                apiMessage.reqMsg.sname = GlobalContext.account;
                // The request JSON is built by the script bridge function "rspJsForApi", not
                // serialised here.
                var json = (string)dalvitix.GlobalContext.AjaxBridge.CallGetResult("rspJsForApi", dalvitix.messages.InnerMessage.GenForAjaxRsp(apiMessage, ""));

                var request = new HttpRequestMessage();

                // The JSON goes in the query string, so it must be escaped with
                // Uri.EscapeDataString.
                request.RequestUri = new Uri(dalvitix.ServeApi.GetWebServerUrl() + "/api.aspx?reqname=WxGetLoginQrCodeMessage&reqjson=" + Uri.EscapeDataString(json));
                request.Method = HttpMethod.Get;
                var rsp = http.SendAsync(request).Result;
                if (rsp.IsSuccessStatusCode)
                {
                    var J = (JObject)dalvitix.GlobalContext.AjaxBridge.CallGetResult("ParseRspObj", new object[] { "WxGetLoginQrCodeMessage", rsp.Content.ReadAsStringAsync().Result });

                    bool returnSucc = J["success"].Value<bool>();
                    if (returnSucc)
                    {
                        var rspMsg = new dalvitix.serverapi.WxGetLoginQrCodeMessage.RspMsg();
                        rspMsg.FromJO(J["rspmsg"] as JObject);

                        var imgRsp = http.GetAsync(rspMsg.qrcodeImageUrl).Result;

                        if (imgRsp.IsSuccessStatusCode)
                        {
                            imgQrCode.Source = BitmapFrame.Create(imgRsp.Content.ReadAsStreamAsync().Result);
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                NLog.LogManager.GetLogger("LoginWindow").Error(excp);
                MessageBox.Show(this, excp.Message, "语文助手");
            }
        }


        /// <summary>
        /// The timer is stopped first so a slow blocking request cannot overlap the next tick. It
        /// is restarted at the end only while not logged in.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            var timer = (DispatcherTimer)sender;
            timer.Stop();

            try
            {
                var http = new HttpClient();
                var apiMessage = new dalvitix.serverapi.WxCheckLoginResultMessage();
                apiMessage.reqMsg = new dalvitix.serverapi.WxCheckLoginResultMessage.ReqMsg();
                apiMessage.reqMsg.sname = GlobalContext.account;
                apiMessage.reqMsg.time_code = timeCode;
                var json = (string)dalvitix.GlobalContext.AjaxBridge.CallGetResult("rspJsForApi", dalvitix.messages.InnerMessage.GenForAjaxRsp(apiMessage, ""));

                var request = new HttpRequestMessage();

                request.RequestUri = new Uri(dalvitix.ServeApi.GetWebServerUrl() + "/api.aspx?reqname=WxCheckLoginResultMessage&reqjson=" + Uri.EscapeDataString(json));
                request.Method = HttpMethod.Get;
                var rsp = http.SendAsync(request).Result;
                if (rsp.IsSuccessStatusCode)
                {
                    var J = (JObject)dalvitix.GlobalContext.AjaxBridge.CallGetResult("ParseRspObj", new object[] { "WxCheckLoginResultMessage", rsp.Content.ReadAsStringAsync().Result });

                    bool returnSucc = J["success"].Value<bool>();
                    if (returnSucc)
                    {
                        var rspMsg = new dalvitix.serverapi.WxCheckLoginResultMessage.RspMsg();
                        rspMsg.FromJO(J["rspmsg"] as JObject);

                        if (rspMsg.is_login == 0)
                        {
                            isLogin = false;
                        }
                        else
                        {
                            isLogin = true;
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                NLog.LogManager.GetLogger("LoginWindow").Error(excp);
                MessageBox.Show(this, excp.Message, "语文助手");
            }

            // Example cycle: when the countdown is 0 the check below leaves it at -1. The next
            // tick resets it to 30 and sets isTimeOut. The tick after that sees 30, which is
            // positive and even, so it refreshes the code and bumps timeCode.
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

            // Post-decrement compares the old value, so the reset happens only on the tick that
            // starts at -1.
            if (timeOut-- < 0)
            {
                timeOut = 30;
                isTimeOut = true;
            }
            RefreshLoginTip();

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
            // The refresh countdown is appended only when fewer than 9 seconds remain.
            GlobalContext.ChangeText(txbLoginTip, () => "等待登录" + ((timeOut < 9) ? "(" + timeOut + "秒后刷新二维码)" : ""));
        }
    }


}
