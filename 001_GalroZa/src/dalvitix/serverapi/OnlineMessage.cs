using NLog;

namespace dalvitix.serverapi
{
    public class OnlineMessage
    {
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(OnlineMessage));

        /// <summary>
        /// Each public field is sent under its own name, so keep the names matching what the server
        /// expects.
        /// </summary>
        public class ReqMsg
        {
            public string OsCaption;
            public int AppSrcType;
            public int AppSrcUserID;
            public int AppTgSrcID;
        }

        /// <summary>
        /// The three page URLs have the same names as in GetProfileMessage, so both responses fill
        /// the same keys.
        /// </summary>
        public class RspMsg
        {
            public int DeviceID;
            public int Uid;
            public int TryUseDayCount;
            public int IsShowTryUseTimeTip;
            public string Desc;

            public int IsToWxLogin;
            public string KeFuBtnTitle;
            public string KeFuCopyContent, KeFuWxAccount;
            public string HelpPageUrl;
            public string OfficialWebsitePageUrl;
            public string UserCenterPageUrl;
        }
    }
}
