/*
 * Request and reply types for the notice endpoint. The request is empty, and the reply has a show
 * flag and a list of notices, each with an id, title, banner image, link and an int flag for
 * opening in an inner web view. ApiUrl is computed once from the class name.
 */
using System.Collections.Generic;

namespace dalvitix.serverapi
{
    public class GetNoticeMessage
    {
        public static string ApiUrl = Global.Utils.GetApiUrl(nameof(GetNoticeMessage));

        public class ReqMsg
        {
        }

        public class RspMsg
        {
            public int isShowNotice;
            public List<GetNoticeMessage.NoticeInfo> noticeInfoList;
        }

        public class NoticeInfo
        {
            public int noticeID;
           	public string  title;
            public string bannerImageUrl;
            public string url;
            public int isOpenInInnerWebView;
        }
    }
}
