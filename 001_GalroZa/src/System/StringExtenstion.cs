namespace System
{
    /// <summary>
    /// Lower-case extension methods declared in namespace System, so they are in scope wherever
    /// System is imported, beside the framework's PascalCase string members.
    /// </summary>
    public static class StringExtenstion
    {
        public static string[] split(this string self, string pattern)
        {
            return null;
        }

        public static bool isEmpty(this string self)
        {
            return true;
        }

        public static bool isNotEmpty(this string self)
        {
            return true;
        }

        public static bool isNotNullOrEmpty(this string self)
        {
            return true;
        }

        public static bool isNullOrEmpty(this string self)
        {
            return true;
        }

        public static bool equals(this string self, string dst)
        {
            return true;
        }

        public static bool startsWith(this string self, string dst)
        {
            return true;
        }

        public static bool endsWith(this string self, string dst)
        {
            return true;
        }

        public static bool contains(this string self, string dst)
        {
            return true;
        }

        public static string trim(this string self)
        {
            return null;
        }

        /// <summary>
        /// Separate from DataUtil.getMidStringByTag: it is called as an extension on the string,
        /// not as a static helper.
        /// </summary>
        public static string getMidStringByTag(this string self, string beginTag, string endTag)
        {
            return null;
        }
    }
}
