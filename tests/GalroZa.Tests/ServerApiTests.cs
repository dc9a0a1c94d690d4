using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using dalvitix.serverapi;
using Microsoft.AspNetCore.Builder;
using StubServer;
using Xunit;

namespace GalroZa.Tests
{
    /// <summary>
    /// ApiManager against stubs/StubServer, started here on a loopback port.
    /// </summary>
    [Collection("data folder")]
    public class ServerApiTests : IAsyncLifetime
    {
        /// <summary>
        /// The shared collection stops xUnit from running these tests alongside StartTests, since
        /// both change process-wide state such as this environment variable and AppContext.
        /// </summary>
        private WebApplication server;

        public async Task InitializeAsync()
        {
            // Port 0 makes the OS choose a free loopback port. The listener is stopped so the stub
            // can bind that port, though another process could take it in between.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = StubServerApp.Build(port);
            await server.StartAsync();
            // The calls below reach the stub only through this variable, so it is set after the
            // stub has started.
            Environment.SetEnvironmentVariable("GALROZA_API_HOST", $"http://127.0.0.1:{port}/");
        }

        public async Task DisposeAsync()
        {
            // Cleared here so later tests do not aim at a stopped stub or at the dead port that
            // one test sets.
            Environment.SetEnvironmentVariable("GALROZA_API_HOST", null);
            await server.StopAsync();
        }

        [Fact]
        public void Online_GoesBothWays_PlainAndEncrypted()
        {
            // The Chinese caption checks that non-ASCII text survives both the plain and the
            // encrypted round trip.
            var req = new OnlineMessage.ReqMsg { OsCaption = "测试系统", AppSrcType = 1 };
            var plain = ApiManager.PostData_NoEncryption<OnlineMessage.ReqMsg, OnlineMessage.RspMsg>(req, OnlineMessage.ApiUrl);
            var encrypted = ApiManager.PostData_WithEncryption<OnlineMessage.ReqMsg, OnlineMessage.RspMsg>(req, OnlineMessage.ApiUrl);

            Assert.Contains("测试系统", plain.Desc);
            Assert.Contains("测试系统", encrypted.Desc);
            Assert.True(encrypted.DeviceID > 0);
            Assert.Equal(1, encrypted.IsToWxLogin);
            // Encrypt must change the text, and Decrypt must restore it exactly.
            Assert.NotEqual("{\"a\":\"测试\"}", ApiManager.Encrypt("{\"a\":\"测试\"}"));
            Assert.Equal("{\"a\":\"测试\"}", ApiManager.Decrypt(ApiManager.Encrypt("{\"a\":\"测试\"}")));
        }

        [Fact]
        public void CheckCanUse_Refusal_ReachesTheWindowData()
        {
            CheckCanUseWindowContextData shown = null;
            bool toWxLogin = false;
            DelegateCheckCanUseWindow onShow = data => shown = data;
            Delegate_App_ToWxLogin onLogin = _ => toWxLogin = true;
            AppEventManager.EventCheckCanUseWindow += onShow;
            AppEventManager.Event_App_ToWxLogin += onLogin;
            // The handlers are removed in finally so a failed assert does not leave them attached
            // to the static events for other tests.
            try
            {
                Assert.False(AppContext.DoCheckCanUse());
            }
            finally
            {
                AppEventManager.EventCheckCanUseWindow -= onShow;
                AppEventManager.Event_App_ToWxLogin -= onLogin;
            }

            Assert.Equal("当前设备未授权", shown.MainTitle);
            Assert.StartsWith(AppContext.G_DeviceID + "-", shown.SubTitle);
            Assert.True(shown.Show1_IsShow);
            Assert.False(shown.Show2_IsShow);
            Assert.False(shown.Show3_ButtonOpenUrlInInnerWebView);
            Assert.True(toWxLogin);

            // A check that cannot reach the server does not keep an earlier pass.
            AppContext.G_IsCanUse = true;
            // Port 1 on loopback normally refuses connections, so the check throws. G_IsCanUse
            // must still fall back to false after the earlier pass.
            Environment.SetEnvironmentVariable("GALROZA_API_HOST", "http://127.0.0.1:1/");
            Assert.ThrowsAny<Exception>(() => AppContext.DoCheckCanUse());
            Assert.False(AppContext.G_IsCanUse);
        }

        [Fact]
        public void StockSearchQuoteAndDetail_ComeFromTheQuoteService()
        {
            var item = Assert.Single(StockApiV2.Search("茅台").StockApi_SearchItemList);
            Assert.Equal(("600519", "sh600519", "gzmt"), (item.StockCode, item.QuoteID, item.PinYin));

            var quotes = StockApiV2.StockApi_GetStockQuoteData(new List<string> { "sh600519", "sz000001", "sh999999" });
            Assert.Equal(2, quotes.TotalCount);
            var quote = quotes.StockApi_StockQuoteList.Single(q => q.QuoteId == "sz000001");
            Assert.Equal(("平安银行", "000001", 1102, "11.02"), (quote.StockTitle, quote.StockCode, quote.ZuoShouPrice, quote.ZuoShouPrice_ToTitle));
            Assert.Equal(quote.ZuiXinPrice - quote.ZuoShouPrice, quote.ZhangDiePrice);
            Assert.Equal(quote.ZuiXinPrice / 100m, quote.ZuiXinPrice_ToDecimal);

            var detail = StockApiV2.StockApi_GetSingleStockDetail("sh600519");
            Assert.Equal(145963, detail.ZuoShouPrice);
            Assert.True(detail.SellPrice_1 > detail.BuyPrice_1 && detail.BuyPrice_1 > detail.BuyPrice_5);
        }

        [Fact]
        public async Task StockSearchWindowSearch_HandsTheResultOnThenEnds()
        {
            StockApi_SearchResult found = null;
            bool ended = false;
            // The end callback records whether the result callback ran first, so ended being true
            // also proves the order.
            await TApplication.TAppHelper.StockSearch("600", r => { found = r; return Task.CompletedTask; }, r => { ended = found != null; return Task.CompletedTask; });

            Assert.True(ended);
            // Sorted before comparing because the order of results is not asserted.
            Assert.Equal(new[] { "600036", "600519" }, found.StockApi_SearchItemList.Select(i => i.StockCode).OrderBy(c => c));
            Assert.Equal(2, found.TotalCount);
        }

        [Fact]
        public void HttpGet_SendsItsParamOnTheQueryString()
        {
            var rsp = dalvitix.utils.HttpUtil.get(Environment.GetEnvironmentVariable("GALROZA_API_HOST") + "stock/search", "key=600519");
            Assert.Equal(200, rsp.StatusCode);
            Assert.Contains("600519", rsp.Content);
        }

        [Fact]
        public void ServerError_ReachesTheCallerAsSelfException()
        {
            // The stub has no route for NoSuchMessage. Its 404 must arrive as SelfException.code.
            var e = Assert.Throws<SelfException>(() => ApiManager.PostData_WithEncryption<CheckCanUseSimpleMessage.ReqMsg, CheckCanUseSimpleMessage.RspMsg>(
                new CheckCanUseSimpleMessage.ReqMsg(), Global.Utils.GetApiUrl("NoSuchMessage")));
            Assert.Equal(404, e.code);
        }
    }
}
