/*
 * Holds a set of static broadcast events that let parts of the app notify each other, plus a Post
 * helper that queues work onto a shared synchronization context. Each event pairs a private static
 * delegate field with an event whose add and remove accessors update that field through
 * Delegate.Combine and Delegate.Remove. A matching Fire method invokes every current subscriber
 * directly on the caller's thread. All state is static and shared across the process, so
 * subscribing and firing need no instance. Post is the only member that switches threads; the Fire
 * methods do not.
 */
using System;
using System.Windows;

namespace GalroZa
{
	public partial class EventManager
	{
		/// <summary>
		/// Starts as null, and Post uses it with no check, so it has to be assigned before the
		/// first call to Post or that call throws NullReferenceException.
		/// </summary>
		public static System.Threading.SynchronizationContext MainSynchronizationContext;

		/// <summary>
		/// Queues the action to run asynchronously on MainSynchronizationContext and returns at
		/// once. The state argument is passed as null and ignored because the closure already
		/// captures action. A null action is not caught here; it fails only when the queued lambda
		/// runs on the context's thread. Since no Fire method changes threads, a background caller
		/// whose handlers need the context's thread should wrap the Fire call in Post.
		/// </summary>
		public static void Post(Action action)
		{
			MainSynchronizationContext.Post(state => action(), null);
		}

		#region Hide All
		/// <summary>
		/// Invocation list behind EventHideAll, where null means no subscribers. Delegate.Combine
		/// with a null field yields just the new handler, and removing the last handler yields null
		/// again, which is the state the Fire method tests for.
		/// </summary>
		private static DelegateHideAll EventHideAllInstance;
		/// <summary>
		/// Adding the same handler twice makes it run twice per fire. Removing takes out its last
		/// occurrence, and removing a handler that was never added leaves the list unchanged.
		/// Because the static field holds each handler's target, a subscriber stays reachable until
		/// it unsubscribes.
		/// </summary>
		public static event DelegateHideAll EventHideAll { add { EventHideAllInstance =
 (DelegateHideAll)Delegate.Combine(EventHideAllInstance, value); } remove { EventHideAllInstance =
 (DelegateHideAll)Delegate.Remove(EventHideAllInstance,
 value); } }
		/// <summary>
		/// Runs every subscriber synchronously in subscription order. If one handler throws, the
		/// later ones are skipped and the exception propagates to the caller. With no subscribers
		/// the null check makes this a no-op. The same applies to every Fire method below.
		/// </summary>
		public static void FireHideAll()
		{
			if (EventHideAllInstance != null)
			{
				EventHideAllInstance();
			}
		}
		#endregion

		#region Show All
		/// <summary>
		/// Kept separate from EventHideAll, so firing hide never reaches show subscribers or the
		/// reverse. A component that reacts to both has to subscribe to each.
		/// </summary>
		private static DelegateShowAll EventShowAllInstance;
		public static event DelegateShowAll EventShowAll { add { EventShowAllInstance =
 (DelegateShowAll)Delegate.Combine(EventShowAllInstance, value); } remove { EventShowAllInstance =
 (DelegateShowAll)Delegate.Remove(EventShowAllInstance,
 value); } }
		public static void FireShowAll()
		{
			if (EventShowAllInstance != null)
			{
				EventShowAllInstance();
			}
		}
		#endregion

		#region Dispose All
		/// <summary>
		/// Firing does not clear this list, so handlers remain subscribed after FireDisposeAll. A
		/// disposed subscriber that does not remove itself will be called again on any later fire.
		/// </summary>
		private static DelegateDisposeAll EventDisposeAllInstance;
		public static event DelegateDisposeAll EventDisposeAll { add { EventDisposeAllInstance =
 (DelegateDisposeAll)Delegate.Combine(EventDisposeAllInstance, value); } remove { EventDisposeAllInstance =
 (DelegateDisposeAll)Delegate.Remove(EventDisposeAllInstance,
 value); } }
		public static void FireDisposeAll()
		{
			if (EventDisposeAllInstance != null)
			{
				EventDisposeAllInstance();
			}
		}
		#endregion

		#region Restart Request
		private static DelegateRestart EventRestartInstance;
		public static event DelegateRestart EventRestart { add { EventRestartInstance =
 (DelegateRestart)Delegate.Combine(EventRestartInstance, value); } remove { EventRestartInstance =
 (DelegateRestart)Delegate.Remove(EventRestartInstance,
 value); } }
		/// <summary>
		/// Only notifies the subscribers. Any restart work happens inside the handlers, and this
		/// method returns after all of them finish.
		/// </summary>
		public static void FireRestart()
		{
			if (EventRestartInstance != null)
			{
				EventRestartInstance();
			}
		}
		#endregion

