namespace dalvitix.serverapi
{
    public class CheckCanUseSimpleMessage
    {
        /// <summary>
        /// The endpoint comes from the class name, so renaming the class changes the URL.
        /// </summary>
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(CheckCanUseSimpleMessage));

        public class ReqMsg
        {
        }

        public class RspMsg
        {
            public int isCanUse;
            public string Desc;
         }
    }
}
