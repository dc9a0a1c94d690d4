using GalroZa.config;
using GalroZa.enties.tmpentry;

namespace GalroZa
{
    // 事件委托：AppEventManager、EventManager 的事件类型，参数与各 Fire 方法一致
    public delegate void Delegate_MainWindow_IsTopmost(bool isTopmost);
    public delegate void Delegate_App_IsShowInNotifyChanged(bool IsShowInNotify);
    public delegate void DelegateRegHotKey(HotKeySetting hotKeyManager);
    public delegate void DelegateHideAll();
    public delegate void DelegateShowAll();
    public delegate void DelegateDisposeAll();
    public delegate void DelegateRestart();
    public delegate void DelegateShowMsg(string msg, string ackActionTitle, bool isExit, string url);
    public delegate void Delegate_App_ToWxLogin(bool isFromMainWindowMenu);
    public delegate void Delegate_App_ToSaveContextSetting();
    public delegate void Delegate_App_ToSaveWinSizeLocation();
    public delegate void Delegate_App_ToUpdateUI_ContextSetting();
    public delegate void Delegate_MainWindow_ClearFocus();
    public delegate void Delegate_MainWindow_Close();
    public delegate void Delegate_MainWindow_ShowMainContainer();
    public delegate void Delegate_MainWindow_ShowToast(string msg);
    public delegate bool Delegate_MainWindow_HotKey(bool isCtrl, bool isAlt, bool isWin, bool isShift, bool isTab, string key);
    public delegate void Delegate_App_NotifyUserSessionChanged();
    public delegate void DelegateCheckCanUseWindow(CheckCanUseWindowContextData contextData);
    public delegate void Delegate_App_ToCheckCanUse();
    public delegate void Delegate_ToReloadRemindHis();
    public delegate void Delegate_App_StockWindowUISetting_Updated();
    public delegate void Delegate_App_StockFieldUISetting_Updated();
    public delegate void Delegate_App_StockRemindNoticeWinUISetting_Updated();
    public delegate void Delegate_App_UpdateStockHeaderColumnWidth();
    public delegate void Delegate_StockUISetting_UpdateStockHeaderColumn();
    public delegate void Delegate_App_StockTextForegroudColor_Updated();
    public delegate void Delegate_App_StockWindowBackgroudColorAndOpacity_Updated();
    public delegate void Delegate_Sprite_ChangeSkinStyle(SpriteSettingInfo settingInfo);
    public delegate void Delegate_MainWindow_ToShow();
    public delegate void Delegate_MainWindow_ToHide();
    public delegate void Delegate_MainWindow_ToChangeIsSimpleWin(bool isSimpleWin);
    public delegate void Delegate_MainWindow_NewRemindNotice(Tmp_StockRemindNoticeEntry stockRemindNoticeEntry);
    public delegate void Delegate_MainWindow_ToResetWebView(WebViewInfo webViewInfo);
    public delegate void Delegate_MainWindow_ToCloseWebView(WebViewInfo webViewInfo);
    public delegate void Delegate_MainWindow_ToGoPage(string url);
    public delegate void Delegate_MainWindow_ToGoSearch(string keyword);
    public delegate void Delegate_App_ToSaveBookmark();
    public delegate void Delegate_App_ToSaveHistory();
    public delegate void Delegate_MainWindow_ToReloadWebView(WebViewInfo webViewInfo);
    public delegate void Delegate_MainWindow_ToCloseOtherTabWebView(WebViewInfo webViewInfo);
    public delegate void Delegate_MainWindow_ToCloseLeftTabWebView(WebViewInfo webViewInfo);
    public delegate void Delegate_MainWindow_ToCloseRightTabWebView(WebViewInfo webViewInfo);
}
