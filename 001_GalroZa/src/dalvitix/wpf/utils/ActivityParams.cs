/*
 * Plain data carrier read by ActivityWindow. The alignment, delayed-close and position fields
 * count as set only when they equal 1. Size and font fields of zero or less leave the window's own
 * default in place.
 */
namespace dalvitix.wpf.utils
{
    public class ActivityParams
    {
        public int HasActivity;//是否有活动
        public int ActivityID;
        public string DescContent;//内容
        public int DescContentHeight;
        public int DescContentFontSize;
        public int IsDescContentTextAlignmentCenter;
        public string ImageContent;
        public string RightBtnTitle;
        public string LeftBtnTitle;
        public int BtnHeight;
        public int BtnTitleFontSize;
        public string LeftUrl;
        public string RightUrl;
        public int DelayCloseSeconds;
        public int IsDelayToClose;
        public int WinWidth;
        public int WinHeight;
        public int ShowPosition;
    }
}
