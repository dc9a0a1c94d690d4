/*
 * Groups the request and response shapes for a book search. ReqMsg sends a title and an author,
 * and RspMsg returns a url string and a list of BookInfo results, each with an id, URL, author and
 * title.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace dalvitix.serverapi
{
    public class SearchBookMessage
    {
        public class ReqMsg
        {
            public string Title;
            public string Author;
            public ReqMsg()
            {
            }
        }
        public class RspMsg
        {
            public string url;
            public List<BookInfo> BookList;
            public RspMsg()
            {
            }
        }
        public class BookInfo
        {
            public int Id;
            public string Url;
            public string Author;
            public string Title;
            public BookInfo()
            {
            }
        }
        /// <summary>
        /// Set once at type initialization from the class name, like the other message classes.
        /// </summary>
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(SearchBookMessage));
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchBookMessage()
        {
        }
    }
}
