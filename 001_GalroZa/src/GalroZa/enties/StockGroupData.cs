/*
 * Pairs a display title with a StockGroupTable. Its properties raise no events on their own.
 * NotifyAllPropertyChanged raises a change for StockGroupTitle alone, so bound views pick up a new
 * title only after it is called.
 */
using System.ComponentModel;

namespace GalroZa.enties
{
    public class StockGroupData : INotifyPropertyChanged
    {
        public string StockGroupTitle { get; set; }//分组显示标题

        public StockGroupTable StockGroupTable { get; set; }//分组数据内容

        /// <summary>
        /// 检测UI并重绘
        /// </summary>
        public void NotifyAllPropertyChanged()
        {
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StockGroupTitle)));
        }
        //-------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;//基础类成员必须加
    }
}
