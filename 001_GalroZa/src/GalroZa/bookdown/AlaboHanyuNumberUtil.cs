/*
 * Formats numbers for display: FixNum left-pads an integer with zeros to a fixed width, and the
 * other methods turn digit strings into Chinese numeral text. NumToChinese_2_1, NumToChinese_2_2
 * and NumToChinese_1_1 map one digit through fixed tables. NumToChinese and NumToChinese_1_2 both
 * pass the whole string to ToChinese, which reads 0 to 9999 place by place. Each Chinese converter
 * returns "" for input it does not match.
 */
using System;
using System.Globalization;
using System.Text;

namespace GalroZa.bookdown
{
    public partial class AlaboHanyuNumberUtil
    {
        public static string FixNum(int len, int num)
        {


            string s = "";
            // Prepends len minus the digit count zeros, so len 4 and num 125 give 0125; when num
            // already has len or more digits, j is zero or negative, the loop is skipped and the
            // digits come back unchanged.
            for (int i = 0, j = len - num.ToString().Length; i < j; i++)
            {
                s += "0";
            }
            s += num.ToString();
            return s;
        }


        public static string NumToChinese_2_1(string x)
        {
            var value = "";
            // "0" and "1" both map to "", so those digits vanish from the output; "2" to "9" give
            // 二 to 九, and anything else, such as "10", also gives "".
            switch (x.ToString())
            {
                case "0":
                    value += "";
                    break;
                case "1":
                    value += "";
                    break;
                case "2":
                    value += "二";
                    break;
                case "3":
                    value += "三";
                    break;
                case "4":
                    value += "四";
                    break;
                case "5":
                    value += "五";
                    break;
                case "6":
                    value += "六";
                    break;
                case "7":
                    value += "七";
                    break;
                case "8":
                    value += "八";
                    break;
                case "9":
                    value += "九";
                    break;
            }
            return value;
        }


        /// <summary>
        /// The mapped text alone; any input outside "1" to "9" returns "".
        /// </summary>
        public static string NumToChinese_2_2(string x)
        {
            var value = "";
            // Each case appends 零 after the digit, e.g. "5" gives 五零, except "1", which gives 零
            // alone.
            switch (x.ToString())
            {
                case "1":
                    value += "零";
                    break;
                case "2":
                    value += "二零";
                    break;
                case "3":
                    value += "三零";
                    break;
                case "4":
                    value += "四零";
                    break;
                case "5":
                    value += "五零";
                    break;
                case "6":
                    value += "六零";
                    break;
                case "7":
                    value += "七零";
                    break;
                case "8":
                    value += "八零";
                    break;
                case "9":
                    value += "九零";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Indexed by digit value, so Digits[7] is 七; ToChinese also uses entry 0 for the 零 written
        /// between nonzero places.
        /// </summary>
        private static readonly string[] Digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        /// <summary>
        /// One digit, "0" to "9", as 零 to 九.
        /// </summary>
        public static string NumToChinese_1_1(string x)
        {
            // Only a single ASCII digit qualifies, so "05" or "" return ""; x[0] - '0' turns '7'
            // into index 7.
            return x.Length == 1 && char.IsAsciiDigit(x[0]) ? Digits[x[0] - '0'] : "";
        }

        /// <summary>
        /// 0..9999 in Chinese numerals: zeros inside read once as 零, trailing zeros are dropped,
        /// and a leading 一十 is just 十. Anything else gives "".
        /// </summary>
        private static string ToChinese(string x)
        {
            // NumberStyles.None rejects signs, spaces and separators, so "-5" or " 5" give "", but
            // leading zeros parse, so "0125" reads as 125; values too large for int also fail the
            // parse.
            if (!int.TryParse(x, NumberStyles.None, CultureInfo.InvariantCulture, out int n) || n > 9999)
            {
                return "";
            }
            if (n == 0)
            {
                return Digits[0];
            }
            string[] units = { "千", "百", "十", "" };
            // Splits into thousands, hundreds, tens and ones, e.g. 1010 gives {1, 0, 1, 0}.
            int[] parts = { n / 1000, n / 100 % 10, n / 10 % 10, n % 10 };
            var sb = new StringBuilder();
            bool zero = false;
            for (int i = 0; i < 4; i++)
            {
                if (parts[i] == 0)
                {
                    // A zero sets the flag only once something has been written, so leading zeros
                    // add nothing; a run of zeros keeps one pending 零, and trailing zeros leave
                    // the flag set with nothing after it, so 1001 gives 一千零一 and 1200 gives 一千二百.
                    zero = sb.Length > 0;
                    continue;
                }
                if (zero)
                {
                    sb.Append(Digits[0]);
                    zero = false;
                }
                // The 一 is dropped only for a tens digit with nothing before it, i.e. 10 to 19: 15
                // gives 十五, yet 115 keeps it as 一百一十五.
                if (!(parts[i] == 1 && i == 2 && sb.Length == 0))
                {
                    sb.Append(Digits[parts[i]]);
                }
                sb.Append(units[i]);
            }
            return sb.ToString();
        }

        public static string NumToChinese(string x)
        {
            // 0..9999, e.g. "15" gives 十五, "125" gives 一百二十五, "1010" gives 一千零一十.
            return ToChinese(x);
        }

        /// <summary>
        /// 补零的数字（FixNum 的结果，如 "05"、"0125"）按数值读，同 NumToChinese
        /// </summary>
        public static string NumToChinese_1_2(string x)
        {
            return ToChinese(x);
        }
    }
}
