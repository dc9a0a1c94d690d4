/*
 * A single shared overlay window takes the place of the hidden settings window. ShowOneInstance
 * creates the overlay on first use, sizes and places it over the given bounds, and cancels any
 * running fade. Clicking the overlay starts an 800 ms fade to zero opacity. When the fade ends,
 * the overlay hides and SettingWindow.ShowSelf opens a new settings window. The _IsShowing flag
 * links these two paths, so a fade cut short by a new show does not hide the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace GalroZa
{
    /// <summary>
    /// OpacityShadowWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OpacityShadowWindow : Window
    {
        /// <summary>
        /// Assigned only on first use and never cleared, so every later call reuses the same
        /// window.
        /// </summary>
        static OpacityShadowWindow _LastOpenInstance = null;

        bool _IsShowing = false;

        public OpacityShadowWindow()
        {
            InitializeComponent();
        }

        public static void ShowOneInstance(double left, double top, double width, double height)
        {
            if (_LastOpenInstance == null)
            {
                _LastOpenInstance = new OpacityShadowWindow();
                _LastOpenInstance.Show();
            }

            try
            {
                // Each side grows by one, so a 400×300 settings window gets a 401×301 overlay.
                _LastOpenInstance.Width = width + 1;
                _LastOpenInstance.Height = height + 1;

                _LastOpenInstance.Left = left;
                _LastOpenInstance.Top = top;

                // Passing null removes the fade that a click started, which returns opacity to its
                // base value.
                _LastOpenInstance.BeginAnimation(UIElement.OpacityProperty, null);
                _LastOpenInstance._IsShowing = true;

                if (!_LastOpenInstance.IsVisible)
                {
                    _LastOpenInstance.Show();
                }
            }
            catch { }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Acts on the shared instance rather than on sender.
            OpacityShadowWindow opacityShadowWindow = _LastOpenInstance;
            if (opacityShadowWindow != null)
            {
                if (opacityShadowWindow._IsShowing == true)
                {
                    opacityShadowWindow._IsShowing = false;
                    DoubleAnimation animation = new DoubleAnimation();
                    animation.To = 0;
                    animation.Duration = TimeSpan.FromMilliseconds(800);
                    // The flag is checked again on completion. If ShowOneInstance ran during the
                    // 800 ms, _IsShowing is true again, and the overlay stays visible with no new
                    // settings window.
                    animation.Completed += (s, args) => { if (opacityShadowWindow._IsShowing == false) { opacityShadowWindow.Hide(); SettingWindow.ShowSelf(null); } };
                    opacityShadowWindow.BeginAnimation(UIElement.OpacityProperty, animation);
                }
            }
        }

        private void Window_MouseUp(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
