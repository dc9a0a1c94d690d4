/*
 * Adds lowercase string extension methods in the System namespace, so any file importing System
 * sees them; each wraps one .NET string call or DataUtil.
 */
namespace System
{
    public static class StringExtenstion
    {
        public static string[] split(this string self, string pattern)
        {
            // The separator is matched as a whole string and empty entries are kept: "a,,b" split
            // on "," gives "a", "", "b".
            return self.Split(new[] { pattern }, StringSplitOptions.None);
        }

        public static bool isEmpty(this string self)
        {
            // Reads Length directly, so unlike isNullOrEmpty it needs a non-null string.
            return self.Length == 0;
        }

        public static bool isNotEmpty(this string self)
        {
            return self.Length != 0;
        }

        public static bool isNotNullOrEmpty(this string self)
        {
            return !string.IsNullOrEmpty(self);
        }

        public static bool isNullOrEmpty(this string self)
        {
            return string.IsNullOrEmpty(self);
        }

        public static bool equals(this string self, string dst)
        {
            // Static ordinal comparison: two nulls are equal, and a null self does not throw.
            return string.Equals(self, dst);
        }

        public static bool startsWith(this string self, string dst)
        {
            return self.StartsWith(dst, StringComparison.Ordinal);
        }

        public static bool endsWith(this string self, string dst)
        {
            return self.EndsWith(dst, StringComparison.Ordinal);
        }

        public static bool contains(this string self, string dst)
        {
            return self.Contains(dst);
        }

        public static string trim(this string self)
        {
            return self.Trim();
        }

        public static string getMidStringByTag(this string self, string beginTag, string endTag)
        {
            return dalvitix.utils.DataUtil.getMidStringByTag(self, beginTag, endTag);
        }
    }
}
