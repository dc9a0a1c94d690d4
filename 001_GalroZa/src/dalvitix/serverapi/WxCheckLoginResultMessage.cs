namespace dalvitix.serverapi
{
    public class WxCheckLoginResultMessage
    {
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(WxCheckLoginResultMessage));

        public class ReqMsg
        {
            public int WxLoginID;
        }

        public class RspMsg
        {
            /// <summary>
            /// These flags are ints declared together. Each one is zero when the server leaves it
            /// out.
            /// </summary>
            public int IsRefreshQrCode, IsScanQrCode, IsLoginOK;

            public int Uid;
            public string Token;
            public string LoginFailTip;
        }
    }
}
