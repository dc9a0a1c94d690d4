/*
 * Lays out a browser tab group, with HeaderPanel children across the top and XWebViewHost2
 * children filling the area below HeaderPanel.HEIGHT, all at the full width. Whenever the rendered
 * size changes, SetHeaderPanelWidth gives the first header's tab strip the width the new-tab
 * buttons leave. Children of any other type are never measured or arranged.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace GalroZa.Usercontrols;

public class BrowserTabGroupLayout: Panel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BrowserTabGroupLayout()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
        base.OnRenderSizeChanged(sizeInfo);

        SetHeaderPanelWidth();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHeaderPanelWidth()
    {
        // First throws InvalidOperationException when there is no HeaderPanel child, so one must
        // exist before the first size change.
        var c = Children.OfType<HeaderPanel>().First();
        var SumWidth = Children.OfType<HeaderPanel>().Sum(p => p.MNewTabButton.ActualWidth);
        // For example, a panel 800 wide with one new-tab button 40 wide leaves 760 for the tab
        // items.
        c.HeaderTabItemPanel.Width = this.ActualWidth - SumWidth;
    }

    // 重写MeasureOverride方法，用于测量元素的理想大小并返回所需的大小
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override Size MeasureOverride(Size availableSize)
    {
        Size infiniteSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
        foreach (UIElement element in Children.OfType<HeaderPanel>())
        {
            element.Measure(new Size(double.PositiveInfinity, availableSize.Height));
        }

        foreach (UIElement element in Children.OfType<XWebViewHost2>())
        {
            element.Measure(infiniteSize);
        }
        return availableSize;
    }
    // 重写ArrangeOverride方法，用于排列并调整元素的大小和位置
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override Size ArrangeOverride(Size finalSize)
    {
        foreach (UIElement element in Children.OfType<HeaderPanel>())
        {
            element.Arrange(new Rect(0, 0, finalSize.Width, element.DesiredSize.Height));
        }
        foreach (UIElement element in Children.OfType<XWebViewHost2>())
        {
            // Every web view gets the same rectangle, so they overlap.
            element.Arrange(new Rect(0,HeaderPanel.HEIGHT, finalSize.Width, finalSize.Height - HeaderPanel.HEIGHT));
        }
        return finalSize;
    }
}
