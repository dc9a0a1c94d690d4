/*
 * Holds a project's title, page domain, page URL, favicon URL and createAtSeconds as plain public
 * fields, with no logic of its own.
 */
namespace GalroZa.config
{
    /// <summary>
    /// 项目信息
    /// </summary>
    public class ViewInfo
    {
        public long createAtSeconds;

        /*----------------------------- 标题 -----------------------------*/
        /**
         * 项目标题
         */
        public string title;

        /*----------------------------- 页面 -----------------------------*/
        /**
         * 页面域名
         */
        public string pageDomain;
        /**
         * 页面url
         */
        public string pageUrl;
        /**
         * 页面图标
         */
        public string faviconUrl;

    }
}
