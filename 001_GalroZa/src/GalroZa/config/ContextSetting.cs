/*
 * Holds the app-wide user settings as one shared instance: the taskbar and tray display flags, the
 * hide mode, the proxy switch and the window size. The stored values are plain properties and
 * fields that Json.NET persists. Display text and per-mode flags are computed from them and kept
 * out of the JSON. Setters raise no change events. After changing a value, the caller runs
 * ToSaveOrUpdateUI, which refreshes the derived values for bound views and then saves the settings
 * through SystemManager; UpdateHideType makes that call itself.
 */
using System.ComponentModel;
using System.Windows;

namespace GalroZa.config
{
    /// <summary>
    /// OptOut writes every public instance property and field unless it is marked JsonIgnore,
    /// including the HideType field and the window size. The underscore aliases and computed titles
    /// are therefore skipped, so each setting appears once in the saved JSON.
    /// </summary>
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptOut)]
    public class ContextSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// Json.NET skips this field because it is static. It is not readonly, so other code may
        /// assign a different instance to it.
        /// </summary>
        public static ContextSetting Instance = new ContextSetting();//单例模式

        /// <summary>
        /// Reads and writes the same value as IsShowInTaskbar. Setting it raises no event, so the
        /// title stays stale until ToSaveOrUpdateUI runs.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool _IsShowInTaskbar { get { return IsShowInTaskbar; } set { IsShowInTaskbar = value; } }//是否在任务栏展示
        public bool IsShowInTaskbar { get; set; } = false;//是否在任务栏展示
        [Newtonsoft.Json.JsonIgnore]
        public string IsShowInTaskbarTitle { get { return IsShowInTaskbar ? "关闭保留窗口缩略图至任务栏" : "是否启用保留窗口缩略图至任务栏"; } }

        [Newtonsoft.Json.JsonIgnore]
        public bool _IsShowInTraybar { get { return IsShowInTraybar; } set { IsShowInTraybar = value; } }//是否在托盘展示
        public bool IsShowInTraybar { get; set; } = true;//是否在托盘展示
        [Newtonsoft.Json.JsonIgnore]
        public string IsShowInTraybarTitle { get { return IsShowInTraybar ? "是否关闭托盘ICON" : "是否启用托盘ICON"; } }


        /// <summary>
        /// This is a field rather than a property, but OptOut still saves it. Any value outside 1
        /// to 4, such as -1, leaves all four IsHideType flags false.
        /// </summary>
        public int HideType = 1;//隐藏类型。1隐藏至托盘，2折叠，3折叠跟随，4直接折叠跟随，-1直接关闭
        public void UpdateHideType(int hideType)
        {
            HideType = hideType;
            // HideType is assigned before the notify-and-save call, so the raised flags read the
            // new value. For example, UpdateHideType(3) makes IsHideType_3 true and the other
            // three false, and then saves.
            ToSaveOrUpdateUI();
        }
        [Newtonsoft.Json.JsonIgnore]
        public bool IsHideType_1 { get { return HideType == 1; } }
        [Newtonsoft.Json.JsonIgnore]
        public string IsHideType_1_Title { get { return "隐藏至托盘"; } }
        [Newtonsoft.Json.JsonIgnore]
        public bool IsHideType_2 { get { return HideType == 2; } }
        [Newtonsoft.Json.JsonIgnore]
        public string IsHideType_2_Title { get { return "折叠"; } }
        [Newtonsoft.Json.JsonIgnore]
        public bool IsHideType_3 { get { return HideType == 3; } }
        [Newtonsoft.Json.JsonIgnore]
        public string IsHideType_3_Title { get { return "折叠跟随"; } }
        [Newtonsoft.Json.JsonIgnore]
        public bool IsHideType_4 { get { return HideType == 4; } }
        [Newtonsoft.Json.JsonIgnore]
        public string IsHideType_4_Title { get { return "直接折叠跟随"; } }


        [Newtonsoft.Json.JsonIgnore]
        public bool _IsUseProxy { get { return IsUseProxy; } set { IsUseProxy = value; } }//是否启用代理
        public bool IsUseProxy { get; set; } = true;//是否启用代理
        [Newtonsoft.Json.JsonIgnore]
        public string IsUseProxyTitle { get { return IsUseProxy ? "已启用代理" : "未启用代理"; } }
        [Newtonsoft.Json.JsonIgnore]
        public string IsUseProxyButtonTitle { get { return IsUseProxy ? "关闭代理" : "开启代理"; } }


        /// <summary>
        /// Both sizes default to 0. They are saved with the settings but never raised as changes.
        /// </summary>
        public double WinHeight { get; set; }//窗口高度
        public double WinWidth { get; set; }//窗口宽度


        /// <summary>
        /// 同步窗口更改信息并保存设置
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 更新ui并保存设置
        /// </summary>
        public void ToSaveOrUpdateUI()
        {
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShowInTaskbarTitle)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShowInTraybarTitle)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsUseProxyTitle)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsUseProxyButtonTitle)));

            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_1)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_1_Title)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_2)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_2_Title)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_3)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_3_Title)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_4)));
            //刷新显示
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHideType_4_Title)));


            //保存为配置文件
            SystemManager.SaveSysSettingJsonCofing();//保存配置信息
        }
    }
}
