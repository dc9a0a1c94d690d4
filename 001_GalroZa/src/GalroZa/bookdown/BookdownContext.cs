using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using GalroZa.common;
using static System.Resources.ResXFileRef;

namespace GalroZa.bookdown
{
    /// <summary>
    /// 小说下载上下文
    /// </summary>
    public class BookdownContext
    {
        /// <summary>
        /// 书籍抓取脚本配置，可以新脚本参考现有脚本格式添加。
        /// </summary>
        public static List<BookFetchScriptMetaInfo> BookFetchScriptMetaInfos = new List<BookFetchScriptMetaInfo>();
    }


    /// <summary>
    /// 书籍章节信息
    /// </summary>
    public class BookChapterInfo
    {
        /// <summary>
        /// 章节简介
        /// </summary>
        public string Desc { get; set; }
        /// <summary>
        /// 章节标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 章节Url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 章节Href
        /// </summary>
        public string Href { get; set; }

        /// <summary>
        /// 章节文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 章节数字
        /// </summary>
        public int ChapterAlaboNum { get; set; }

        /// <summary>
        /// 章节是否被选中
        /// </summary>
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// 书籍信息
    /// </summary>
    public class BookInfo
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 爬取时间
        /// </summary>
        public string CreateAt { get; set; }

        /// <summary>
        /// 书籍章节KV
        /// </summary>
        public List<BookChapterInfo> BookChapters { get; set; }
    }

    /// <summary>
    /// 书籍任务信息
    /// </summary>
    public class BookTaskInfo
    {
        /// <summary>
        /// 书籍Url
        /// </summary>
        public string BookUrl;
        /// <summary>
        /// 书籍名称
        /// </summary>
        public string BookTitle;
        /// <summary>
        /// Cookie
        /// </summary>
        public string CookieStr;
        /// <summary>
        /// 书籍位置信息
        /// </summary>
        public BookLocInfo bookLocInfo;
        /// <summary>
        /// 书籍下载Helper
        /// </summary>
        public BookdownHelper bookdownHelper;
        /// <summary>
        /// 书籍内容类型
        /// </summary>
        public int BookContentType;
        /// <summary>
        /// 书籍内容
        /// </summary>
        public string BookContent;
        /// <summary>
        /// 字符集
        /// </summary>
        public string CharacterSet;
        /// <summary>
        /// 书籍信息
        /// </summary>
        public BookInfo bookInfo;
        /// <summary>
        /// 书籍抓取配置信息
        /// </summary>
        public BookFetchScriptMetaInfo bookFetchScriptMetaInfo;
        /// <summary>
        /// 是否一键刮削
        /// </summary>
        public bool IsOneScratch = false;

        #region AI 翻译
        public string RawCh_DirPath;//原文章节目录
        public string AITransCh_DirPath;//译文章节目录
        public Window Window;//任务窗口
        public BookFileWatcher RawCh_FW = new BookFileWatcher();//原文章节列表
        public BookFileWatcher AITransCh_FW = new BookFileWatcher();//译文章节列表
        /// <summary>
        /// 附加计数表，如 "&lt;文件名&gt;-调用次数" → { "手动": n }
        /// </summary>
        public Dictionary<string, Dictionary<string, long>> ExtraKvCacheTable = new Dictionary<string, Dictionary<string, long>>();

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(nameof(BookTaskInfo));

        public void Log(string msg, NLog.LogLevel level)
        {
            logger.Log(level, $"[{BookTitle}]{msg}");
        }
        #endregion

        /// <summary>
        /// 书籍目录组织路径
        /// </summary>
        public string BookDirPath
        {
            // The title is passed through PathUtil.ConverToValidWindowsFileName, so every path
            // below shares one folder name per book.
            get
            {
                return PathUtil.ConverToValidWindowsFileName(BookTitle);
            }
        }
        /// <summary>
        /// 书籍信息文件
        /// </summary>
        public string BookInfoFileName
        {
            get
            {
                return PathUtil.ConverToValidWindowsFileName(BookTitle) + ".json";
            }
        }

