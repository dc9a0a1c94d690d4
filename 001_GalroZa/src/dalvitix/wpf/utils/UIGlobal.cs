namespace dalvitix.wpf.utils
{
    public static class UIGlobal
    {
        /// <summary>
        /// Plain statics with no locking; both start false.
        /// </summary>
        public static bool isActivityWindowNoSecondTimeShow;//活动窗口本次运行只显示一次
        public static bool isActivityWindowHasShowed;
    }
}
