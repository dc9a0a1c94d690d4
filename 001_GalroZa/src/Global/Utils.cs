namespace Global
{
    public class Utils
    {
        /// <summary>
        /// 接口地址（相对于 ApiManager.GetApiHost()），如 "api/OnlineMessage"
        /// </summary>
        public static string GetApiUrl(string className)
        {
            // For example, "OnlineMessage" becomes "api/OnlineMessage", with no leading slash.
            return "api/" + className;
        }
    }
}