        /// <summary>
        /// 书籍章节缓存文件目录
        /// </summary>
        public string BookChapterDirPath
        {
            get
            {
                string BookDirPath = PathUtil.ConverToValidWindowsFileName(BookTitle);
                // bookLocInfo must be set before reading this, or a NullReferenceException is
                // thrown. The path is relative and uses "/" separators.
                return $"{BookDirPath}/卷{bookLocInfo.VolumeIndex}";
            }
        }

        /// <summary>
        /// 书籍章节缓存清洗文件目录
        /// </summary>
        public string BookCleansDirPath
        {
            get
            {
                string BookDirPath = PathUtil.ConverToValidWindowsFileName(BookTitle);
                // Cleaned chapter files sit in a "Cleans" folder under the same volume folder as
                // the chapter cache.
                return $"{BookDirPath}/卷{bookLocInfo.VolumeIndex}/Cleans";
            }
        }

        /// <summary>
        /// 书籍自身组织路径
        /// </summary>
        public string BookSelfDirPath
        {
            get
            {
                string BookDirPath = PathUtil.ConverToValidWindowsFileName(BookTitle);
                // This path needs bookLocInfo set, the same as the other volume paths.
                return $"{BookDirPath}/卷{bookLocInfo.VolumeIndex}/自身文件";
            }
        }

        /// <summary>
        /// 书籍文件名
        /// </summary>
        public string BookFileName
        {
            get
            {
                string BookDirPath = PathUtil.ConverToValidWindowsFileName(BookTitle);
                // The text file is named after the book folder and sits inside it, giving
                // "<book>/<book>.txt".
                return $"{BookDirPath}/{BookDirPath}.txt";
            }
        }

        /// <summary>
        /// 章节标题匹配正则表达式
        /// </summary>
        public string ChapterTitleMatchReg;

        /// <summary>
        /// 章节排序类型
        /// </summary>
        public string ChapterSortType;
    }

    /// <summary>
    /// 章节排序类型
    /// </summary>
    public class EChapterSortType
    {
        /// <summary>
        /// 章节名称
        /// </summary>
        public const string ChapterTitle = "ChapterTitle";
        /// <summary>
        /// 章节链接升序
        /// </summary>
        public const string ChapterUrlAscending = "ChapterUrlAscending";
        /// <summary>
        /// 章节链接降序
        /// </summary>
        public const string ChapterUrlDescending = "ChapterUrlDescending";
        /// <summary>
        /// 章节位置升序
        /// </summary>
        public const string ChapterPositionAscending = "ChapterPositionAscending";
        /// <summary>
        /// 章节位置降序
        /// </summary>
        public const string ChapterPositionDescending = "ChapterPositionDescending";
    }

    /// <summary>
    /// 章节href信息
    /// </summary>
    public class HrefInfo
    {
        /// <summary>
        /// Href
        /// </summary>
        public string Href { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
    }

    /// <summary>
    /// 章节文件列表：文件变化后由 UpDataUI 刷新界面
    /// </summary>
    public class BookFileWatcher
    {
        public Action UpDataUI;
    }

    /// <summary>
    /// 章节数字信息
    /// </summary>
    public class ChapterNumInfo
    {
        /// <summary>
        /// 对应数字
        /// </summary>
        public int AlaboNum { get; set; }
        /// <summary>
        /// 对应汉语数字
        /// </summary>
        public string[] HanyuNums { get; set; }

        public const int SOURCETYPE_BAIDU_ZY = 1;//百度资源：章节数按两倍计
        public const int SOURCETYPE_76 = 2;//76：章节数按 1.2 倍计
        /// <summary>
        /// 来源类型（SOURCETYPE_*）
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 章节数
        /// </summary>
        public int Num { get; set; }
    }
}
