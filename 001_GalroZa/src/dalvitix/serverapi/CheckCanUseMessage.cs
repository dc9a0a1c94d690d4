using NLog;

namespace dalvitix.serverapi
{
    /// <summary>
    /// The class name feeds the endpoint lookup through nameof, so renaming this class changes the
    /// URL it calls.
    /// </summary>
    public class CheckCanUseMessage
    {
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(CheckCanUseMessage));

        public class ReqMsg
        {
            public int AppSrcType;
        }

        /// <summary>
        /// Public field names act as the JSON keys, so renaming a field changes or drops that
        /// value. The Show1 to Show3 groups each carry their own show flag.
        /// </summary>
        public class RspMsg
        {
            public int DealType;
            public string DealTip;
            public string DealUrl;
            public string CancelActionTitle;
            public string AckActionTitle, AuthAppUrl;
            public int AckActionType;

            public string Desc;

            public string TopTip;
            public string ValidEndAt;
            public int IsShowValidEndAt;

            /// <summary>
            /// This is an int flag rather than a bool, so a missing key reads as zero.
            /// </summary>
            public int IsToWxLogin;

            public string WinTitle;
            public int WinWidth;
            public string MainTitle;
            public string SubTitle;

            public int Show1_IsShow;
            public string Show1_Title;
            public string Show1_Tip;
            public string Show1_ImageUrl;
            public int Show1_ImageMaxHeight;

            public int Show2_IsShow;
            public string Show2_Title;
            public string Show2_Tip;
            public string Show2_ImageUrl;
            public int Show2_ImageMaxHeight;

            public int Show3_IsShow;
            public string Show3_Title;
            public string Show3_Tip;
            public string Show3_ButtonTitle;
            public string Show3_ButtonOpenUrl;
            public int Show3_ButtonOpenUrlInInnerWebView;
        }
    }
}
