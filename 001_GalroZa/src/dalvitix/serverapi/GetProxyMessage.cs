/*
 * Request and reply types for this endpoint. The request is empty, and the reply carries a server
 * base address, an availability flag, tip text and an optional URL to open.
 */
namespace dalvitix.serverapi
{
    public class GetProxyMessage
    {
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(GetProxyMessage));

        public class ReqMsg
        {
        }

        public class RspMsg
        {
            public string DataServerHostBaseAddr;
            public int IsCanUse;
            public string Tip;
            public int IsOpenUrl;
            public string OpenUrl;
        }
    }
}
