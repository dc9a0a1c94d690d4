/*
 * A static hub of application-wide events lets any class ask the main window or the app to act
 * without holding a reference to it. Each notification is a pair: a public static event that a
 * handler subscribes to, and a Fire method that raises it with the arguments it was given.
 * Handlers must subscribe before the matching Fire call, because a Fire call with no subscribers
 * does nothing and is not kept for later. Handlers run synchronously on the thread that calls
 * Fire, while Post is the separate route for handing work to the main-thread runner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace GalroZa
{
    /// <summary>
    /// 应用程序事件管理器，实现事件外部安全调用
    /// （简言之，就是一些主窗口上的事件，或者是要触发一些主窗口上的一些事件，可以在外部定义事件处理方法、触发方法，方便外部类触发。）
    /// 1、通常是由主窗体类（MainWindow.cs）关联主窗体元素（xmal）上的事件来定义；
    /// 2、在程序启动时，主窗体类初始化后，通过对本类外部定义事件委托方法的赋值，
    /// 从而达到主窗体类<==通过对本类关联主窗体类定义事件的事件传递的方式==>调用外部类的效果。
    /// 3、外部类办法内执行完成后，则可以通过触发本类定义的显式事件，达到调化主窗体方法的效果。
    /// </summary>
    public partial class AppEventManager
    {
        /// <summary>
        /// This shared slot for the main thread's context has no initializer, so it reads null
        /// until some code assigns it. Post does not read it.
        /// </summary>
        public static SynchronizationContext MainSynchronizationContext;
        /// <summary>
        /// Post hands the action to Spark.TTActRunOnMainThread, wrapped in a lambda that ignores
        /// the argument that method passes in, so callers only supply a plain Action. NoInlining,
        /// repeated on every method here, stops the JIT from inlining the call, so each method
        /// keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Post(Action action)
        {
            //主线程事件执行器，尽量避免线程访问
            Spark.TTActRunOnMainThread((t) => { action(); });
        }


        /// <summary>
        /// 修改置顶状态事件定义
        /// </summary>
        public static event Delegate_MainWindow_IsTopmost Event_MainWindow_IsTopmost;
        /// <summary>
        /// 触发主窗口修改置顶状态
        /// </summary>
        /// <param name="isTopmost"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_IsTopmost(bool isTopmost)
        {
            // The null-conditional Invoke reads the event's delegate once, so a handler removed on
            // another thread between the check and the call cannot cause a NullReferenceException.
            // With no subscribers the call is skipped. Handlers run in the order they subscribed,
            // and if one throws, the later ones are skipped and the exception reaches the caller
            // of Fire.
            Event_MainWindow_IsTopmost?.Invoke(isTopmost);
        }
        /// <summary>
        /// 任务栏通知区图标是否显示
        /// </summary>
        public static event Delegate_App_IsShowInNotifyChanged Event_App_IsShowInNotifyChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_IsShowInNotifyChanged(bool IsShowInNotify)
        {
            // The flag goes straight to the subscribers and nothing here stores it, so a handler
            // that subscribes later never sees a value fired earlier.
            Event_App_IsShowInNotifyChanged?.Invoke(IsShowInNotify);
        }

        /// <summary>
        /// 注册热键事件
        /// </summary>
        public static event DelegateRegHotKey EventRegHotKey;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireRegHotKey(GalroZa.config.HotKeySetting hotKeyManager)
        {
            // The setting object is passed through unchanged, null included, and this method does
            // not check it.
            EventRegHotKey?.Invoke(hotKeyManager);
        }

        /// <summary>
        /// 隐藏所有部件
        /// </summary>
        public static event DelegateHideAll EventHideAll;

        /// <summary>
        /// Static events hold strong references to their handlers, so an object that subscribes
        /// stays reachable until it unsubscribes, even after nothing else refers to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireHideAll()
        {
            // Hide and show are separate events, so a part that must react to both has to
            // subscribe to each one.
            EventHideAll?.Invoke();
        }
        /// <summary>
        /// 显示所有部件
        /// </summary>
        public static event DelegateShowAll EventShowAll;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireShowAll()
        {
            EventShowAll?.Invoke();
        }

        /// <summary>
        /// 释放整个实例
        /// </summary>
        public static event DelegateDisposeAll EventDisposeAll;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireDisposeAll()
        {
            // Dispose handlers run in the order they subscribed, so a handler that needs another
            // part still alive must be added before that part's own dispose handler.
            EventDisposeAll?.Invoke();
        }
        /// <summary>
        /// 重启
        /// </summary>
        public static event DelegateRestart EventRestart;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireRestart()
        {
            EventRestart?.Invoke();
        }
        /// <summary>
        /// 显示信息事件
        /// </summary>
        public static event DelegateShowMsg EventShowMsg;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireShowMsg(string msg, string ackActionTitle, bool isExit, string url)
        {
            // All four arguments, null strings included, reach every handler exactly as given.
            // What isExit and url cause is decided only by the handler.
            EventShowMsg?.Invoke(msg, ackActionTitle, isExit, url);
        }
        /// <summary>
        /// 微信登录
        /// </summary>
        public static event Delegate_App_ToWxLogin Event_App_ToWxLogin;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_ToWxLogin(bool isFromMainWindowMenu)
        {
            // The flag is forwarded without any check, so a handler can tell which path started
            // the request.
            Event_App_ToWxLogin?.Invoke(isFromMainWindowMenu);
        }
        /// <summary>
        /// 保存上下文设置
        /// </summary>
        public static event Delegate_App_ToSaveContextSetting Event_App_ToSaveContextSetting;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_ToSaveContextSetting()
        {
            // Neither save request carries data, so a handler must read the current settings or
            // window state itself at the moment it is called.
            Event_App_ToSaveContextSetting?.Invoke();
        }

        /// <summary>
        /// 保存窗口大小与位置
        /// </summary>
        public static event Delegate_App_ToSaveWinSizeLocation Event_App_ToSaveWinSizeLocation;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_ToSaveWinSizeLocation()
        {
            Event_App_ToSaveWinSizeLocation?.Invoke();
        }

        /// <summary>
        /// 按上下文设置更新用户界面
        /// </summary>
        public static event Delegate_App_ToUpdateUI_ContextSetting Event_App_ToUpdateUI_ContextSetting;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_ToUpdateUI_ContextSetting()
        {
            // This refresh carries no payload, so it should be fired after the context setting has
            // been changed, or handlers will redraw from the old values.
            Event_App_ToUpdateUI_ContextSetting?.Invoke();
        }

        /// <summary>
        /// 主窗体清除焦点事件
        /// </summary>
        public static event Delegate_MainWindow_ClearFocus Event_MainWindow_ClearFocus;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_ClearFocus()
        {
            // The focus, close and show-container requests below follow the same no-argument
            // pattern and do nothing when no one has subscribed.
            Event_MainWindow_ClearFocus?.Invoke();
        }

        /// <summary>
        /// 主窗体关闭事件
        /// </summary>
        public static event Delegate_MainWindow_Close Event_MainWindow_Close;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_Close()
        {
            Event_MainWindow_Close?.Invoke();
        }

        /// <summary>
        /// 主窗体显示主容器事件
        /// </summary>
        public static event Delegate_MainWindow_ShowMainContainer Event_MainWindow_ShowMainContainer;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_ShowMainContainer()
        {
            Event_MainWindow_ShowMainContainer?.Invoke();
        }
        /// <summary>
        /// 主窗体显示消息
        /// </summary>
        public static event Delegate_MainWindow_ShowToast Event_MainWindow_ShowToast;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_ShowToast(string msg)
        {
            // The message text goes to every handler unchanged, null included.
            Event_MainWindow_ShowToast?.Invoke(msg);
        }

        /// <summary>
        /// 主窗体对应的 热键触发
        /// </summary>
        public static event Delegate_MainWindow_HotKey Event_MainWindow_HotKey;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Fire_MainWindow_HotKey(bool isCtrl, bool isAlt, bool isWin, bool isShift, bool isTab, string key)
        {
            // When no handler is subscribed, ?. yields null and ?? turns it into false. With
            // several handlers, Invoke returns only the last handler's bool: if the first returns
            // true and the second false, the caller gets false.
            return Event_MainWindow_HotKey?.Invoke(isCtrl, isAlt, isWin, isShift, isTab, key) ?? false;
        }

        /// <summary>
        /// 通知用户中心，用户信息已更新
        /// </summary>
        public static event Delegate_App_NotifyUserSessionChanged Event_App_NotifyUserSessionChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_NotifyUserSessionChanged()
        {
            // When the event field is null the call is skipped. Otherwise the handlers run in the
            // order they subscribed.
            if (Event_App_NotifyUserSessionChanged != null)
            {
                Event_App_NotifyUserSessionChanged();
            }
        }

        /// <summary>
        /// Stock UI 检查 UISetting 是否超过上限
        /// </summary>
        public static event DelegateCheckCanUseWindow EventCheckCanUseWindow;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireCheckCanUseWindow(CheckCanUseWindowContextData contextData)
        {
            // The same contextData goes to each handler in turn, and this method returns nothing,
            // so any answer a handler produces has to come back through that argument or some
            // other channel.
            EventCheckCanUseWindow?.Invoke(contextData);
        }
        /// <summary>
        /// 检查VIP可用时间是否还能用
        /// </summary>
        public static event Delegate_App_ToCheckCanUse Event_App_ToCheckCanUse;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_ToCheckCanUse()
        {
            // Nothing is passed or returned. A handler does its own check and reports the outcome
            // through its own means.
            Event_App_ToCheckCanUse?.Invoke();
        }

        /// <summary>
        /// 重新加载提醒历史
        /// </summary>
        public static event Delegate_ToReloadRemindHis Event_ToReloadRemindHis;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_ToReloadRemindHis()
        {
            Event_ToReloadRemindHis?.Invoke();
        }


        /// <summary>
        /// Window 配置变更了，需要重新加载
        /// </summary>
        public static event Delegate_App_StockWindowUISetting_Updated Event_App_StockWindowUISetting_Updated;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_StockWindowUISetting_Updated()
        {
            // The window, field and remind-notice reload events are independent, so a change that
            // touches more than one of those settings needs a Fire call for each.
            Event_App_StockWindowUISetting_Updated?.Invoke();
        }

        /// <summary>
        /// 字段配置，变更了，需要重新加载
        /// </summary>
        public static event Delegate_App_StockFieldUISetting_Updated Event_App_StockFieldUISetting_Updated;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_StockFieldUISetting_Updated()
        {
            Event_App_StockFieldUISetting_Updated?.Invoke();
        }

        /// <summary>
        /// 提醒通知窗口 配置变更了，需要重新加载
        /// </summary>
        public static event Delegate_App_StockRemindNoticeWinUISetting_Updated Event_App_StockRemindNoticeWinUISetting_Updated;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_StockRemindNoticeWinUISetting_Updated()
        {
            Event_App_StockRemindNoticeWinUISetting_Updated?.Invoke();
        }
        /// <summary>
        /// 更新股票表头栏宽度
        /// </summary>
        public static event Delegate_App_UpdateStockHeaderColumnWidth Event_App_UpdateStockHeaderColumnWidth;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_UpdateStockHeaderColumnWidth()
        {
            // Width updates and header-column updates are separate events, so firing one does not
            // notify the subscribers of the other.
            Event_App_UpdateStockHeaderColumnWidth?.Invoke();
        }

        /// <summary>
        /// UISetting 中股票表头栏更新
        /// </summary>
        public static event Delegate_StockUISetting_UpdateStockHeaderColumn Event_StockUISetting_UpdateStockHeaderColumn;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_StockUISetting_UpdateStockHeaderColumn()
        {
            Event_StockUISetting_UpdateStockHeaderColumn?.Invoke();
        }
        /// <summary>
        /// 股票行文字前景色变更
        /// </summary>
        public static event Delegate_App_StockTextForegroudColor_Updated Event_App_StockTextForegroudColor_Updated;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_StockTextForegroudColor_Updated()
        {
            // The foreground-color and background-color updates are separate events, so a change
            // to both needs two Fire calls.
            Event_App_StockTextForegroudColor_Updated?.Invoke();
        }
        /// <summary>
        /// 主窗口背景颜色的变更
        /// </summary>
        public static event Delegate_App_StockWindowBackgroudColorAndOpacity_Updated Event_App_StockWindowBackgroudColorAndOpacity_Updated;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_App_StockWindowBackgroudColorAndOpacity_Updated()
        {
            Event_App_StockWindowBackgroudColorAndOpacity_Updated?.Invoke();
        }
        /// <summary>
        /// 精灵皮肤样式变更
        /// </summary>
        public static event Delegate_Sprite_ChangeSkinStyle Event_Sprite_ChangeSkinStyle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_Sprite_ChangeSkinStyle(SpriteSettingInfo settingInfo)
        {
            // The skin setting object is forwarded as given, and this method does not check it.
            Event_Sprite_ChangeSkinStyle?.Invoke(settingInfo);
        }
        /// <summary>
        /// 显示  MainWindow
        /// </summary>
        public static event Delegate_MainWindow_ToShow Event_MainWindow_ToShow;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_ToShow()
        {
            // Show and hide are two events rather than one flag, so each handler decides what to
            // do if the window is already in the requested state.
            Event_MainWindow_ToShow?.Invoke();
        }

        /// <summary>
        /// 隐藏  MainWindow
        /// </summary>
        public static event Delegate_MainWindow_ToHide Event_MainWindow_ToHide;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_ToHide()
        {
            Event_MainWindow_ToHide?.Invoke();
        }
        /// <summary>
        /// 改变是否为简洁窗口
        /// </summary>
        public static event Delegate_MainWindow_ToChangeIsSimpleWin Event_MainWindow_ToChangeIsSimpleWin;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_ToChangeIsSimpleWin(bool isSimpleWin)
        {
            // The isSimpleWin value reaches the handlers as given, and nothing here remembers it.
            Event_MainWindow_ToChangeIsSimpleWin?.Invoke(isSimpleWin);
        }

        /// <summary>
        /// 新的提醒通知出现了
        /// </summary>
        public static event Delegate_MainWindow_NewRemindNotice Event_MainWindow_NewRemindNotice;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire_MainWindow_NewRemindNotice(enties.tmpentry.Tmp_StockRemindNoticeEntry stockRemindNoticeEntry)
        {
            // The entry is forwarded unchanged, and handlers run synchronously, so a slow handler
            // delays the code that fired the notice.
            Event_MainWindow_NewRemindNotice?.Invoke(stockRemindNoticeEntry);
        }

    }
}
