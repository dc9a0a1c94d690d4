/*
 * Stacks every child on the others, each filling the whole panel. Children are measured with
 * unlimited space, and the panel reports the size it was offered as its desired size.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace GalroZa.Usercontrols;

public class BrowserTabItemLayout: Panel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BrowserTabItemLayout()
    {
    }

    // 重写MeasureOverride方法，用于测量元素的理想大小并返回所需的大小
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override Size MeasureOverride(Size availableSize)
    {
        Size infiniteSize = new(double.PositiveInfinity, double.PositiveInfinity);
        foreach (UIElement element in Children)
        {
            element.Measure(infiniteSize);
        }
        return availableSize;
    }
    // 重写ArrangeOverride方法，用于排列并调整元素的大小和位置
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override Size ArrangeOverride(Size finalSize)
    {
        foreach (UIElement element in Children)
        {
            // Unless Panel.ZIndex is set, later children draw over earlier ones.
            element.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
        }
        return finalSize;
    }
}
