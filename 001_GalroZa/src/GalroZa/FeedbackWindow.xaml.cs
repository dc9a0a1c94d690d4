/*
 * Code-behind for a feedback dialog whose contact and suggestion fields bind to a
 * FeedbackWindowContextData. ShowSelf positions the window, binds new data and hands it to
 * MainWindow.JustLeave. When the window becomes visible, a blank contact is filled from
 * MineViewModel.Email. The confirm button sets Ack, and closing copies Ack into
 * DialogResultEntity.
 */
using HandyControl.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Microsoft.Extensions.DependencyInjection;

namespace GalroZa
{
    /// <summary>
    /// FeedbackWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FeedbackWindow : HandyControl.Controls.Window
    {
        FeedbackWindowContextData feedbackWindowContextData = new FeedbackWindowContextData();

        /// <summary>
        /// Set only by btnAck_Click after its check passes; closing the window any other way leaves
        /// it false.
        /// </summary>
        bool Ack = false;

        bool DialogResultEntity = false;

        public FeedbackWindow()
        {
            InitializeComponent();
        }

        private void btnAck_Click(object sender, RoutedEventArgs e)
        {
            // Blocks only when both fields are blank; one filled field is enough to close.
            if (string.IsNullOrWhiteSpace(feedbackWindowContextData.Contact) && string.IsNullOrWhiteSpace(feedbackWindowContextData.Suggest))
            {
                Growl.Error("邮箱以及建议不能为空");
                return;
            }
            Ack = true;
            this.Close();
        }

        public static void ShowSelf(System.Windows.Window owner)
        {
            var w = new FeedbackWindow();
            w.Owner = owner;
            if (owner != null)
            {
                w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            // The DataContext is bound here and not in the constructor, so a window created
            // directly has no bound data.
            w.feedbackWindowContextData = new FeedbackWindowContextData();
            w.DataContext = w.feedbackWindowContextData;

            App.ServiceProvider.GetService<MainWindow>().JustLeave(w);
        }

        private void Window_PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Handles every dependency property change, but acts only when the window turns
            // visible, and never overwrites a contact already entered.
            if (e.Property == IsVisibleProperty && (bool)e.NewValue)
            {
                if (string.IsNullOrWhiteSpace(feedbackWindowContextData.Contact))
                {
                    // GetService returns null for an unregistered type; that exception, like any
                    // from Email, is swallowed and the field stays blank.
                    try
                    {
                        feedbackWindowContextData.Contact = App.ServiceProvider.GetService<MineViewModel>().Email;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            this.DialogResultEntity = Ack;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CallbackBitmapEffect();
        }

        /// <summary>
        /// 内容区的阴影效果
        /// </summary>
        private void CallbackBitmapEffect()
        {
            if (Content is UIElement content)
            {
                // A ShadowDepth of 0 centres the shadow so it spreads evenly on all sides.
                content.Effect = new DropShadowEffect { BlurRadius = 8, ShadowDepth = 0, Opacity = 0.3 };
            }
        }
    }
}
