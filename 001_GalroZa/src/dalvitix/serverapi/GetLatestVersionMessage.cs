namespace dalvitix.serverapi
{
    public class GetLatestVersionMessage
    {
        /// <summary>
        /// Set once when the class is first touched, from the class name.
        /// </summary>
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(GetLatestVersionMessage));

        public class ReqMsg
        {
            public int Version;//当前版本
        }

        public class RspMsg
        {
            public int IsHasNewVersion;
            public string NewVersionTitle;
            public string DownloadUrl;
        }
    }
}
