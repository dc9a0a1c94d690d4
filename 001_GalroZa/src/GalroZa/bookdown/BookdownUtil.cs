/*
 * Static helpers for book downloading: resolving chapter links against a book page URL, dropping
 * blank lines, and laying out a book's folders. CreateBookFileInfo builds a BookLocInfo and
 * creates the book folder with its cleans, chapters and self subfolders, while GetBookFileInfo
 * builds the same paths without touching the disk. Shared static state, an error flag and a list
 * of chapter counts, is reset by Init, and calSourceNum rescales those counts in place by source
 * type.
 */
using HtmlAgilityPack;
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using GalroZa.util;
namespace GalroZa.bookdown;

public static class BookdownUtil
{
    private static bool isBookupdateHasError = false;        
    public static void Init()
    {
        isBookupdateHasError = false;
        G_ChapterNumInfoList = new List<ChapterNumInfo>();
    }

    /// <summary>
    /// BAIDU_ZY counts are halved; SOURCETYPE_76 counts are divided by 1.2 and truncated, so 5
    /// becomes 4 and 1 becomes 0, then is raised to 1. Other types are unchanged, and an exception
    /// on one entry is logged without stopping the loop.
    /// </summary>
    private static void calSourceNum()
    {
        if (G_ChapterNumInfoList.Count == 0)
        {
            return;
        }
        foreach (ChapterNumInfo item in G_ChapterNumInfoList)
        {
            try
            {
                if (item.Type == ChapterNumInfo.SOURCETYPE_BAIDU_ZY)
                {
                    item.Num = item.Num / 2;
                }
                else if (item.Type == ChapterNumInfo.SOURCETYPE_76)
                {
                    item.Num = (int)(item.Num / 1.2);
                    if (item.Num == 0)
                    {
                        item.Num = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Main.G_Logger.Error(ex);
            }
        }
    }
    /// <summary>
    /// Init replaces this list rather than clearing it, so a reference taken earlier keeps the old
    /// entries.
    /// </summary>
    public static List<ChapterNumInfo> G_ChapterNumInfoList = new List<ChapterNumInfo>();
    public static string GetRealUrl(string bookUrl, string bookChapterUrl)
    {
        // Links starting with http, https included, are taken as absolute and returned unchanged.
        if (bookChapterUrl.StartsWith("http"))
        {
            return bookChapterUrl;
        }
        // A book URL ending in neither "/" nor ".htm"/".html" is treated as a directory, so a
        // relative link is appended after it rather than replacing its last segment.
        if (!bookUrl.EndsWith("/") && !bookUrl.EndsWith(".htm") && !bookUrl.EndsWith(".html"))
        {
            bookUrl += "/";
        }
        // bookUrl must be absolute here, or the Uri constructor throws.
        Uri uri = new Uri(bookUrl);
        if (bookChapterUrl.StartsWith("//"))
        {
            return uri.Scheme + ":" + bookChapterUrl;
        }
        // A root-relative link keeps scheme, host and port from the book URL; its path is
        // dropped.
        if (bookChapterUrl.StartsWith("/"))
        {
            return uri.Scheme + "://" + uri.Authority + bookChapterUrl;
        }
        // For ".../book/index.htm" or ".html", strip back to ".../book/" so the chapter file sits
        // beside the index page.
        if (bookUrl.EndsWith(".htm") || bookUrl.EndsWith(".html"))
        {
            bookUrl = bookUrl.Substring(0, bookUrl.LastIndexOf("/") + 1);
        }
        return bookUrl + bookChapterUrl;
    }

    /// <summary>
    /// Drops empty and whitespace-only lines into a new list; an empty input comes back as the same
    /// instance.
    /// </summary>
    public static List<string> RemoveEmptyLine(List<string> lines)
    {
        if (lines.Count == 0)
        {
            return lines;
        }
        List<string> list = new List<string>();
        foreach (string line in lines)
        {
            if (line.Trim().Length != 0)
            {
                list.Add(line);
            }
        }
        return list;
    }

    /// <summary>
    /// BookFileName is the string FileEncrypt.AesEncrypt returns for the book.json path under the
    /// output key and IV; VolumeIndex stays 0.
    /// </summary>
    public static BookLocInfo CreateBookFileInfo(string bookDirPath)
    {
        if (!Directory.Exists(bookDirPath))
        {
            Directory.CreateDirectory(bookDirPath);
        }
        string bookInfoFileName = bookDirPath + "/book.json";
        string bookFileName = FileEncrypt.AesEncrypt(Const.AesKey4_Output, Const.AesIv4_Output, bookInfoFileName);
        string bookCleansDirPath = bookDirPath + "/cleans";
        string bookChapterDirPath = bookDirPath + "/chapters";
        string bookSelfDirPath = bookDirPath + "/self";
        BookLocInfo bookLocInfo = new BookLocInfo
        {
            BookDirPath = bookDirPath,
            BookFileName = bookFileName,
            BookInfoFileName = bookInfoFileName,
            BookCleansDirPath = bookCleansDirPath,
            BookChapterDirPath = bookChapterDirPath,
            BookSelfDirPath = bookSelfDirPath
        };
        if (!Directory.Exists(bookCleansDirPath))
        {
            Directory.CreateDirectory(bookCleansDirPath);
        }
        if (!Directory.Exists(bookChapterDirPath))
        {
            Directory.CreateDirectory(bookChapterDirPath);
        }
        if (!Directory.Exists(bookSelfDirPath))
        {
            Directory.CreateDirectory(bookSelfDirPath);
        }
        return bookLocInfo;
    }

    /// <summary>
    /// Must build paths exactly as CreateBookFileInfo does, so a book laid out by one is found by
    /// the other; no folder is checked or created.
    /// </summary>
    public static BookLocInfo GetBookFileInfo(string bookDirPath)
    {
        string bookInfoFileName = bookDirPath + "/book.json";
        string bookFileName = FileEncrypt.AesEncrypt(Const.AesKey4_Output, Const.AesIv4_Output, bookInfoFileName);
        string bookCleansDirPath = bookDirPath + "/cleans";
        string bookChapterDirPath = bookDirPath + "/chapters";
        string bookSelfDirPath = bookDirPath + "/self";
        return new BookLocInfo
        {
            BookDirPath = bookDirPath,
            BookFileName = bookFileName,
            BookInfoFileName = bookInfoFileName,
            BookCleansDirPath = bookCleansDirPath,
            BookChapterDirPath = bookChapterDirPath,
            BookSelfDirPath = bookSelfDirPath
        };
    }
}
