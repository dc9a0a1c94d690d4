namespace GalroZa
{
    /// <summary>
    /// 主窗口浏览器状态
    /// </summary>
    public static class MWBrowserControl
    {
        /// <summary>
        /// 当前选中标签页的序号
        /// </summary>
        public static int ViewIndex;
    }
}
