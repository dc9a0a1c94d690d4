namespace GalroZa.common
{
    /// <summary>
    /// 小说下载任务的下载器（BookTaskInfo.bookdownHelper）
    /// </summary>
    public class BookdownHelper
    {
    }
}
