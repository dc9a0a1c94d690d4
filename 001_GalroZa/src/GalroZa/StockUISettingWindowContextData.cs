/*
 * Holds the column-settings list for the settings window and can force a full refresh. The refresh
 * raises a change for the list property and then for each column's displayed properties.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace GalroZa
{
    public class StockUISettingWindowContextData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<StockFieldData> _StockFieldDataList = null;
        public ObservableCollection<StockFieldData> StockFieldDataList
        {
            get
            {
                return _StockFieldDataList;
            }
            set
            {
                // Replacing the list raises no event; call DoNofity_StockFieldDataList afterwards
                // so the view sees it.
                _StockFieldDataList = value;
            }
        }

        public void DoNofity_StockFieldDataList()
        {
            // Column refreshes run only while this object has subscribers, and then the list must
            // be non-null or the loop throws.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(StockFieldDataList)));
                foreach (var field in StockFieldDataList)
                {
                    field.DoNotifyAllPropertyChanged();
                }
            }
        }
    }
}
