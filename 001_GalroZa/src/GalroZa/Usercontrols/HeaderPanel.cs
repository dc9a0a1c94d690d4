using System.Windows;
using System.Windows.Controls;

namespace GalroZa.Usercontrols
{
    /// <summary>
    /// 标签栏：标签页列表（HeaderTabItemPanel）与新建标签按钮（MNewTabButton）
    /// </summary>
    public class HeaderPanel : DockPanel
    {
        public const double HEIGHT = 36;

        public Button MNewTabButton { get; } = new Button { Content = "+", Width = 32, Height = 28, Margin = new Thickness(2, 4, 2, 0), ToolTip = "新建标签页" };
        public StackPanel HeaderTabItemPanel { get; } = new StackPanel { Orientation = Orientation.Horizontal, Height = 32, VerticalAlignment = VerticalAlignment.Bottom };

        public HeaderPanel()
        {
            Height = HEIGHT;
            // With LastChildFill off, the + button keeps its width and sits right after the tabs.
            LastChildFill = false;
            SetDock(HeaderTabItemPanel, Dock.Left);
            SetDock(MNewTabButton, Dock.Left);
            // The order of adding sets the left-to-right order: tabs first, then the button.
            Children.Add(HeaderTabItemPanel);
            Children.Add(MNewTabButton);
        }
    }
}
