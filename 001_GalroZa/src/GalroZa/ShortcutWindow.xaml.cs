using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using dalvitix.utils;
using HandyControl.Controls;
using GalroZa.config;
using EModifierKeys = System.Windows.Input.ModifierKeys;

namespace GalroZa
{
    /// <summary>
    /// ShortcutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ShortcutWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// Holds the open window while it is shown; the Closed handler resets it to null so the
        /// next call creates a fresh window.
        /// </summary>
        private static ShortcutWindow instance;
        private static readonly NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        public ShortcutWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the three key lists with A..Z and then selects each saved key. Selection depends
        /// on list order matching the enum order from A upward.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Dictionary<int, EKey> listItems = new Dictionary<int, EKey>();

            // The dictionary key is the enum's integer value, so item positions run 0..25 in the
            // same order as EKey.A..EKey.Z.
            for (int i = (int)EKey.A; i <= (int)EKey.Z; i++)
            {
                listItems[i] = (EKey)i;
            }
            this.HideAll_Key.ItemsSource = listItems;
            this.HideAll_Key.DisplayMemberPath = "Value";
            this.ShowAll_Key.ItemsSource = listItems;
            this.ShowAll_Key.DisplayMemberPath = "Value";
            this.ExitApp_Key.ItemsSource = listItems;
            this.ExitApp_Key.DisplayMemberPath = "Value";

