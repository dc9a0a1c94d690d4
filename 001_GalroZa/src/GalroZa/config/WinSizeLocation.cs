/*
 * Stores the window's Left, Top, Width and Height, all starting at 0, plus an isSimpleMode flag,
 * in a shared static Instance. HasValue wraps _HasValue, which defaults to false, with JsonIgnore,
 * so only the field is written to JSON.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GalroZa.config
{
    public class WinSizeLocation : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        public static WinSizeLocation Instance = new WinSizeLocation();
        public const bool HasValue_InitRawValue = false;
        public bool _HasValue = HasValue_InitRawValue;
        [JsonIgnore]
        public bool HasValue { get { return _HasValue; } set { _HasValue = value; } }//是否已经设置  则不使用默认值

        public bool isSimpleMode = false;//是否简洁模式 非常小界面
        public double Left = 0;
        public double Top = 0;
        public double Width = 0;
        public double Height = 0;
    }
}
