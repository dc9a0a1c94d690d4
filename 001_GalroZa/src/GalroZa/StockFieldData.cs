/*
 * Holds one quote-list column's display settings as a bindable object: shown title, visibility,
 * width and whether rise/fall foreground color is used. Each setter with a guard stores the value
 * and raises PropertyChanged only when the value differs. Changing visibility also fires an
 * app-wide UI-setting event. DoNotifyAllPropertyChanged lets a container make every binding
 * re-read the shown properties at once.
 */
using System.ComponentModel;
using System.Windows;

namespace GalroZa
{
    // 股票字段数据
    public partial class StockFieldData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string _AliasTitle;
        private string _MainTitle;
        private bool _IsVisible;
        private bool _IsUseZhangDieForegroudColor;
        private double _Width;
        private int _MinWidth;

        /// <summary>
        /// With no subscribers the null-conditional call does nothing, so setters can run before
        /// any view binds.
        /// </summary>
        public void DoNotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A column shown or hidden changes the quote list's columns.
        /// </summary>
        private void extraNotify(int seqNum)
        {
            AppEventManager.Fire_App_StockFieldUISetting_Updated();
        }

        private int _SeqNum;
        private string _FieldName;

        // 显示的中文名字
        public string AliasTitle
        {
            set
            {
                // Equal values return without an event, so repeated assignments from the UI cause
                // no redundant refresh.
                if (value != _AliasTitle)
                {
                    _AliasTitle = value;
                    DoNotifyPropertyChanged(nameof(AliasTitle));
                }
            }
            get
            {
                return _AliasTitle;
            }
        }
        // 相关属性名称
        public string MainTitle
        {
            get
            {
                return _MainTitle;
            }
        }

        // 是否可见
        public bool IsVisible
        {
            set
            {
                if (value != _IsVisible)
                {
                    // The field is stored before notifying so that handlers reading IsVisible see
                    // the new value; the app-wide event follows the property event.
                    _IsVisible = value;
                    DoNotifyPropertyChanged(nameof(IsVisible));
                    extraNotify(SeqNum);
                }
            }
            get
            {
                return _IsVisible;
            }
        }

        // 显示宽度
        public double Width
        {
            set
            {
                // Exact double comparison: any difference, however small, counts as a change and
                // raises an event.
                if (value != _Width)
                {
                    _Width = value;
                    DoNotifyPropertyChanged(nameof(Width));
                }
            }
            get
            {
                return _Width;
            }
        }

        // 显示的最小宽度。
        public int MinWidth
        {
            get
            {
                return _MinWidth;
            }
        }

        // 是否使用涨跌前景色。
        public bool IsUseZhangDieForegroudColor
        {
            set
            {
                if (value != _IsUseZhangDieForegroudColor)
                {
                    _IsUseZhangDieForegroudColor = value;
                    DoNotifyPropertyChanged(nameof(IsUseZhangDieForegroudColor));
                    // The visibility property is derived and has no setter, so its bound controls
                    // refresh only through this second notification.
                    DoNotifyPropertyChanged(nameof(IsUseZhangDieForegroudColorVisibility));
                }
            }
            get
            {
                return _IsUseZhangDieForegroudColor;
            }
        }

        // 是否使用涨跌前景色的可见性。该值依赖于IsUseZhangDieForegroudColor。
        public Visibility IsUseZhangDieForegroudColorVisibility
        {
            get
            {
                // For example, a true flag gives Visible and a false flag gives Collapsed, which
                // removes the element from layout rather than just hiding it.
                if (IsUseZhangDieForegroudColor)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Raises events for six properties whether or not they changed, including the derived
        /// visibility, so bindings re-read each of them.
        /// </summary>
        public void DoNotifyAllPropertyChanged()
        {
            DoNotifyPropertyChanged(nameof(AliasTitle));
            DoNotifyPropertyChanged(nameof(MainTitle));
            DoNotifyPropertyChanged(nameof(IsVisible));
            DoNotifyPropertyChanged(nameof(Width));
            DoNotifyPropertyChanged(nameof(IsUseZhangDieForegroudColor));
            DoNotifyPropertyChanged(nameof(IsUseZhangDieForegroudColorVisibility));
        }

        public int SeqNum
        {
            get
            {
                return _SeqNum;
            }
            set
            {
                // Stored without a change event, so a bound view does not see a new SeqNum until
                // it re-reads the property.
                _SeqNum = value;
            }
        }

        public string FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                // Also set without notification, unlike the display properties above.
                _FieldName = value;
            }
        }
    }
}
