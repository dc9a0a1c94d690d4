/*
 * Groups the request and response shapes for fetching book sites. ReqMsg carries no fields, and
 * RspMsg returns a list of BookSiteInfo entries, each with an id, URL, title and search URL
 * template.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace dalvitix.serverapi
{
    /// <summary>
    /// Static ApiUrl is shared by every instance.
    /// </summary>
    public class GetBookSitesMessage
    {
        public class ReqMsg
        {
            public ReqMsg()
            {
            }
        }
        public class RspMsg
        {
            public List<BookSiteInfo> BookSiteList;
            public RspMsg()
            {
            }
        }
        public class BookSiteInfo
        {
            public int Id;
            public string Url;
            public string Title;
            public string SearchUrlTpl;
            public BookSiteInfo()
            {
            }
        }
        /// <summary>
        /// Computed once, when the type is initialized, from the class name via nameof, so renaming
        /// the class changes the string passed to GetApiUrl.
        /// </summary>
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(GetBookSitesMessage));
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetBookSitesMessage()
        {
        }
    }
}