		#region Show Message
		private static DelegateShowMsg EventShowMsgInstance;
		public static event DelegateShowMsg EventShowMsg { add { EventShowMsgInstance =
 (DelegateShowMsg)Delegate.Combine(EventShowMsgInstance, value); } remove { EventShowMsgInstance =
 (DelegateShowMsg)Delegate.Remove(EventShowMsgInstance,
 value); } }
		/// <summary>
		/// Passes all four arguments unchanged to every handler. No null or empty check is made on
		/// msg, ackActionTitle or url, so each handler gets exactly what the caller supplied.
		/// </summary>
		public static void FireShowMsg(string msg, string ackActionTitle, bool isExit, string url)
		{
			if (EventShowMsgInstance != null)
			{
				EventShowMsgInstance(msg, ackActionTitle, isExit, url);
			}
		}
		#endregion

		#region Notify MainWindow to reset webview (Single/All)
		private static Delegate_MainWindow_ToResetWebView Event_MainWindow_ToResetWebView_Instance;
		public static event Delegate_MainWindow_ToResetWebView Event_MainWindow_ToResetWebView { add {
 Event_MainWindow_ToResetWebView_Instance = (Delegate_MainWindow_ToResetWebView)Delegate.Combine(Event_MainWindow_ToResetWebView_Instance, value); } remove { Event_MainWindow_ToResetWebView_Instance = (Delegate_MainWindow_ToResetWebView)Delegate.Remove(Event_MainWindow_ToResetWebView_Instance, value); } }
		/// <summary>
		/// Forwards webViewInfo to each handler without checking it for null. How any particular
		/// value is interpreted is left entirely to the subscribers.
		/// </summary>
		public static void Fire_MainWindow_ToResetWebView(WebViewInfo webViewInfo)
		{
			if (Event_MainWindow_ToResetWebView_Instance != null)
			{
				Event_MainWindow_ToResetWebView_Instance(webViewInfo);
			}
		}
		#endregion

		#region Notify MainWindow to close tab (Single/All)
		private static Delegate_MainWindow_ToCloseWebView Event_MainWindow_ToCloseWebView_Instance;
		public static event Delegate_MainWindow_ToCloseWebView Event_MainWindow_ToCloseWebView { add {
 Event_MainWindow_ToCloseWebView_Instance = (Delegate_MainWindow_ToCloseWebView)Delegate.Combine(Event_MainWindow_ToCloseWebView_Instance, value); } remove { Event_MainWindow_ToCloseWebView_Instance =
 (Delegate_MainWindow_ToCloseWebView)Delegate.Remove(Event_MainWindow_ToCloseWebView_Instance, value); } }
		public static void Fire_MainWindow_ToCloseWebView(WebViewInfo webViewInfo)
		{
			if (Event_MainWindow_ToCloseWebView_Instance != null)
			{
				Event_MainWindow_ToCloseWebView_Instance(webViewInfo);
			}
		}
		#endregion

		#region Notify MainWindow to go On or Search a Keyword
		private static Delegate_MainWindow_ToGoPage Event_MainWindow_ToGoPage_Instance;
		public static event Delegate_MainWindow_ToGoPage Event_MainWindow_ToGoPage { add {
 Event_MainWindow_ToGoPage_Instance = (Delegate_MainWindow_ToGoPage)Delegate.Combine(Event_MainWindow_ToGoPage_Instance, value); } remove { Event_MainWindow_ToGoPage_Instance =
 (Delegate_MainWindow_ToGoPage)Delegate.Remove(Event_MainWindow_ToGoPage_Instance, value); } }
		/// <summary>
		/// Page navigation and keyword search are two separate events. Firing one never reaches
		/// subscribers of the other, so the caller picks the event before firing.
		/// </summary>
		public static void Fire_MainWindow_ToGoPage(string url)
		{
			if (Event_MainWindow_ToGoPage_Instance != null)
			{
				Event_MainWindow_ToGoPage_Instance(url);
			}
		}

		private static Delegate_MainWindow_ToGoSearch Event_MainWindow_ToGoSearch_Instance;
		public static event Delegate_MainWindow_ToGoSearch Event_MainWindow_ToGoSearch { add {
 Event_MainWindow_ToGoSearch_Instance = (Delegate_MainWindow_ToGoSearch)Delegate.Combine(Event_MainWindow_ToGoSearch_Instance, value); } remove { Event_MainWindow_ToGoSearch_Instance =
 (Delegate_MainWindow_ToGoSearch)Delegate.Remove(Event_MainWindow_ToGoSearch_Instance, value); } }
		public static void Fire_MainWindow_ToGoSearch(string keyword)
		{
			if (Event_MainWindow_ToGoSearch_Instance != null)
			{
				Event_MainWindow_ToGoSearch_Instance(keyword);
			}
		}
		#endregion

