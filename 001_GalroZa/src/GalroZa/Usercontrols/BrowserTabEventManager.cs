namespace GalroZa.usercontrols
{
    /// <summary>
    /// BrowserTabEventManager
    /// </summary>
    public partial class BrowserTabEventManager
    {
        /// <summary>
        /// The index is the tab's position among its panel's children.
        /// </summary>
        public delegate void Delegate_TabItemClicked(GalroZa.Usercontrols.BrowserTabItem browserTabItem, int browserTabItemIndex);

        /// <summary>
        /// The field is static, so subscribed handlers stay referenced until they are removed.
        /// </summary>
        private static BrowserTabEventManager.Delegate_TabItemClicked _Event_TabItemClicked;

        public static event BrowserTabEventManager.Delegate_TabItemClicked Event_TabItemClicked
        {
            add
            {
                _Event_TabItemClicked = ((BrowserTabEventManager.Delegate_TabItemClicked)(System.Delegate.Combine(_Event_TabItemClicked, value)));
            }
            remove
            {
                _Event_TabItemClicked = ((BrowserTabEventManager.Delegate_TabItemClicked)(System.Delegate.Remove(_Event_TabItemClicked, value)));
            }
        }

        public static void Fire_TabItemClicked(GalroZa.Usercontrols.BrowserTabItem browserTabItem, int browserTabItemIndex)
        {
            // Copying to a local first keeps the null check and the call on the same delegate,
            // even if a handler is removed in between.
            BrowserTabEventManager.Delegate_TabItemClicked handler = _Event_TabItemClicked;
            if (handler != null)
            {
                handler(browserTabItem, browserTabItemIndex);
            }
        }
    }
}
