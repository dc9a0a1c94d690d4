namespace dalvitix.serverapi
{
    public class GetUserInfoMessage
    {
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(GetUserInfoMessage));

        public class ReqMsg
        {
        }

        public class RspMsg
        {
            public string Nickname;
            public string Balance;
            public string HeadingPic;
        }
    }
}