		#region App Save Bookmark
		private static Delegate_App_ToSaveBookmark Event_App_ToSaveBookmark_Instance;
		public static event Delegate_App_ToSaveBookmark Event_App_ToSaveBookmark { add {
 Event_App_ToSaveBookmark_Instance = (Delegate_App_ToSaveBookmark)Delegate.Combine(Event_App_ToSaveBookmark_Instance, value); } remove { Event_App_ToSaveBookmark_Instance =
 (Delegate_App_ToSaveBookmark)Delegate.Remove(Event_App_ToSaveBookmark_Instance, value); } }
		/// <summary>
		/// Bookmark, history and settings saving are independent events. Triggering one save does
		/// not raise the others, so a caller wanting several must fire each.
		/// </summary>
		public static void Fire_App_ToSaveBookmark()
		{
			if (Event_App_ToSaveBookmark_Instance != null)
			{
				Event_App_ToSaveBookmark_Instance();
			}
		}
		#endregion

		#region App Save History
		private static Delegate_App_ToSaveHistory Event_App_ToSaveHistory_Instance;
		public static event Delegate_App_ToSaveHistory Event_App_ToSaveHistory { add {
 Event_App_ToSaveHistory_Instance = (Delegate_App_ToSaveHistory)Delegate.Combine(Event_App_ToSaveHistory_Instance, value); } remove { Event_App_ToSaveHistory_Instance =
 (Delegate_App_ToSaveHistory)Delegate.Remove(Event_App_ToSaveHistory_Instance, value); } }
		public static void Fire_App_ToSaveHistory()
		{
			if (Event_App_ToSaveHistory_Instance != null)
			{
				Event_App_ToSaveHistory_Instance();
			}
		}
		#endregion

		#region App Save Settings
		private static Delegate_App_ToSaveContextSetting Event_App_ToSaveContextSetting_Instance;
		public static event Delegate_App_ToSaveContextSetting Event_App_ToSaveContextSetting { add {
 Event_App_ToSaveContextSetting_Instance = (Delegate_App_ToSaveContextSetting)Delegate.Combine(Event_App_ToSaveContextSetting_Instance, value); } remove { Event_App_ToSaveContextSetting_Instance =
 (Delegate_App_ToSaveContextSetting)Delegate.Remove(Event_App_ToSaveContextSetting_Instance, value); } }
		/// <summary>
		/// This does not raise Event_App_ToUpdateUI_ContextSetting. A caller that needs both the
		/// save and the UI refresh fires the two methods itself, in the order it needs.
		/// </summary>
		public static void Fire_App_ToSaveContextSetting()
		{
			if (Event_App_ToSaveContextSetting_Instance != null)
			{
				Event_App_ToSaveContextSetting_Instance();
			}
		}
		#endregion

		#region App Notify UI To update Settings
		private static Delegate_App_ToUpdateUI_ContextSetting Event_App_ToUpdateUI_ContextSetting_Instance;
		public static event Delegate_App_ToUpdateUI_ContextSetting Event_App_ToUpdateUI_ContextSetting { add {
 Event_App_ToUpdateUI_ContextSetting_Instance = (Delegate_App_ToUpdateUI_ContextSetting)Delegate.Combine(Event_App_ToUpdateUI_ContextSetting_Instance, value); } remove { Event_App_ToUpdateUI_ContextSetting_Instance =
 (Delegate_App_ToUpdateUI_ContextSetting)Delegate.Remove(Event_App_ToUpdateUI_ContextSetting_Instance, value); } }
		public static void Fire_App_ToUpdateUI_ContextSetting()
		{
			if (Event_App_ToUpdateUI_ContextSetting_Instance != null)
			{
				Event_App_ToUpdateUI_ContextSetting_Instance();
			}
		}
		#endregion

		#region Update User Session
		private static Delegate_App_NotifyUserSessionChanged Event_App_NotifyUserSessionChanged_Instance;
		public static event Delegate_App_NotifyUserSessionChanged Event_App_NotifyUserSessionChanged { add {
 Event_App_NotifyUserSessionChanged_Instance = (Delegate_App_NotifyUserSessionChanged)Delegate.Combine(Event_App_NotifyUserSessionChanged_Instance, value); } remove { Event_App_NotifyUserSessionChanged_Instance =
 (Delegate_App_NotifyUserSessionChanged)Delegate.Remove(Event_App_NotifyUserSessionChanged_Instance, value); } }
		/// <summary>
		/// Carries no arguments, so handlers learn the new session state from wherever they read
		/// it, not from this call.
		/// </summary>
		public static void Fire_App_NotifyUserSessionChanged()
		{
			if (Event_App_NotifyUserSessionChanged_Instance != null)
			{
				Event_App_NotifyUserSessionChanged_Instance();
			}
		}
		#endregion

