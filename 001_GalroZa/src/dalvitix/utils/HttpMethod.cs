namespace dalvitix.utils
{
    /// <summary>
    /// HttpUtil.doReq 的请求方法
    /// </summary>
    public static class HttpMethod
    {
        public const string GET = "GET";
        public const string POST = "POST";
    }
}
