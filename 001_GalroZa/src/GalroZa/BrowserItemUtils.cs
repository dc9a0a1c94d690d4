using System;

namespace GalroZa
{
    /// <summary>
    /// 标签页列表的显示工具
    /// </summary>
    public static class BrowserItemUtils
    {
        /// <summary>
        /// 序号图标：1x1 单色 GIF（base64），颜色随序号 0..20 变化
        /// </summary>
        public static string TabFaviconText(int index)
        {
            // 色相按序号均分，饱和度、亮度固定
            double h = index * 360.0 / 21, c = 0.6, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = 0.25;
            double[] rgb = h < 60 ? new[] { c, x, 0 } : h < 120 ? new[] { x, c, 0 } : h < 180 ? new[] { 0, c, x } : h < 240 ? new[] { 0, x, c } : h < 300 ? new[] { x, 0, c } : new[] { c, 0, x };
            byte r = (byte)((rgb[0] + m) * 255), g = (byte)((rgb[1] + m) * 255), b = (byte)((rgb[2] + m) * 255);
            byte[] gif =
            {
                0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 1, 0, 1, 0, 0x80, 0, 0,    // GIF89a 1x1，2 色全局色表
                r, g, b, 0xFF, 0xFF, 0xFF,
                0x2C, 0, 0, 0, 0, 1, 0, 1, 0, 0,                              // 图像描述
                2, 2, 0x44, 0x01, 0x00, 0x3B,                                  // LZW：一个 0 号颜色像素
            };
            return Convert.ToBase64String(gif);
        }

        /// <summary>
        /// 创建时间（Unix 秒）的本地时间文字
        /// </summary>
        public static string CreateAtTime(long createAtSeconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(createAtSeconds).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
