/*
 * Backs a single-instance window that edits the sprite's size and border settings and publishes
 * each change immediately. On load the current global settings fill the controls. Every edit path
 * (keys, wheel, border buttons, slider, color picker) updates its control and then calls apply.
 * apply rebuilds a settings object from the controls, makes it global, saves, and raises the
 * skin-change event.
 */
using dalvitix.utils;
using System;
using System.Media;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GalroZa
{
    public partial class SpriteSettingWindow : Window
    {
        private bool nethost_Shown = false;
        /// <summary>
        /// Last applied settings: GetTextValues falls back to it for sizes that don't parse and
        /// copies its border color from it.
        /// </summary>
        private SpriteSettingInfo _spriteSettingInfo;

        /// <summary>
        /// The one open window, cleared on close so that ShowOneInstance builds a fresh one.
        /// </summary>
        private static SpriteSettingWindow instance;

        public SpriteSettingWindow()
        {
            InitializeComponent();
        }

        private void HostWindow_ContentRendered(object sender, EventArgs e)
        {
            this.nethost_Shown = true;
        }

        private void HostWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this.nethost_Shown)
            {
                this.nethost_Shown = true;
            }

            // Shares AppContext.G_SpriteSetting until the first apply, which swaps in a new object.
            this._spriteSettingInfo = AppContext.G_SpriteSetting;
            this.SetTextValues(this._spriteSettingInfo);
        }

        private void SetTextValues(SpriteSettingInfo s)
        {
            this.txbDiameterSize.Text = s.DiameterSize.ToString();
            this.txbBorderSize.Text = s.BorderSize.ToString();
            // Set after both text boxes because a changed slider value fires
            // BorderOpacity_ValueChanged. Its apply reads the boxes, so they must already hold the
            // loaded sizes.
            this.BorderOpacity.Value = s.BorderOpacity;
            if (!string.IsNullOrEmpty(s.BorderColor))
            {
                // The string uses #AARRGGBB form, as written by the picker handler; an empty
                // string leaves the picker as it is.
                this.borderColorPicker.SelectedBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(s.BorderColor));
            }
        }

        private SpriteSettingInfo GetTextValues()
        {
            var s = new SpriteSettingInfo();
            // Key input filters characters, not pasted or deleted text, so a box that is empty or
            // holds no int keeps the size set before.
            s.DiameterSize = int.TryParse(this.txbDiameterSize.Text, out int diameterSize) ? diameterSize : this._spriteSettingInfo?.DiameterSize ?? s.DiameterSize;
            s.BorderSize = int.TryParse(this.txbBorderSize.Text, out int borderSize) ? borderSize : this._spriteSettingInfo?.BorderSize ?? s.BorderSize;
            s.BorderOpacity = this.BorderOpacity.Value;
            // The color is not read from the picker, so the picker handler stores the new color in
            // the held object before it calls apply.
            s.BorderColor = this._spriteSettingInfo?.BorderColor;
            return s;
        }

        public static void ShowOneInstance()
        {
            if (instance == null)
            {
                instance = new SpriteSettingWindow();
                var w = Window.GetWindow(Application.Current.MainWindow);
                instance.Left = w.Left;
                // Opens overlapping the main window's bottom edge: with a main window Top of 100
                // and Height of 600, this window's Top is 650.
                instance.Top = w.Top + w.Height - 50;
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

        public void ReLocation()
        {
            var w = Window.GetWindow(Application.Current.MainWindow);
            instance.Left = w.Left;
            instance.Top = w.Top + w.Height - 50;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            instance = null;
        }

        private void BorderOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.apply();
        }

        private void borderColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<SolidColorBrush> e)
        {
            // Before Loaded has set the held object, a color change is ignored rather than stored
            // or applied.
            if (this._spriteSettingInfo == null)
            {
                return;
            }
            // While the held object is still the shared global from Loaded, this write reaches the
            // global directly, before apply replaces it.
            this._spriteSettingInfo.BorderColor = e.NewValue.Color.ToString();
            this.apply();
        }

        private void apply()
        {
            // A new object is built from the controls first and then becomes the global, so the
            // save and the skin event run with it in place.
            this._spriteSettingInfo = this.GetTextValues();
            AppContext.G_SpriteSetting = this._spriteSettingInfo;
            SystemManager.SaveSysSettingJsonCofing();
            AppEventManager.Fire_Sprite_ChangeSkinStyle(this._spriteSettingInfo);
        }

        private void btnResetDiameterSize_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the text; the default 42 takes effect when a later apply reads the box.
            this.txbDiameterSize.Text = "42";
        }

        private void btnResetBorderSize_Click(object sender, RoutedEventArgs e)
        {
            this.txbBorderSize.Text = "3";
            // If the slider value actually changes, BorderOpacity_ValueChanged runs apply, which
            // also picks up the reset border size.
            this.BorderOpacity.Value = 0.5;
        }

        private void SpriteSettingWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down step the diameter by 10, so 42 becomes 52 or 32. Other keys, or text
            // that isn't an int, change nothing.
            if(int.TryParse(this.txbDiameterSize.Text,out var diSize))
            {
                if(e.Key == Key.Up)
                {
                    diSize += 10;
                }
                else if(e.Key == Key.Down)
                {
                    diSize -= 10;
                }
                else
                {
                    return;
                }
                txbDiameterSize.Text = diSize.ToString();
                apply();
            }
        }

        private void SpriteSettingWindow_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (int.TryParse(this.txbDiameterSize.Text, out var diSize))
            {
                if (e.Delta > 0)
                {
                    diSize += 10;
                }
                else if (e.Delta < 0)
                {
                    diSize -= 10;
                }
                else
                {
                    return;
                }
                txbDiameterSize.Text = diSize.ToString();
                apply();
            }
        }

        private void btnAddBorderSize_Click(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(this.txbBorderSize.Text, out var borderSize))
            {
                txbBorderSize.Text = (borderSize + 1).ToString();
                apply();
            }
        }

        private void btnSubBorderSize_Click(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(this.txbBorderSize.Text, out var borderSize))
            {
                var newVal = borderSize - 1;
                // Stops at zero: from 0 the text stays 0 and nothing is applied.
                if (newVal < 0)
                    return;
                txbBorderSize.Text = newVal.ToString();
                apply();
            }
        }

        private void txbDiameterSize_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Blocks the typed text unless it contains at least one digit; IsMatch finds a digit
            // anywhere in it.
            e.Handled = !new Regex("[0-9]").IsMatch(e.Text);
        }
    }
}
