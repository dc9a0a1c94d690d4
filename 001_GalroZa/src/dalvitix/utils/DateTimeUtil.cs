/*
 * Reads the local or UTC clock for formatted strings, Unix-epoch counts and coarse time-bucket
 * numbers, and converts between DateTime and millisecond Unix timestamps. The methods share no
 * state and each reads the clock anew.
 */
using System;

namespace dalvitix.utils
{
    public class DateTimeUtil
    {
        #region -- 获取当前时间 -- 

        public static String GetNowTime_DefaultFormat()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static String GetNowTime_OnlyHourFormat()
        {
            return DateTime.Now.ToString("HH:mm:ss");
        }

        public static String GetNowTime_OnlyHourWeiMiaoFormat()
        {
            // The ffff part adds four fractional-second digits (tenths of a millisecond) after a
            // colon, e.g. 13:05:09:1234.
            return DateTime.Now.ToString("HH:mm:ss:ffff");
        }

        public static String GetNowTime_OnlyDayFormat()
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        public static long GetNowTime_WithSecondsUnit()
        {
            // Same value as GetNowToUnixTimeSeconds, since Unix time does not depend on the
            // offset.
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static int GetID_NowTime_AtDay()
        {
            // Day of month, 1 to 31, so it repeats every month.
            return DateTime.Now.Day;
        }

        public static long GetID_NowTime_AtHour()
        {
            // Ticks are 100 ns, so /10000 gives ms, /1000 s, /60 min, /60 h; the result counts
            // whole local hours since 0001-01-01 and grows by one each hour.
            return DateTime.Now.Ticks / 10000 / 1000 / 60 / 60;
        }

        public static long GetID_NowTime_AtMinute()
        {
            return DateTime.Now.Ticks / 10000 / 1000 / 60;
        }

        public static long GetID_NowTime_AtSecond()
        {
            return DateTime.Now.Ticks / 10000 / 1000;
        }

        public static long GetID_NowTime_AtMilliseconds()
        {
            return DateTime.Now.Ticks / 10000;
        }

        /// <summary>
        /// 将 DateTime 转换为 UNIX 时间戳
        /// </summary>
        public static long DateTimeToUnixTimestamp(DateTime dateTime)
        {
            // Returns milliseconds, not seconds. The epoch is UTC, so a local (or unspecified) time
            // is turned into UTC first.
            return (long)(dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        /// <summary>
        /// 将 UNIX 时间戳转换为 DateTime
        /// </summary>
        public static DateTime UnixTimestampToDateTime(long seconds)
        {
            // Reads the argument as milliseconds, the unit DateTimeToUnixTimestamp returns, and
            // gives local time.
            DateTimeOffset timestampAsDateTimeOffset = DateTimeOffset.FromUnixTimeMilliseconds(seconds);
            return timestampAsDateTimeOffset.LocalDateTime;
        }

        public static long GetNowToUnixTimeMilliseconds()
        {
            return DateTimeOffset.Now.ToUnixTimeMilliseconds();
        }

        public static long GetNowToUnixTimeSeconds()
        {
            return DateTimeOffset.Now.ToUnixTimeSeconds();
        }

        #endregion
    }
}
