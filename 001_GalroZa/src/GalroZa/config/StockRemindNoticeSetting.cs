/*
 * Display settings for the stock reminder notice window, kept as one shared object in the static
 * Instance. Each setting is a public underscore field with a default, wrapped by a JsonIgnore
 * property. Newtonsoft.Json writes public fields by default, so the fields are what gets
 * serialized, while bindings use the properties. Every setter assigns the value and raises
 * PropertyChanged without comparing it to the old value. The colour setters also announce the
 * derived brush.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Windows.Media;
using GalroZa.Supports.Basic;

namespace GalroZa.config
{
    public class StockRemindNoticeSetting : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared instance in a plain static field that can be reassigned; handlers subscribed to a
        /// previous object are not moved to a new one.
        /// </summary>
        static public StockRemindNoticeSetting Instance = new StockRemindNoticeSetting();

        /// <summary>
        /// The null-conditional call makes raising an event with no subscribers a no-op.
        /// </summary>
        private void DoNotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public const string StockRemindNoticeWinForegroudColor_InitRawValue = "#FF000000";//初始值 股票提醒 字体颜色
        public string _StockRemindNoticeWinForegroudColor = StockRemindNoticeWinForegroudColor_InitRawValue;
        /// <summary>
        /// Any string is stored unchecked and is only parsed when the brush getter runs. The second
        /// notification makes brush bindings re-read it.
        /// </summary>
        [JsonIgnore]
        public string StockRemindNoticeWinForegroudColor { get { return _StockRemindNoticeWinForegroudColor; } set { _StockRemindNoticeWinForegroudColor = value; DoNotifyPropertyChanged(nameof(StockRemindNoticeWinForegroudColor)); DoNotifyPropertyChanged(nameof(StockRemindNoticeWinForegroud_SolidColorBrush)); } }
        /// <summary>
        /// Rebuilt from the hex string by HexColorTool on every read, with no caching, and left out
        /// of JSON.
        /// </summary>
        [JsonIgnore]
        public SolidColorBrush StockRemindNoticeWinForegroud_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockRemindNoticeWinForegroudColor); } }
        public const double StockRemindNoticeWinForegroudOpacity_InitRawValue = 1;//初始值 股票提醒 字体透明度
        public double _StockRemindNoticeWinForegroudOpacity = StockRemindNoticeWinForegroudOpacity_InitRawValue;
        /// <summary>
        /// No range check, so opacities outside 0..1 are stored and announced as given.
        /// </summary>
        [JsonIgnore]
        public double StockRemindNoticeWinForegroudOpacity { get { return _StockRemindNoticeWinForegroudOpacity; } set { _StockRemindNoticeWinForegroudOpacity = value; DoNotifyPropertyChanged(nameof(StockRemindNoticeWinForegroudOpacity)); } }


        public const string StockRemindNoticeWinBackgroundColor_InitRawValue = "#FFFFFFFF";//初始值 股票提醒 背景颜色
        public string _StockRemindNoticeWinBackgroundColor = StockRemindNoticeWinBackgroundColor_InitRawValue;//背景颜色
        [JsonIgnore]
        public string StockRemindNoticeWinBackgroundColor { get { return _StockRemindNoticeWinBackgroundColor; } set { _StockRemindNoticeWinBackgroundColor = value; DoNotifyPropertyChanged(nameof(StockRemindNoticeWinBackgroundColor)); DoNotifyPropertyChanged(nameof(StockRemindNoticeWinBackground_SolidColorBrush)); } }
        [JsonIgnore]
        public SolidColorBrush StockRemindNoticeWinBackground_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockRemindNoticeWinBackgroundColor); } }

        public const double StockRemindNoticeWinBackgroundOpacity_InitRawValue = 1;//初始值 股票提醒 背景透明度
        public double _StockRemindNoticeWinBackgroundOpacity = StockRemindNoticeWinBackgroundOpacity_InitRawValue;//背景透明度
        [JsonIgnore]
        public double StockRemindNoticeWinBackgroundOpacity { get { return _StockRemindNoticeWinBackgroundOpacity; } set { _StockRemindNoticeWinBackgroundOpacity = value; DoNotifyPropertyChanged(nameof(StockRemindNoticeWinBackgroundOpacity)); } }


        public bool _IsIconSplash = true;
        [JsonIgnore]
        public bool IsIconSplash { get { return _IsIconSplash; } set { _IsIconSplash = value; DoNotifyPropertyChanged(nameof(IsIconSplash)); } }

        public bool _IsShowTextWhenMouseOverIcon = false;
        [JsonIgnore]
        public bool IsShowTextWhenMouseOverIcon { get { return _IsShowTextWhenMouseOverIcon; } set { _IsShowTextWhenMouseOverIcon = value; DoNotifyPropertyChanged(nameof(IsShowTextWhenMouseOverIcon)); } }
        public bool _IsShowNoticeCount = false;
        [JsonIgnore]
        public bool IsShowNoticeCount { get { return _IsShowNoticeCount; } set { _IsShowNoticeCount = value; DoNotifyPropertyChanged(nameof(IsShowNoticeCount)); } }

        /// <summary>
        /// Defaults to 5; the setter accepts any int, including 0 or negatives.
        /// </summary>
        public int _MaxRemainNoticeCount = 5;
        [JsonIgnore]
        public int MaxRemainNoticeCount { get { return _MaxRemainNoticeCount; } set { _MaxRemainNoticeCount = value; DoNotifyPropertyChanged(nameof(MaxRemainNoticeCount)); } }

        /// <summary>
        /// The const keeps the initial 60 so code can restore it; the field starts from it.
        /// </summary>
        public const int DelaySecondsOfRemindOnceWhenSerialSame_InitRawValue = 60;
        public int _DelaySecondsOfRemindOnceWhenSerialSame = DelaySecondsOfRemindOnceWhenSerialSame_InitRawValue;
        [JsonIgnore]
        public int DelaySecondsOfRemindOnceWhenSerialSame { get { return _DelaySecondsOfRemindOnceWhenSerialSame; } set { _DelaySecondsOfRemindOnceWhenSerialSame = value; DoNotifyPropertyChanged(nameof(DelaySecondsOfRemindOnceWhenSerialSame)); } }
    }
}
