/*
 * Serves as the binding source for the settings window and exposes a replaceable collection of
 * StockHeaderData. Assigning the property raises PropertyChanged, while adds and removes are
 * reported by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GalroZa.enties;

namespace GalroZa
{
    public class SettingWindowContextData : INotifyPropertyChanged
    {
        /// <summary>
        /// Writing this public field directly skips the PropertyChanged notification.
        /// </summary>
        public ObservableCollection<StockHeaderData> _StockHeaderDataList;

        public ObservableCollection<StockHeaderData> StockHeaderDataList
        {
            get { return _StockHeaderDataList; }
            set { _StockHeaderDataList = value; OnPropertyChanged(nameof(StockHeaderDataList)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propName)
        {
            // Reads the handler atomically into a local before the null check.
            var eventRef = System.Threading.Interlocked.CompareExchange(ref PropertyChanged, null, null);
            if (eventRef != null)
            {
                eventRef(this, new PropertyChangedEventArgs(propName));
            }
        }
    }
}
