/*
 * Linear membership test for int arrays; an empty array gives false, and the loop stops at the
 * first match.
 */
using System.Windows.Controls;

namespace dalvitix.utils
{
    public class CollectsUtil
    {
        public static bool ArrayContain_int(int[] array, int ele)
        {
            foreach (int item in array)
            {
                if (item == ele)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
