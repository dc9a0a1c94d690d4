/*
 * Describes one header entry: its name, title, alias title, visibility (true by default) and width
 * (0 by default). Setters raise no events. NotifyAllPropertyChanged raises a change for
 * HeaderTitle alone, so changes to the other properties do not notify a bound view.
 */
using System;
using System.ComponentModel;

namespace GalroZa.enties
{
    public class StockHeaderData : INotifyPropertyChanged
    {
        public string HeaderName { get; set; }
        public string HeaderTitle { get; set; }
        public string HeaderAliasTitle { get; set; }
        public bool IsVisible { get; set; } = true;
        public Int32 Width { get; set; }

        /// <summary>
        /// 检测UI并重绘
        /// </summary>
        public void NotifyAllPropertyChanged()
        {
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HeaderTitle)));
        }
        //-------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;//基础类成员必须加
    }
}
