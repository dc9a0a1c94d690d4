/*
 * Converts WPF Colors to and from hex strings without the leading "#"; To16String yields
 * eight-digit ARGB, e.g. FF112233.
 */
using System;
using System.Windows.Media;

namespace dalvitix.utils
{
    public class ColorUtil
    {
        public static Color From16String(String str)
        {
            String str_out = "#" + str;
            return (Color)ColorConverter.ConvertFromString(str_out);
        }

        public static String To16String(Color c)
        {
            return c.ToString().Substring(1);
        }
    }
}
