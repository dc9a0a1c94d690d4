namespace dalvitix.serverapi
{
    public class WxGetLoginQrCodeMessage
    {
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(WxGetLoginQrCodeMessage));

        public class ReqMsg
        {
            public string OsCaption;
            public int AppSrcType;
            public int AppSrcUserID;
            /// <summary>
            /// Newtonsoft.Json serializes only public members by default, so this internal field is
            /// not sent.
            /// </summary>
            internal int Reserved;
        }

        public class RspMsg
        {
            public int WxLoginID;
            public string WxLoginQrUrl, WxIconUrl, WxLoginTip;
            /// <summary>
            /// A missing or zero value deserializes to zero.
            /// </summary>
            public int CheckTimeStepLenSeconds;
        }
    }
}
