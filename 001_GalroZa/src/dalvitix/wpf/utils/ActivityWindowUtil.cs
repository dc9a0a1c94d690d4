/*
 * Gates ActivityWindow through two UIGlobal flags. When one-time showing is on, only the first
 * call opens a window and later calls do nothing. Otherwise every call opens one but still records
 * that a window was shown.
 */
using System.Windows;

namespace dalvitix.wpf.utils
{
    public class ActivityWindowUtil
    {
        public static void ShowActivityWindow(ActivityParams vActivityParams, Delegate_ActivityWindow_Closed closedCallback = null, Delegate_ActivityWindow_OpenUrl openUrlCallback = null)
        {
            if(UIGlobal.isActivityWindowNoSecondTimeShow)
            {
                if(!UIGlobal.isActivityWindowHasShowed)
                {
                    UIGlobal.isActivityWindowHasShowed = true;
                    ActivityWindow.ShowInstance(vActivityParams, closedCallback, openUrlCallback);
                }
            }
            else
            {
                UIGlobal.isActivityWindowHasShowed = true;
                ActivityWindow.ShowInstance(vActivityParams, closedCallback, openUrlCallback);
            }
        }
    }
}
