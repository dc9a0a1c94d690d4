/*
 * Holds one book's title, location, working directory, creation time (kept as a string) and a row
 * number behind plain get/set properties, and declares the PropertyChanged event that
 * INotifyPropertyChanged requires.
 */
using System.ComponentModel;

namespace GalroZa
{
    public class BookItemInfo : INotifyPropertyChanged
    {
        string _bookTitle;
        string _bookUrl;
        string _bookDirPath;
        string _createAt;
        /// <summary>
        /// Each setter assigns its field directly; nothing in this class raises PropertyChanged.
        /// </summary>
        int _rowNum;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 书名
        /// </summary>
        public string BookTitle { get => _bookTitle; set => _bookTitle = value; }
        /// <summary>
        /// 路径
        /// </summary>
        public string BookUrl { get => _bookUrl; set => _bookUrl = value; }
        /// <summary>
        /// 工作目录
        /// </summary>
        public string BookDirPath { get => _bookDirPath; set => _bookDirPath = value; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateAt { get => _createAt; set => _createAt = value; }
        public int RowNum { get => _rowNum; set => _rowNum = value; }
    }
}
