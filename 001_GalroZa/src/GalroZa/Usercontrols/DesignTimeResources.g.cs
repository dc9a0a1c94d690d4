#pragma warning disable 1591

namespace GalroZa.Usercontrols {
    
    
    /// <summary>
    /// BrowserTabItem
    /// </summary>
    public partial class BrowserTabItem : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 26 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        public GalroZa.Usercontrols.WebViewInfo webViewInfo;
        
        #line default
        #line hidden
        
        
        #line 42 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.MenuItem btnCloseOtherTab;
        
        #line default
        #line hidden
        
        
        #line 43 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.MenuItem btnCloseLeftTab;
        
        #line default
        #line hidden
        
        
        #line 44 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.MenuItem btnCloseRightTab;
        
        #line default
        #line hidden
        
        
        #line 48 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.Border containerBorder;
        
        #line default
        #line hidden
        
        
        #line 49 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.Grid container;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.Image imageTabFavicon;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.TextBlock txbTabTitle;
        
        #line default
        #line hidden
        
        
        #line 61 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Controls.Button btnClose;
        
        #line default
        #line hidden
        
        
        #line 65 "..\..\..\..\Usercontrols\BrowserTabItem.xaml"
        internal System.Windows.Shapes.Rectangle rectangleSep;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
    }
}

namespace GalroZa.Usercontrols {
    
    
    /// <summary>
    /// BrowserTabItem
    /// </summary>
    public partial class BrowserTabItem : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #pragma warning disable 1591
        public static readonly System.Windows.DependencyProperty TabTitle_Property = System.Windows.DependencyProperty.Register("TabTitle", typeof(string), typeof(BrowserTabItem), new System.Windows.PropertyMetadata((object) ("")
                        , TabTitle_PropertyChangeCallBack));
        #pragma warning restore 1591
        
        #pragma warning disable 1591
        public static readonly System.Windows.DependencyProperty TabFavicon_Property = System.Windows.DependencyProperty.Register("TabFavicon", typeof(string), typeof(BrowserTabItem), new System.Windows.PropertyMetadata((object) ("")
                        , TabFavicon_PropertyChangeCallBack));
        #pragma warning restore 1591
        
        public string TabTitle {
            get {
                return (string)GetValue(TabTitle_Property);
            }
            set {
                SetValue(TabTitle_Property, value);
            }
        }
        
        public string TabFavicon {
            get {
                return (string)GetValue(TabFavicon_Property);
            }
            set {
                SetValue(TabFavicon_Property, value);
            }
        }
    }
}

namespace GalroZa.usercontrols {
    
    
    /// <summary>
    /// BrowserTabEventManager
    /// </summary>
    public partial class BrowserTabEventManager {
        
        
        #pragma warning disable 1591
        private static BrowserTabEventManager.Delegate_TabItemClicked _Event_TabItemClicked;
        #pragma warning restore 1591
        
        #pragma warning disable 1591
        public static event BrowserTabEventManager.Delegate_TabItemClicked Event_TabItemClicked {
            add {
                _Event_TabItemClicked = ((BrowserTabEventManager.Delegate_TabItemClicked)(System.Delegate.Combine(_Event_TabItemClicked, value)));
            }
            remove {
                _Event_TabItemClicked = ((BrowserTabEventManager.Delegate_TabItemClicked)(System.Delegate.Remove(_Event_TabItemClicked, value)));
            }
        }

        #pragma warning restore 1591
        
        public static void Fire_TabItemClicked(GalroZa.Usercontrols.BrowserTabItem browserTabItem, int browserTabItemIndex) {
            BrowserTabEventManager.Delegate_TabItemClicked handler = _Event_TabItemClicked;
            if (handler != null) {
                handler(browserTabItem, browserTabItemIndex);
            }
        }
    }
}

namespace GalroZa.Properties {
    
    /// <summary>
    ///   强类型的设置类。
    ///   对于通过使用该类的许多设置而填充的每个属性，若要进行编辑，请转到 “工具”-“设置” 和要编辑的设置。
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.6.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}

namespace GalroZa.model {
    
    
    public class BookSiteInfo {
        
        private int _SiteID;
        
        private string _SiteTitle;
        
        private string _SiteUrl;
        
        public int SiteID {
            get {
                return _SiteID;
            }
            set {
                _SiteID = value;
            }
        }
        
        public string SiteTitle {
            get {
                return _SiteTitle;
            }
            set {
                _SiteTitle = value;
            }
        }
        
        public string SiteUrl {
            get {
                return _SiteUrl;
            }
            set {
                _SiteUrl = value;
            }
        }
    }
}

#pragma warning restore 1591
