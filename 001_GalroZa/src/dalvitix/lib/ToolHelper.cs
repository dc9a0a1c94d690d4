using System;
using dalvitix.serverapi;
using dalvitix.utils;

namespace dalvitix.lib
{
    public static class ToolHelper
    {
        /// <summary>
        /// 服务器上的页面地址
        /// </summary>
        public static string GetRemoteUrl(string path)
        {
            return DataUtil.compineUrl(ApiManager.GetApiHost(), path);
        }

        /// <summary>
        /// 绝对地址原样返回，相对地址视为服务器上的页面
        /// </summary>
        public static string GetResultUrl(string url)
        {
            // Any absolute URI, of any scheme, is kept as is; anything else joins the API host.
            return Uri.TryCreate(url, UriKind.Absolute, out _) ? url : GetRemoteUrl(url);
        }
    }
}
