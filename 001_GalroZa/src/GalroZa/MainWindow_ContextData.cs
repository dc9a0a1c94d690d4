/*
 * Holds three bindable strings, Title, Keyword and SingleKey. Each setter raises PropertyChanged
 * with its own property name on every assignment, even when the value does not change.
 * NotifyChanged raises all three at once so that every binding re-reads the current values.
 */
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;

namespace GalroZa
{
    public class MainWindow_ContextData : INotifyPropertyChanged
    {
        string _Title = null;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; OnPropertyChanged("Title"); }
        }

        private string _Keyword;
        public string Keyword
        {
            get { return _Keyword; }
            set
            {
                _Keyword = value;
                OnPropertyChanged("Keyword");
            }
        }

        private string _SingleKey;
        public string SingleKey
        {
            get { return _SingleKey; }
            set { _SingleKey = value; OnPropertyChanged("SingleKey"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    
        protected virtual void OnPropertyChanged(string propName)
        {
            // Compare-exchange with null and null never changes the field. It only copies the
            // current delegate into a local, so a handler removed after the null check cannot
            // leave a null to be invoked.
            var eventRef = System.Threading.Interlocked.CompareExchange(ref PropertyChanged, null, null);
            if (eventRef != null)
            {
                eventRef(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// Sends three notifications in a fixed order: Title, Keyword, SingleKey.
        /// </summary>
        public void NotifyChanged()
        {
            OnPropertyChanged("Title");
            OnPropertyChanged("Keyword");
            OnPropertyChanged("SingleKey");
          }
    }
}
