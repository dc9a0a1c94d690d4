/*
 * Groups the request and response shapes for a boot call. ReqMsg carries no fields. RspMsg returns
 * a home page URL, a script string named for document creation, and a list of
 * BookFetchScriptMetaInfo entries that each pair match URLs with chapter script settings, a
 * chapter content XPath and replaceMaths strings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace dalvitix.serverapi
{
    public class GetVMBootMessage
    {
        public class ReqMsg
        {
            public ReqMsg()
            {
            }
        }
        public class RspMsg
        {
            public List<BookFetchScriptMetaInfo> bookFetchScriptMetaInfoList;
            public string HomePageUrl;
            public string PageExeScriptOnDocumentCreated;
            public RspMsg()
            {
            }
        }
        public class BookFetchScriptMetaInfo
        {
            public int id;
            public List<string> matchUrls;
            public int bookChaptersJavaScriptType;
            public string bookChaptersJavaScript;
            public string chapterContentXPath;
            public List<string> replaceMaths;
            public BookFetchScriptMetaInfo()
            {
            }
        }
        /// <summary>
        /// Set once at type initialization; the class name given through nameof is the only input
        /// to GetApiUrl.
        /// </summary>
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(GetVMBootMessage));
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetVMBootMessage()
        {
        }
    }
}
