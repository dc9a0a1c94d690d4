using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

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

        /// <summary>
        /// The result is a fixed pixel length; star or auto sizing cannot be made here.
        /// </summary>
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

        /// <summary>
        /// 颜色通道值（0..1）限定在 0..1 之内
        /// </summary>
        public static double Sensitive(this double value)
        {
            return Math.Clamp(value, 0.0, 1.0);
        }

        /// <summary>
        /// 是 T 则转换，否则为 T 的默认值
        /// </summary>
        public static T As<T>(this object self)
        {
            // Null or any other type gives default, which for value types cannot be told apart
            // from a real zero or false.
            return self is T value ? value : default;
        }

        /// <summary>
        /// 以 0..1 的 R、G、B、A 替换颜色的四个通道
        /// </summary>
        public static Color With(this Color color, double R, double G, double B, double A)
        {
            // The channels already in color are not used. Inputs must be within 0..1. For example,
            // 0.5 becomes Math.Round(127.5), which is 128.
            return Color.FromArgb((byte)Math.Round(A * 255), (byte)Math.Round(R * 255), (byte)Math.Round(G * 255), (byte)Math.Round(B * 255));
        }

        /// <summary>
        /// 取色器从应用资源 "ColorPickBox.Current" 的颜色开始编辑
        /// </summary>
        public static void UsePropertyEditors(this HandyControl.Controls.ColorPicker colorPicker)
        {
            // If the resource is missing or is not a Color, the picker keeps its current brush.
            if (Application.Current.Resources["ColorPickBox.Current"] is Color current)
            {
                colorPicker.SelectedBrush = new SolidColorBrush(current);
            }
        }

        /// <summary>
        /// Runs at once, calling callback for each item in enumeration order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> self, Action<T> callback)
        {
            foreach (T item in self)
            {
                callback(item);
            }
        }
    }
}
