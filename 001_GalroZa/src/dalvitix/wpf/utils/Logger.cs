namespace dalvitix.wpf.utils
{
    /// <summary>
    /// 按标签写错误日志（NLog）
    /// </summary>
    public static class Logger
    {
        public static void Error(string tag, string msg)
        {
            // NLog caches loggers by name, so each tag reuses one logger.
            NLog.LogManager.GetLogger(tag).Error(msg);
        }
    }
}
