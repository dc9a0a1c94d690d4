using System.Windows.Media;

namespace GalroZa.Supports.Basic
{
    public static class HexColorTool
    {
        /// <summary>
        /// "#AARRGGBB" 或 "#RRGGBB" 转为画刷；无法解析时为 null
        /// </summary>
        public static SolidColorBrush ConvertHexStrToSolidColorBrush(string hex)
        {
            try
            {
                // Null and empty return null without parsing. Only a FormatException is turned
                // into null.
                return string.IsNullOrEmpty(hex) ? null : new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
            }
            catch (System.FormatException)
            {
                return null;
            }
        }
    }
}
