/*
 * Holds the state the main window binds to: history and bookmark lists, a fixed set of caption
 * texts, the home page address, the zoom factor and the typed URL or keywords. The caption
 * properties return constants, so NotifyAllPropertyChanged only prompts bindings to re-read them.
 * ZoomFactor keeps no value here and reads and writes straight through HtmlViewHost.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using GalroZa.config;
using GalroZa.utils;
using GalroZa.viewdata;

namespace GalroZa;

public class MainWindowDataContext : INotifyPropertyChanged
{
    /// <summary>
    /// Observable collections notify on add and remove, so bound lists update without
    /// PropertyChanged, and the collection references never change.
    /// </summary>
    public ObservableCollection<HistoryItemDataInfo> HistoryItemDataInfoList { get; } = [];
    public ObservableCollection<BookmarkItemDataInfo> BookmarkItemDataInfoList { get; } = [];

    public MainWindow mainWindow;

    public event PropertyChangedEventHandler? PropertyChanged;
    /// <summary>
    /// Captured once per instance from the shared ContextSetting.Instance.
    /// </summary>
    public ContextSetting MContextSetting { get; } = GalroZa.config.ContextSetting.Instance;
    string? strUrlOrKeyWords;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyAllPropertyChanged()
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ValidEndAtTitle)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UserIDTitle)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsShowValidEndAt_Visibility)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CanUseDescTitle)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(KeFuBtnTitle)));
    }

    public string ValidEndAtTitle => "有效时间";
    public string UserIDTitle => "账号ID";
    /// <summary>
    /// Collapsed hides the bound element and gives it no layout space.
    /// </summary>
    public Visibility IsShowValidEndAt_Visibility => Visibility.Collapsed;
    public string CanUseDescTitle => "可用余额";
    public string KeFuBtnTitle => "客服";
    /// <summary>
    /// 静态页面，要求无任何配置
    /// </summary>
    public string HomePageUrl { get; } = ProjectClass.ProjectStaticWwwRootHttpRootPath + "/HomePage";

    public string ZoomFactor
    {
        get
        {
            return HtmlViewHost.ZoomFactor;
        }
        set
        {
            HtmlViewHost.ZoomFactor = value;
        }
    }
    public string UrlOrKeyword
    {
        get
        {
            return strUrlOrKeyWords;
        }
        set
        {
            strUrlOrKeyWords = value;
        }
    }


    public MainWindowDataContext()
    {
    }
}
