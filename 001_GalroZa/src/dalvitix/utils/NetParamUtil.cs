/*
 * Builds form-style parameter text. MakeHashtableParam collects dynamic name/value items into a
 * Hashtable. MakeParam joins that table into key=value pairs separated by '&'. Encode and Decode
 * percent-escape values through Uri.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;

namespace dalvitix.utils
{
    public class NetParamUtil
    {
        /// <summary>
        /// map数据转成form数据格式
        /// </summary>
        /// <param name="isToEncodeValueWithUTF8">对value是否进行utf8编码</param>
        public static string MakeParam(Hashtable map, bool isToEncodeValueWithUTF8 = false)
        {
            StringBuilder sb = new StringBuilder();
            // Hashtable does not keep insertion order, so the order of pairs in the output can
            // vary. Each key is cast to string.
            foreach (string key in map.Keys)
            {
                var value = map[key];
                // A single null value stops the whole build with an exception naming the key.
                if (value == null)
                    throw new Exception(key + "值为空！");
                var valueString = value.ToString();
                if (!isToEncodeValueWithUTF8)
                    sb.Append(key + "=" + valueString + "&");
                else
                {
                    // Only values are escaped and keys are written as they are. For example, "a b"
                    // becomes "a%20b".
                    sb.Append(key + "=" + Encode(valueString) + "&");
                }
            }
            if (sb.Length > 0)
            {
                // Drops the trailing '&'. For example, a=1 and b=2 build "a=1&b=2&", which becomes
                // "a=1&b=2".
                return sb.ToString().Substring(0, sb.ToString().Length - 1);
            }
            return "";
        }

        public static Hashtable MakeHashtableParam(dynamic g)
        {
            Hashtable hashtable = new Hashtable();
            // The items of g must expose name and value members, which are resolved at run time.
            foreach (var pp in g)
            {
                // A repeated name makes Hashtable.Add throw ArgumentException.
                hashtable.Add(pp.name, pp.value);
            }
            return hashtable;
        }

        public static string Encode(string value)
        {
            return System.Uri.EscapeDataString(value);
        }

        public static string Decode(string value)
        {
            return System.Uri.UnescapeDataString(value);
        }
    }
}
