using System;

namespace dalvitix.utils
{
    public class NumberUtil
    {
        /// <summary>
        /// min（含）到 max（不含）之间的随机整数
        /// </summary>
        public static int getRan(int min, int max)
        {
            // Throws if min exceeds max; min equal to max returns min.
            return Random.Shared.Next(min, max);
        }
    }
}
