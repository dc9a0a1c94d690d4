using System;
using System.Collections.Generic;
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

        /// <summary>
        /// 不为 null 时以自身调用 callback
        /// </summary>
        public static void CheckNotNull<T>(this T self, Action<T> callback) where T : class
        {
            if (self != null)
            {
                callback(self);
            }
        }

        public static void ForEach<T>(this IEnumerable<T> self, Action<T> callback)
        {
            foreach (T item in self)
            {
                callback(item);
            }
        }
    }
}
