using dalvitix.utils;

namespace CalroRa_TelmeLix_GiveMeMoney
{
    public class UtTimeGet
    {
        /// <summary>
        /// 当前 Unix 时间戳（秒）
        /// </summary>
        public static long getTimeStamp()
        {
            return DateTimeUtil.GetNowToUnixTimeSeconds();
        }
    }
}
