using NLog;

namespace dalvitix.serverapi
{
    public class GetProfileMessage
    {
        /// <summary>
        /// The endpoint is taken from the class name through nameof. The empty request still
        /// produces a call.
        /// </summary>
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(GetProfileMessage));

        public class ReqMsg
        {
        }

        public class RspMsg
        {
            public string HelpPageUrl;
            public string OfficialWebsitePageUrl;
            public string UserCenterPageUrl;
        }
    }
}
