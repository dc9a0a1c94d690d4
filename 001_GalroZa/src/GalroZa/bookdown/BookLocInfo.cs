/*
 * Folder and file paths of one book plus its volume index; the derived paths have internal
 * setters, so only this assembly fills them.
 */
namespace GalroZa.bookdown;
public class BookLocInfo
{
    public string BookDirPath { get; set; }
    public string BookFileName { get; internal set; }
    public string BookInfoFileName { get; internal set; }
    public string BookCleansDirPath { get; internal set; }
    public string BookChapterDirPath { get; internal set; }
    public string BookSelfDirPath { get; internal set; }
    public int VolumeIndex { get; set; }//卷号
}
