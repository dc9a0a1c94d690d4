using System.Net.Http;
using System.Runtime.InteropServices;

namespace dalvitix.lib
{
    /// <summary>
    /// 网页脚本宿主对象 "cs"：替网页发起 GET 请求（不受跨域限制），返回响应文本
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class AjaxBridge
    {
        public static AjaxBridge Instance = new AjaxBridge();

        private static readonly HttpClient httpClient = new HttpClient();

        public string CallGetResult(string url)
        {
            return httpClient.GetStringAsync(url).Result;
        }
    }
}
