// Stand-in for HandyControl's ColorPicker: a swatch, a hex box and four sliders (A, R, G, B).
// Changing any of them sets SelectedBrush and raises SelectedColorChanged.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace HandyControl.Controls
{
    public class ColorPicker : ContentControl
    {
        public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register(
            nameof(SelectedBrush), typeof(SolidColorBrush), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedBrushChanged));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(SelectedColorChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<SolidColorBrush>), typeof(ColorPicker));

        private readonly Slider[] _sliders = new Slider[4];
        private readonly Border _swatch = new Border { Height = 40, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };
        private readonly TextBox _hex = new TextBox { Margin = new Thickness(0, 6, 0, 6) };
        private bool _updating;

        public ColorPicker()
        {
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(_swatch);
            panel.Children.Add(_hex);
            string[] names = { "A", "R", "G", "B" };
            for (int i = 0; i < 4; i++)
            {
                var row = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
                var label = new TextBlock { Text = names[i], Width = 16 };
                DockPanel.SetDock(label, Dock.Left);
                row.Children.Add(label);
                _sliders[i] = new Slider { Minimum = 0, Maximum = 255, IsSnapToTickEnabled = true, TickFrequency = 1 };
                _sliders[i].ValueChanged += (s, e) => { if (!_updating) SelectedBrush = new SolidColorBrush(ColorFromSliders()); };
                row.Children.Add(_sliders[i]);
                panel.Children.Add(row);
            }
            _hex.LostFocus += (s, e) => ApplyHex();
            _hex.KeyDown += (s, e) => { if (e.Key == System.Windows.Input.Key.Enter) ApplyHex(); };
            Content = panel;
            ShowColor(SelectedBrush.Color);
        }

        public SolidColorBrush SelectedBrush
        {
            get => (SolidColorBrush)GetValue(SelectedBrushProperty);
            set => SetValue(SelectedBrushProperty, value);
        }

        public event RoutedPropertyChangedEventHandler<SolidColorBrush> SelectedColorChanged
        {
            add => AddHandler(SelectedColorChangedEvent, value);
            remove => RemoveHandler(SelectedColorChangedEvent, value);
        }

        private static void OnSelectedBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker)d;
            var brush = (SolidColorBrush)e.NewValue ?? Brushes.Transparent;
            picker.ShowColor(brush.Color);
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<SolidColorBrush>((SolidColorBrush)e.OldValue, brush, SelectedColorChangedEvent));
        }

        private Color ColorFromSliders()
        {
            return Color.FromArgb((byte)_sliders[0].Value, (byte)_sliders[1].Value, (byte)_sliders[2].Value, (byte)_sliders[3].Value);
        }

        private void ShowColor(Color color)
        {
            _updating = true;
            _sliders[0].Value = color.A;
            _sliders[1].Value = color.R;
            _sliders[2].Value = color.G;
            _sliders[3].Value = color.B;
            _updating = false;
            _swatch.Background = new SolidColorBrush(color);
            _hex.Text = color.ToString();
        }

        private void ApplyHex()
        {
            string text = _hex.Text.Trim().TrimStart('#');
            if (text.Length == 6)
            {
                text = "FF" + text;
            }
            if (text.Length == 8 && uint.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint argb))
            {
                SelectedBrush = new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
            }
            else
            {
                ShowColor(SelectedBrush.Color);
            }
        }
    }
}
