using System;

namespace GalroZa.bookdown
{
    public partial class AlaboHanyuNumberUtil
    {
        /// <summary>
        /// Left-pads with zeros, so FixNum(4, 7) gives "0007". If num already has len or more
        /// characters, the loop never runs and the digits come back as they are.
        /// </summary>
        public static string FixNum(int len, int num)
        {


            string s = "";
            for (int i = 0, j = len - num.ToString().Length; i < j; i++)
            {
                s += "0";
            }
            s += num.ToString();
            return s;
        }


        /// <summary>
        /// Both "0" and "1" give an empty string, so callers add the tens word themselves when the
        /// leading digit is 1.
        /// </summary>
        public static string NumToChinese_2_1(string x)
        {
            var value = "";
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
        /// The result always begins with "0" followed by the mapped text. Any input outside "1" to
        /// "9" returns just "0".
        /// </summary>
        public static string NumToChinese_2_2(string x)
        {
            var value = "0";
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
        /// Only strings of one to four characters are converted. Empty or longer input falls
        /// through and returns an empty string.
        /// </summary>
        public static string NumToChinese(string x)
        {
            int length = x.Length;
            switch (length)
            {
                case 1:
                    {
                        return NumToChinese_1_1(x);
                    }
                case 2:
                    {
                        // A leading "1" adds nothing from NumToChinese_2_1, so the extra word is
                        // appended here instead.
                        return NumToChinese_2_1(x.ToString().Substring(0, 1)) + (x.ToString().Substring(0, 1) == "1" ? "零" : "") + NumToChinese_1_1(
                            x.ToString().Substring(1, 1));
                    }
                case 3:
                    {
                        return NumToChinese_1_1(
                            x.ToString().Substring(0, 1)) + "零" + NumToChinese_2_2(x.ToString().Substring(1, 1)) + (x.ToString().Substring(1, 1) == "1" ? "零" : "") + NumToChinese_1_1(
                            x.ToString().Substring(2, 1));
                    }
                case 4:
                    {

                        // Whole thousands stop early, so "3000" becomes the digit for 3 followed
                        // by "千", with nothing appended for the zeros.
                        if (x.ToString().Substring(1, 3).CompareTo("000") == 0)
                        {
                            return NumToChinese_1_1(
                                x.ToString().Substring(0, 1)) + "千";
                        }
                        // A zero hundreds digit is written as "零" instead of a digit followed by
                        // "百".
                        return NumToChinese_1_1(
                                x.ToString().Substring(0, 1)) + "千" + (x.ToString().Substring(1, 1) == "0" ? "零" : NumToChinese_1_1(
                                x.ToString().Substring(1, 1)) + "百") + NumToChinese_2_2(
                                x.ToString().Substring(2, 1)) + (x.ToString().Substring(2, 1) == "1" ? "零" : "") + NumToChinese_1_1(
                                x.ToString().Substring(3, 1));
                    }
            }
            return "";
        }

        /// <summary>
        /// 十到一百（包括十，一百）的数，十一，十的说法和其他的不一样
        /// 十一到 九十九，共2位数
        /// </summary>
        public static string NumToChinese_1_2(string x)
        {
            int length = x.Length;
            switch (length)
            {
                case 1:
                    {
                        return NumToChinese_1_1(x);
                    }
                case 2:
                    {
                        // A leading "0" adds no "十". Both "1" and the other digits add "十", so
                        // "25" yields "二十" plus the units digit, and "15" yields just "十" plus the
                        // units digit.
                        return NumToChinese_2_1(x.ToString().Substring(0, 1)) + (x.ToString().Substring(0, 1) == "1" ? "十" : (x.ToString().Substring(0, 1) == "0" ? "" : "十")) + NumToChinese_1_1(
                            x.ToString().Substring(1, 1));
                    }
                case 3:
                    {
                        // All three branches of this test add "十", so the middle digit never
                        // changes the word that follows.
                        return NumToChinese_1_1(
                            x.ToString().Substring(0, 1)) + "零" + NumToChinese_2_2(x.ToString().Substring(1, 1)) + (x.ToString().Substring(1, 1) == "0" ? "十" : (x.ToString().Substring(1, 1) == "1" ? "十" : "十")) + NumToChinese_1_1(
                            x.ToString().Substring(2, 1));
                    }
                case 4:
                    {
                        // Same early return for whole thousands as in NumToChinese.
                        if (x.ToString().Substring(1, 3).CompareTo("000") == 0)
                        {
                            return NumToChinese_1_1(
                                x.ToString().Substring(0, 1)) + "千";
                        }
                        return NumToChinese_1_1(
                                x.ToString().Substring(0, 1)) + "千" + (x.ToString().Substring(1, 1) == "0" ? "零" : NumToChinese_1_1(
                                x.ToString().Substring(1, 1)) + "百") + NumToChinese_2_2(
                                x.ToString().Substring(2, 1)) + (x.ToString().Substring(2, 1) == "0" ? "十" : (x.ToString().Substring(2, 1) == "1" ? "十" : "十")) + NumToChinese_1_1(
                                x.ToString().Substring(3, 1));
                    }
            }
            // Input with no characters or more than four falls through to here.
            return "";
        }
    }
}
