// Stand-in for HandyControl's Window: a plain WPF window that shows NonClientAreaContent in a
// strip above its content.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace HandyControl.Controls
{
    public class Window : System.Windows.Window
    {
        public static readonly DependencyProperty NonClientAreaContentProperty = DependencyProperty.Register(
            nameof(NonClientAreaContent), typeof(object), typeof(Window), new PropertyMetadata(null));

        public object NonClientAreaContent
        {
            get => GetValue(NonClientAreaContentProperty);
            set => SetValue(NonClientAreaContentProperty, value);
        }

        public Window()
        {
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            var dock = new FrameworkElementFactory(typeof(DockPanel));
            var top = new FrameworkElementFactory(typeof(ContentPresenter));
            top.SetValue(DockPanel.DockProperty, Dock.Top);
            top.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(NonClientAreaContentProperty));
            var decorator = new FrameworkElementFactory(typeof(AdornerDecorator));
            decorator.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            dock.AppendChild(top);
            dock.AppendChild(decorator);
            border.AppendChild(dock);
            Template = new ControlTemplate(typeof(Window)) { VisualTree = border };
        }
    }
}
