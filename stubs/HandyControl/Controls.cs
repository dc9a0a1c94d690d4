// Stand-ins for HandyControl's ComboBox, PreviewSlider, Gravatar and MessageBox, written from
// this program's callers in plain WPF.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace HandyControl.Controls
{
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }

    /// <summary>A slider that previews its value in a tooltip while it is dragged.</summary>
    public class PreviewSlider : Slider
    {
        public PreviewSlider()
        {
            AutoToolTipPlacement = AutoToolTipPlacement.TopLeft;
            AutoToolTipPrecision = 2;
        }
    }

    /// <summary>An avatar picture.</summary>
    public class Gravatar : ContentControl
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
            nameof(Source), typeof(ImageSource), typeof(Gravatar),
            new PropertyMetadata(null, (d, e) => ((Gravatar)d).Content = new Image { Source = (ImageSource)e.NewValue, Stretch = Stretch.UniformToFill }));

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }

    public static class MessageBox
    {
        public static MessageBoxResult Info(string messageBoxText, string caption)
        {
            return System.Windows.MessageBox.Show(messageBoxText, caption ?? string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
