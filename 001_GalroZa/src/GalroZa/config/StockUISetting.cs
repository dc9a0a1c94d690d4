/*
 * Holds the look of the stock quote list and exposes it to WPF bindings: the Zhang, Die, content
 * and header text colours, the window and button backgrounds, opacities, row heights, and which
 * action areas show. Each editable value sits in a public underscore field, initialised from a
 * const default where one exists. A property wraps each field, and its setter stores the value and
 * raises PropertyChanged. Brushes and Visibility values are derived on read, so setters also
 * announce the derived name, which makes bound controls re-query it. The grid splitter brush is
 * different: it is stored, not derived, and changes only through
 * ChangeGridSplitter_BackgroundVisible.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using GalroZa.Supports.Basic;

namespace GalroZa.config
{
    /// <summary>
    /// Colours, opacities, row sizes and visibility of the quote list, shared through the static
    /// Instance. Unlike the notice settings, the plain properties carry no JsonIgnore, so
    /// serializing this object with Newtonsoft.Json defaults writes both the underscore fields and
    /// those properties; the brushes and visibilities derived from them are left out.
    /// </summary>
    public class StockUISetting : INotifyPropertyChanged
    {
        
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared instance in a reassignable static field; handlers attached to an earlier object
        /// stay with that object.
        /// </summary>
        static public StockUISetting Instance = new StockUISetting();

        /// <summary>
        /// Single notifier for all properties; with no subscribers the null-conditional call does
        /// nothing.
        /// </summary>
        private void DoNotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// 张的字体颜色
        /// 1. 正常为#FFE33F39
        /// </summary>
        public const String StockZhangTextForegroudColor_InitRawValue = "#FFE33F39";//初始值
        public String _StockZhangTextForegroudColor = StockZhangTextForegroudColor_InitRawValue;//颜色值
        public String StockZhangTextForegroudColor
        {
            get { return _StockZhangTextForegroudColor; }
            // Stores any string without parsing it or comparing it to the old value, then raises
            // two events. One is for the string and one is for the brush, because the brush getter
            // reads this string and has no setter of its own to notify.
            set { _StockZhangTextForegroudColor = value; DoNotifyPropertyChanged(nameof(StockZhangTextForegroudColor)); DoNotifyPropertyChanged(nameof(StockZhangTextForegroud_SolidColorBrush)); }
        }//颜色值
        /// <summary>
        /// Built by HexColorTool on each read and excluded from JSON, so only the hex string
        /// persists. A malformed string is first met here, not in the setter.
        /// </summary>
        [JsonIgnore]
        public SolidColorBrush StockZhangTextForegroud_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockZhangTextForegroudColor); } }
        /// <summary>
        /// 跌的字体颜色
        /// 1. 正常为#FF079E10
        /// </summary>
        public const String StockDieTextForegroudColor_InitRawValue = "#FF079E10";//初始值 
        public String _StockDieTextForegroudColor = StockDieTextForegroudColor_InitRawValue;//颜色值
        /// <summary>
        /// Uses the same store-then-notify-twice pattern as the Zhang colour; the content and
        /// header colours below follow it too.
        /// </summary>
        public String StockDieTextForegroudColor 
        { 
            get { return _StockDieTextForegroudColor; }
            set { _StockDieTextForegroudColor = value; DoNotifyPropertyChanged(nameof(StockDieTextForegroudColor)); DoNotifyPropertyChanged(nameof(StockDieTextForegroud_SolidColorBrush)); }
        }//颜色值
        [JsonIgnore]
        public SolidColorBrush StockDieTextForegroud_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockDieTextForegroudColor); } }
        /// <summary>
        /// 列表字体颜色颜色
        /// 1. 正常为#FF000000
        /// </summary>
        public const String StockContentTextForegroudColor_InitRawValue = "#FF000000";//初始值 
        public String _StockContentTextForegroudColor = StockContentTextForegroudColor_InitRawValue;//颜色值
        public String StockContentTextForegroudColor 
        { 
            get { return _StockContentTextForegroudColor; }
            set { _StockContentTextForegroudColor = value; DoNotifyPropertyChanged(nameof(StockContentTextForegroudColor)); DoNotifyPropertyChanged(nameof(StockContentTextForegroud_SolidColorBrush)); }
        }//颜色值
        [JsonIgnore]
        public SolidColorBrush StockContentTextForegroud_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockContentTextForegroudColor); } }

        public const String StockHeaderTitleForegroudColor_InitRawValue = "#FF000000";//初始值
        public String _StockHeaderTitleForegroudColor = StockHeaderTitleForegroudColor_InitRawValue;//颜色值
        public string StockHeaderTitleForegroudColor 
        { 
            get { return _StockHeaderTitleForegroudColor; }
            set { _StockHeaderTitleForegroudColor = value; DoNotifyPropertyChanged(nameof(StockHeaderTitleForegroudColor)); DoNotifyPropertyChanged(nameof(StockHeaderTitleForegroud_SolidColorBrush)); }
        }//颜色值
        [JsonIgnore]
        public SolidColorBrush StockHeaderTitleForegroud_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockHeaderTitleForegroudColor); } }





        /// <summary>
        /// 表头是否可见
        /// </summary>
        public bool _StockHeaderHeightIsVisible = true;//是否可见
        /// <summary>
        /// Besides its own name, the setter announces StockHeaderHeightVisibility, which is
        /// recomputed from this bool on every read.
        /// </summary>
        public bool StockHeaderHeightIsVisible { get { return _StockHeaderHeightIsVisible; } set { _StockHeaderHeightIsVisible = value; DoNotifyPropertyChanged(nameof(StockHeaderHeightIsVisible)); DoNotifyPropertyChanged(nameof(StockHeaderHeightVisibility)); } }


        /// <summary>
        /// Passes the bool through ExtMethod.BoolToVisibiltyConvert at each read; JsonIgnore keeps
        /// it out of saved settings.
        /// </summary>
        [JsonIgnore]
        public Visibility StockHeaderHeightVisibility { get { return ExtMethod.BoolToVisibiltyConvert(this.StockHeaderHeightIsVisible); } }
        /// <summary>
        /// 列表表头高度
        /// </summary>
        public int _StockHeaderHeight = 40;//尺寸
        /// <summary>
        /// Defaults to 40. The setter accepts any int, including 0 or negatives, and does not
        /// consult StockHeaderHeightIsVisible.
        /// </summary>
        public int StockHeaderHeight { get { return _StockHeaderHeight; } set { _StockHeaderHeight = value; DoNotifyPropertyChanged(nameof(StockHeaderHeight)); } }

        /// <summary>
        /// 表面行高度
        /// </summary>
        public int _StockContentRowHeight = 35;//尺寸
        /// <summary>
        /// Defaults to 35, with no bounds check on the setter.
        /// </summary>
        public int StockContentRowHeight { get { return _StockContentRowHeight; } set { _StockContentRowHeight = value; DoNotifyPropertyChanged(nameof(StockContentRowHeight)); } }

        /// <summary>
        /// The const gives the reset value; the setter stores any double, so values outside 0..1
        /// pass through unchanged.
        /// </summary>
        public const double StockWindowForegroudOpacity_InitRawValue = 1.0;
        public double _StockWindowForegroudOpacity = StockWindowForegroudOpacity_InitRawValue;
        public double StockWindowForegroudOpacity { get { return _StockWindowForegroudOpacity; } set { _StockWindowForegroudOpacity = value; DoNotifyPropertyChanged(nameof(StockWindowForegroudOpacity)); } }



        /// <summary>
        /// 行情背景色
        /// 1. 正常为#FFFFFFFF
        /// </summary>
        public const String StockWindowBackgroudColor_InitRawValue = "#FFFFFFFF";//初始值
        public String _StockWindowBackgroudColor = StockWindowBackgroudColor_InitRawValue;
        public String StockWindowBackgroudColor { get { return _StockWindowBackgroudColor; } set { _StockWindowBackgroudColor = value; DoNotifyPropertyChanged(nameof(StockWindowBackgroudColor)); DoNotifyPropertyChanged(nameof(StockWindowBackgroud_SolidColorBrush)); } }
        [JsonIgnore]
        public SolidColorBrush StockWindowBackgroud_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockWindowBackgroudColor); } }


        public const string StockWindowButtonBackgroudColor_InitRawValue = "#FFF5F5F5";
        public string _StockWindowButtonBackgroudColor = StockWindowButtonBackgroudColor_InitRawValue;
        public string StockWindowButtonBackgroudColor { get { return _StockWindowButtonBackgroudColor; } set { _StockWindowButtonBackgroudColor = value; DoNotifyPropertyChanged(nameof(StockWindowButtonBackgroudColor)); DoNotifyPropertyChanged(nameof(StockWindowButtonBackgroud_SolidColorBrush)); } }
        [JsonIgnore]
        public SolidColorBrush StockWindowButtonBackgroud_SolidColorBrush { get { return HexColorTool.ConvertHexStrToSolidColorBrush(StockWindowButtonBackgroudColor); } }






        /// <summary>
        /// The default background opacity is 0.01: nearly transparent, but not zero.
        /// </summary>
        public const double StockWindowBackgroudOpacity_InitRawValue = 0.01;
        public double _StockWindowBackgroudOpacity = StockWindowBackgroudOpacity_InitRawValue;
        public double StockWindowBackgroudOpacity { get { return _StockWindowBackgroudOpacity; } set { _StockWindowBackgroudOpacity = value; DoNotifyPropertyChanged(nameof(StockWindowBackgroudOpacity)); } }



        public bool _StockHeaderTitle_ActionArea_IsVisible = true;
        /// <summary>
        /// Announces both the bool and StockHeaderTitle_ActionArea_Visibility; the three action
        /// flags below use the same two-event pattern.
        /// </summary>
        public bool StockHeaderTitle_ActionArea_IsVisible { get { return _StockHeaderTitle_ActionArea_IsVisible; } set { _StockHeaderTitle_ActionArea_IsVisible = value; DoNotifyPropertyChanged(nameof(StockHeaderTitle_ActionArea_IsVisible)); DoNotifyPropertyChanged(nameof(StockHeaderTitle_ActionArea_Visibility)); } }
        [JsonIgnore]
        public Visibility StockHeaderTitle_ActionArea_Visibility { get { return ExtMethod.BoolToVisibiltyConvert(this.StockHeaderTitle_ActionArea_IsVisible); } }

        public bool _StockDetail_Action_IsVisible = true;
        public bool StockDetail_Action_IsVisible { get { return _StockDetail_Action_IsVisible; } set { _StockDetail_Action_IsVisible = value; DoNotifyPropertyChanged(nameof(StockDetail_Action_IsVisible)); DoNotifyPropertyChanged(nameof(StockDetail_Action_Visibility)); } }
        [JsonIgnore]
        public Visibility StockDetail_Action_Visibility { get { return ExtMethod.BoolToVisibiltyConvert(this.StockDetail_Action_IsVisible); } }


        public bool _StockKLinePic_Action_IsVisible = true;
        public bool StockKLinePic_Action_IsVisible { get { return _StockKLinePic_Action_IsVisible; } set { _StockKLinePic_Action_IsVisible = value; DoNotifyPropertyChanged(nameof(StockKLinePic_Action_IsVisible)); DoNotifyPropertyChanged(nameof(StockKLinePic_Action_Visibility)); } }
        [JsonIgnore]
        public Visibility StockKLinePic_Action_Visibility { get { return ExtMethod.BoolToVisibiltyConvert(this.StockKLinePic_Action_IsVisible); } }

        public bool _StockKLineSite_Action_IsVisible = true;
        public bool StockKLineSite_Action_IsVisible { get { return _StockKLineSite_Action_IsVisible; } set { _StockKLineSite_Action_IsVisible = value; DoNotifyPropertyChanged(nameof(StockKLineSite_Action_IsVisible)); DoNotifyPropertyChanged(nameof(StockKLineSite_Action_Visibility)); } }
        [JsonIgnore]
        public Visibility StockKLineSite_Action_Visibility { get { return ExtMethod.BoolToVisibiltyConvert(this.StockKLineSite_Action_IsVisible); } }





        /// <summary>
        /// Unlike the other IsVisible flags, this setter raises only its own name. It neither
        /// touches _GridSplitter_Background nor calls ChangeGridSplitter_BackgroundVisible, so
        /// callers must invoke that method to recolour the splitter.
        /// </summary>
        public bool _StockHeaderGridSplitter_IsVisible = true;
        public bool StockHeaderGridSplitter_IsVisible { get { return _StockHeaderGridSplitter_IsVisible; } set { _StockHeaderGridSplitter_IsVisible = value; DoNotifyPropertyChanged(nameof(StockHeaderGridSplitter_IsVisible)); } }
        /// <summary>
        /// Stored brush, null until ChangeGridSplitter_BackgroundVisible first runs. JsonIgnore
        /// keeps it out of JSON, so a deserialized object starts with it null.
        /// </summary>
        [JsonIgnore]
        public SolidColorBrush _GridSplitter_Background;
        /// <summary>
        /// Read-only view of the stored brush; it changes only through
        /// ChangeGridSplitter_BackgroundVisible.
        /// </summary>
        [JsonIgnore]
        public SolidColorBrush GridSplitter_Background 
        { 
            get { return _GridSplitter_Background; }
        }


        /// <summary>
        /// Takes the header title brush as it is at call time. A later
        /// StockHeaderTitleForegroudColor change raises no GridSplitter_Background event, so this
        /// must be called again to follow it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeGridSplitter_BackgroundVisible(bool isVisible)
        {
            // Visible: the header title colour; otherwise transparent.
            _GridSplitter_Background = isVisible ? StockHeaderTitleForegroud_SolidColorBrush : Brushes.Transparent;
            // The property has no setter to raise this, and without it bound splitters keep
            // showing the previous brush.
            DoNotifyPropertyChanged(nameof(GridSplitter_Background));
        }

        
    }

}
