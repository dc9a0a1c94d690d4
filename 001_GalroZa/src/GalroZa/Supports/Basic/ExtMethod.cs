using System.Windows;

namespace GalroZa.Supports.Basic
{
    public static class ExtMethod
    {
        /// <summary>
        /// true 为 Visible，false 为 Collapsed
        /// </summary>
        public static Visibility BoolToVisibiltyConvert(bool isVisible)
        {
            return isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public static Visibility IsVisibleConverter(this bool isVisible)
        {
            return BoolToVisibiltyConvert(isVisible);
        }

        public static GridLength GridLengthConverter(this double width)
        {
            return new GridLength(width);
        }
    }
}