		#region MainWindow Reload All Tabs
		private static Delegate_MainWindow_ToReloadWebView Event_MainWindow_ToReloadWebView_Instance;
		public static event Delegate_MainWindow_ToReloadWebView Event_MainWindow_ToReloadWebView { add {
 Event_MainWindow_ToReloadWebView_Instance = (Delegate_MainWindow_ToReloadWebView)Delegate.Combine(Event_MainWindow_ToReloadWebView_Instance, value); } remove { Event_MainWindow_ToReloadWebView_Instance =
 (Delegate_MainWindow_ToReloadWebView)Delegate.Remove(Event_MainWindow_ToReloadWebView_Instance, value); } }
		/// <summary>
		/// Takes the same WebViewInfo argument as the reset and close events but has its own
		/// subscriber list. A reset or close handler is never called for a reload.
		/// </summary>
		public static void Fire_MainWindow_ToReloadWebView(WebViewInfo webViewInfo)
		{
			if (Event_MainWindow_ToReloadWebView_Instance != null)
			{
				Event_MainWindow_ToReloadWebView_Instance(webViewInfo);
			}
		}
		#endregion

		#region MainWindow Close Other Tabs
		/// <summary>
		/// Closing other tabs, left tabs and right tabs are three distinct events. A handler
		/// receives only the variants it registered for, and the variant is chosen by which Fire
		/// method is called.
		/// </summary>
		private static Delegate_MainWindow_ToCloseOtherTabWebView Event_MainWindow_ToCloseOtherTabWebView_Instance;
		public static event Delegate_MainWindow_ToCloseOtherTabWebView Event_MainWindow_ToCloseOtherTabWebView { add { Event_MainWindow_ToCloseOtherTabWebView_Instance = (Delegate_MainWindow_ToCloseOtherTabWebView)Delegate.Combine(Event_MainWindow_ToCloseOtherTabWebView_Instance, value); } remove { Event_MainWindow_ToCloseOtherTabWebView_Instance = (Delegate_MainWindow_ToCloseOtherTabWebView)Delegate.Remove(Event_MainWindow_ToCloseOtherTabWebView_Instance, value); } }
		public static void Fire_MainWindow_ToCloseOtherTabWebView(WebViewInfo webViewInfo)
		{
			if (Event_MainWindow_ToCloseOtherTabWebView_Instance != null)
			{
				Event_MainWindow_ToCloseOtherTabWebView_Instance(webViewInfo);
			}
		}
		#endregion

		#region MainWindow Close Left Tabs
		private static Delegate_MainWindow_ToCloseLeftTabWebView Event_MainWindow_ToCloseLeftTabWebView_Instance;
		public static event Delegate_MainWindow_ToCloseLeftTabWebView Event_MainWindow_ToCloseLeftTabWebView { add { Event_MainWindow_ToCloseLeftTabWebView_Instance = (Delegate_MainWindow_ToCloseLeftTabWebView)Delegate.Combine(Event_MainWindow_ToCloseLeftTabWebView_Instance, value); } remove { Event_MainWindow_ToCloseLeftTabWebView_Instance = (Delegate_MainWindow_ToCloseLeftTabWebView)Delegate.Remove(Event_MainWindow_ToCloseLeftTabWebView_Instance, value); } }
		public static void Fire_MainWindow_ToCloseLeftTabWebView(WebViewInfo webViewInfo)
		{
			if (Event_MainWindow_ToCloseLeftTabWebView_Instance != null)
			{
				Event_MainWindow_ToCloseLeftTabWebView_Instance(webViewInfo);
			}
		}
		#endregion

		#region MainWindow Close Right Tabs
		private static Delegate_MainWindow_ToCloseRightTabWebView Event_MainWindow_ToCloseRightTabWebView_Instance;
		public static event Delegate_MainWindow_ToCloseRightTabWebView Event_MainWindow_ToCloseRightTabWebView { add { Event_MainWindow_ToCloseRightTabWebView_Instance = (Delegate_MainWindow_ToCloseRightTabWebView)Delegate.Combine(Event_MainWindow_ToCloseRightTabWebView_Instance, value); } remove { Event_MainWindow_ToCloseRightTabWebView_Instance = (Delegate_MainWindow_ToCloseRightTabWebView)Delegate.Remove(Event_MainWindow_ToCloseRightTabWebView_Instance, value); } }
		/// <summary>
		/// Returns only after every right-tab handler has run. If no handler is subscribed, the
		/// request is dropped with no queueing for handlers added later.
		/// </summary>
		public static void Fire_MainWindow_ToCloseRightTabWebView(WebViewInfo webViewInfo)
		{
			if (Event_MainWindow_ToCloseRightTabWebView_Instance != null)
			{
				Event_MainWindow_ToCloseRightTabWebView_Instance(webViewInfo);
			}
		}
		#endregion
	}
}
