/*
 * Provides string slicing before, after or between marker substrings, plus number checks and URL
 * host and join helpers. A missing marker returns an empty string instead of throwing, so callers
 * cannot tell it from an empty slice.
 */
using System;

namespace dalvitix.utils
{
    public class DataUtil
    {


        /// <summary>
        /// Returns the text before the first endTag, e.g. "a/b/c" with "/" gives "a".
        /// </summary>
        public static string getLeftStringByTag(string str, string endTag)
        {
            if (!str.Contains(endTag))
            {
                return "";
            }
            return str.Substring(0, str.IndexOf(endTag));
        }

        public static String getRightStringByTag(String str, String beginTag)
        {
            if (!str.Contains(beginTag))
            {
                return "";
            }
            return str.Substring(str.IndexOf(beginTag) + beginTag.Length);
        }

        /// <summary>
        /// Uses the last occurrence: "a/b/c" with "/" gives "c".
        /// </summary>
        public static string getRightStringFromEndByTag(String str, String endTag)
        {
            if (!str.Contains(endTag))
            {
                return "";
            }
            return str.Substring(str.LastIndexOf(endTag) + endTag.Length);
        }

        /// <summary>
        /// Keeps everything up to and including the last endTag: "a/b/c" with "/" gives "a/b/".
        /// </summary>
        public static String getLeftStringFromEndByTag(String str, String endTag)
        {
            if (!str.Contains(endTag))
            {
                return "";
            }
            return str.Substring(0, str.LastIndexOf(endTag) + endTag.Length);
        }

        public static string getMidStringByTag(string str, string beginTag, string endTag)
        {
            if (str.Contains(beginTag) && str.Contains(endTag))
            {
                int beginIndex = str.IndexOf(beginTag) + beginTag.Length;
                // Searches for endTag only after beginTag, so an earlier endTag is skipped:
                // "]a[b]" with "[" and "]" gives "b".
                int endIndex = str.IndexOf(endTag, beginIndex);
                // Adjacent tags (empty middle) or no endTag after beginTag (-1) both fall through
                // to the empty result.
                if (endIndex > beginIndex)
                {
                    return str.Substring(beginIndex, endIndex - beginIndex);
                }
            }
            return "";
        }

        public static bool IsNumeric(String value)
        {
            try
            {
                // Parses with the current culture; any exception, including for null, yields
                // false.
                Double.Parse(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool isInt(string value)
        {
            // Rejects empty strings and a leading '0', so "0" and "07" are false while "42" is
            // true; values beyond the int range fail TryParse.
            if (value.Length > 0 && value[0] != '0')
            {
                int tmp;
                return int.TryParse(value, out tmp);
            }
            else
            {
                return false;
            }
        }


        public static string getUrlHost(string url)
        {
            // The "/" added after url ends a host that has no path after it.
            if (url.StartsWith("https://"))
            {
                return getMidStringByTag(url + "/", "https://", "/");
            }
            else if (url.StartsWith("http://"))
            {
                return getMidStringByTag(url + "/", "http://", "/");
            }
            else if (url.StartsWith("wss://"))
            {
                return getMidStringByTag(url + "/", "wss://", "/");
            }
            else if (url.StartsWith("ws://"))
            {
                return getMidStringByTag(url + "/", "ws://", "/");
            }
            return "";
        }

        /// <summary>
        /// Leaves one slash at the seam when each side has at most one: "a/" + "/b" and "a" + "b"
        /// both give "a/b".
        /// </summary>
        public static string compineUrl(string str1, string str2)
        {
            if (str1.endsWith("/") && str2.startsWith("/"))
            {
                return str1 + str2.Substring(1);
            }
            else if (str1.endsWith("/") && !str2.startsWith("/"))
            {
                return str1 + str2;
            }
            else if (!str1.endsWith("/") && str2.startsWith("/"))
            {
                return str1 + str2;
            }
            else
            {
                return str1 + "/" + str2;

            }
        }
    }
}