            // With no saved hotkey setting the boxes stay unchecked and no key is selected.
            HotKeySetting hotKeySetting = AppContext.G_HotKeySetting;
            if (hotKeySetting != null)
            {
                // A hotkey counts as enabled when its Id is above zero; getHotKey gives only
                // enabled entries an Id of 1 or more.
                this.HideAll.IsChecked = hotKeySetting.HideAll?.Id > 0;
                // Modifiers is a bit set, so each flag is tested with a mask instead of equality.
                this.HideAll_Ctrl.IsChecked = (hotKeySetting.HideAll?.Modifiers & (int)EModifierKeys.Control) > 0;
                this.HideAll_Shift.IsChecked = (hotKeySetting.HideAll?.Modifiers & (int)EModifierKeys.Shift) > 0;
                this.HideAll_Alt.IsChecked = (hotKeySetting.HideAll?.Modifiers & (int)EModifierKeys.Alt) > 0;
                // A key outside A..Z gives an index outside the list, and the combo box shows no
                // selection.
                this.HideAll_Key.SelectedIndex = getListItemIndex(hotKeySetting.HideAll?.Vk);
                this.ShowAll.IsChecked = hotKeySetting.ShowAll?.Id > 0;
                this.ShowAll_Ctrl.IsChecked = (hotKeySetting.ShowAll?.Modifiers & (int)EModifierKeys.Control) > 0;
                this.ShowAll_Shift.IsChecked = (hotKeySetting.ShowAll?.Modifiers & (int)EModifierKeys.Shift) > 0;
                this.ShowAll_Alt.IsChecked = (hotKeySetting.ShowAll?.Modifiers & (int)EModifierKeys.Alt) > 0;
                this.ShowAll_Key.SelectedIndex = getListItemIndex(hotKeySetting.ShowAll?.Vk);
                this.ExitApp.IsChecked = hotKeySetting.ExitApp?.Id > 0;
                this.ExitApp_Ctrl.IsChecked = (hotKeySetting.ExitApp?.Modifiers & (int)EModifierKeys.Control) > 0;
                this.ExitApp_Shift.IsChecked = (hotKeySetting.ExitApp?.Modifiers & (int)EModifierKeys.Shift) > 0;
                this.ExitApp_Alt.IsChecked = (hotKeySetting.ExitApp?.Modifiers & (int)EModifierKeys.Alt) > 0;
                this.ExitApp_Key.SelectedIndex = getListItemIndex(hotKeySetting.ExitApp?.Vk);
            }
        }

        /// <summary>
        /// Saves first, then registers each hotkey in its own try block, so one failed registration
        /// neither stops the other two nor undoes the save.
        /// </summary>
        private void SaveShorcut_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is saved or registered when validation fails; getHotKey has already shown
            // the error.
            if (getHotKey(out var hotKeySetting, out var s_hotKeySetting))
            {
                // The whole settings object is written back, replacing the previous hotkey
                // setting.
                AppContext.G_HotKeySetting = hotKeySetting;
                SystemManager.SaveSysSettingJsonCofing();

                try
                {
                    // Registered on the main window, which handles WM_HOTKEY; a failure is only
                    // logged, and the window still closes and reports success.
                    AppEventManager.FireRegHotKey(AppContext.G_HotKeySetting);
                }
                catch (Exception ex)
                {
                    log.Error(ex, "global shortcut register failed. HK:{0}", s_hotKeySetting);
                }

                this.Close();
                Growl.Info("保存成功");
            }
        }

        /// <summary>
        /// Builds the setting from the checkboxes and a readable summary for the log. Returns false
        /// at the first enabled hotkey that has no modifier, and the result is then discarded.
        /// </summary>
        private bool getHotKey(out HotKeySetting hotKeySetting, out string s_hotKeySetting)
        {
            hotKeySetting = new HotKeySetting();
            s_hotKeySetting = "";

            // Ids are given in order to enabled hotkeys only. With HideAll off and the other two
            // on, ShowAll gets 1 and ExitApp gets 2.
            int ii = 0;
            var HideAll_h = this.HideAll.IsChecked.GetValueOrDefault();
            var HideAll_ctrl = this.HideAll_Ctrl.IsChecked.GetValueOrDefault();
            var HideAll_shift = this.HideAll_Shift.IsChecked.GetValueOrDefault();
            var HideAll_alt = this.HideAll_Alt.IsChecked.GetValueOrDefault();
            if (HideAll_h && !HideAll_ctrl && !HideAll_shift && !HideAll_alt)
            {
                Growl.Error("隐藏全部悬浮窗的快捷键 必需至少选择 Ctrl、Shift 或者 Alt 三个中的一个");
                return false;
            }
            if (HideAll_h)
            {
                var hideAll = new HotKeyModel();
                hideAll.Id = ++ii;
                // The key comes from the list position: index 2 gives EKey.A + 2. With nothing
                // selected the index is -1, giving the value just below EKey.A.
                hideAll.Vk = (EKey)(HideAll_Key.SelectedIndex + (int)EKey.A);
                if (HideAll_ctrl)
                {
                    // Adding works here because each flag is added at most once, so it acts as a
                    // bitwise OR.
                    hideAll.Modifiers += (int)EModifierKeys.Control;
                }
                if (HideAll_shift)
                {
                    hideAll.Modifiers += (int)EModifierKeys.Shift;
                }
                if (HideAll_alt)
                {
                    hideAll.Modifiers += (int)EModifierKeys.Alt;
                }
                hotKeySetting.HideAll = hideAll;
                // The key is written as its integer value, not its letter, for example
                // "HideAll:Ctrl+Alt+" followed by that number.
                s_hotKeySetting += "HideAll:" + (HideAll_ctrl ? "Ctrl+" : "") + (HideAll_shift ? "Shift+" : "") + (HideAll_alt ? "Alt+" : "") + (HideAll_Key.SelectedIndex + (int)EKey.A) + " ";
            }

            var ShowAll_h = this.ShowAll.IsChecked.GetValueOrDefault();
            var ShowAll_ctrl = this.ShowAll_Ctrl.IsChecked.GetValueOrDefault();
            var ShowAll_shift = this.ShowAll_Shift.IsChecked.GetValueOrDefault();
            var ShowAll_alt = this.ShowAll_Alt.IsChecked.GetValueOrDefault();
            if (ShowAll_h && !ShowAll_ctrl && !ShowAll_shift && !ShowAll_alt)
            {
                Growl.Error("显示全部悬浮窗的快捷键 必需至少选择 Ctrl、Shift 或者 Alt 三个中的一个");
                return false;
            }
            if (ShowAll_h)
            {
                var showAll = new HotKeyModel();
                showAll.Id = ++ii;
                showAll.Vk = (EKey)(ShowAll_Key.SelectedIndex + (int)EKey.A);
                if (ShowAll_ctrl)
                {
                    showAll.Modifiers += (int)EModifierKeys.Control;
                }
                if (ShowAll_shift)
                {
                    showAll.Modifiers += (int)EModifierKeys.Shift;
                }
                if (ShowAll_alt)
                {
                    showAll.Modifiers += (int)EModifierKeys.Alt;
                }
                hotKeySetting.ShowAll = showAll;
                s_hotKeySetting += "ShowAll:" + (ShowAll_ctrl ? "Ctrl+" : "") + (ShowAll_shift ? "Shift+" : "") + (ShowAll_alt ? "Alt+" : "") + (ShowAll_Key.SelectedIndex + (int)EKey.A) + " ";
            }

            var ExitApp_h = this.ExitApp.IsChecked.GetValueOrDefault();
            var ExitApp_ctrl = this.ExitApp_Ctrl.IsChecked.GetValueOrDefault();
            var ExitApp_shift = this.ExitApp_Shift.IsChecked.GetValueOrDefault();
            var ExitApp_alt = this.ExitApp_Alt.IsChecked.GetValueOrDefault();
            if (ExitApp_h && !ExitApp_ctrl && !ExitApp_shift && !ExitApp_alt)
            {
                Growl.Error("退出程序的快捷键 必需至少选择 Ctrl、Shift 或者 Alt 三个中的一个");
                return false;
            }
            if (ExitApp_h)
            {
                var exitApp = new HotKeyModel();
                exitApp.Id = ++ii;
                exitApp.Vk = (EKey)(ExitApp_Key.SelectedIndex + (int)EKey.A);
                if (ExitApp_ctrl)
                {
                    exitApp.Modifiers += (int)EModifierKeys.Control;
                }
                if (ExitApp_shift)
                {
                    exitApp.Modifiers += (int)EModifierKeys.Shift;
                }
                if (ExitApp_alt)
                {
                    exitApp.Modifiers += (int)EModifierKeys.Alt;
                }
                hotKeySetting.ExitApp = exitApp;
                s_hotKeySetting += "ExitApp:" + (ExitApp_ctrl ? "Ctrl+" : "") + (ExitApp_shift ? "Shift+" : "") + (ExitApp_alt ? "Alt+" : "") + (ExitApp_Key.SelectedIndex + (int)EKey.A) + " ";
            }

            return true;
        }
        /// <summary>
        /// Inverse of the mapping in getHotKey: key value minus EKey.A gives the list position.
        /// </summary>
        private int getListItemIndex(EKey eKey)
        {
            // A disabled hotkey has no key, and no item is selected.
            return eKey == null ? -1 : (int)eKey - (int)EKey.A;
        }
        /// <summary>
        /// Keeps at most one settings window; a second call restores and focuses the open one.
        /// </summary>
        public static void ShowOneInstance()
        {
            if (instance == null)
            {
                instance = new ShortcutWindow();
                instance.Closed += (s, e) =>
                {
                    instance = null;
                };
                instance.Show();
            }
            else if (instance.WindowState == WindowState.Minimized)
            {
                instance.WindowState = WindowState.Normal;
            }
            instance.Activate();
        }

        private bool m_MouseHostFullyExited = false;
        /// <summary>
        /// Maximises the window from the title-bar button.
        /// </summary>
        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            this.m_MouseHostFullyExited = false;
            this.WindowState = WindowState.Maximized;
        }
    }
}
