using System.Globalization;

namespace GalroZa
{
    /// <summary>
    /// 网页视图的缩放比例（如 "100%"），修改后应用到所有标签页
    /// </summary>
    public static class HtmlViewHost
    {
        private static string zoomFactor = "100%";

        public static string ZoomFactor
        {
            get
            {
                return zoomFactor;
            }
            set
            {
                if (double.TryParse(value?.Trim().TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out double percent) && percent >= 25 && percent <= 500)
                {
                    zoomFactor = percent.ToString(CultureInfo.InvariantCulture) + "%";
                    MainWindow.instance?.ApplyZoomFactor(percent / 100);
                }
            }
        }
    }
}
