/*
 * Settings for fetching chapters from matching sites; both lists start empty, not null, so items
 * can be added directly.
 */
using System.Collections.Generic;
namespace GalroZa.bookdown;

public class BookFetchScriptMetaInfo
{
    public List<string> MatchUrlList { get; set; } = new List<string>();
    public string BookChapterScript { get; set; }
    public int BookChapterScriptType { get; set; }
    public string ChapterContentXPath { get; set; }
    public List<string> ReplaceMathList { get; set; } = new List<string>();
}
