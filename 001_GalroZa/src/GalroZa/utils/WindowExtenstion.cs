/*
 * Converts between window layout units and screen pixels. The corner helpers map a point of an
 * element to screen coordinates, and the width and height helpers scale a length by the window's
 * device transform. The window argument of the corner helpers is not read, so they depend only on
 * the element. All of them need the visual to be connected to a presentation source, meaning it is
 * shown on screen.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;

namespace GalroZa.utils;

public static class WindowExtenstion
{
    //获取 窗口的left top 坐标 用于SetWindowLocation
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Point GetLeftTopPointForSetWindowLocation(this Window self, FrameworkElement frameworkElement)
    {
        // PointToScreen returns device pixels. It throws InvalidOperationException when the
        // element is not attached to a presentation source.
        var dip = frameworkElement.PointToScreen(new Point(0, 0));
        return dip;
    }
    //获取 窗口的left bottom 坐标 用于SetWindowLocation
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Point GetLeftBottomPointForSetWindowLocation(this Window self, FrameworkElement frameworkElement)
    {
        var dip = frameworkElement.PointToScreen(new Point(0, frameworkElement.ActualHeight));
        return dip;
    }
    //获取 窗口的right bottom 坐标 用于SetWindowLocation
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Point GetRightBottomPointForSetWindowLocation(this Window self, FrameworkElement frameworkElement)
    {
        var dip = frameworkElement.PointToScreen(new Point(frameworkElement.ActualWidth, frameworkElement.ActualHeight));
        return dip;
    }

    /// <summary>
    /// 将相对于窗口大小的宽度转换为屏幕物理宽度
    /// </summary>
    /// <param name="self"></param>
    /// <param name="width">窗体坐标</param>
    /// <returns>物理像素 坐标</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double WindowWidthToScreenWidth(this Window self, double width)
    {
        var source = PresentationSource.FromVisual(self);
        // M11 is the horizontal DPI scale; at 150% scaling it is 1.5, so a width of 200 becomes
        // 300 pixels.
        return width * source.CompositionTarget.TransformToDevice.M11;
    }

    /// <summary>
    /// 将相对于窗口大小的高度转换为屏幕物理高度
    /// </summary>
    /// <param name="self"></param>
    /// <param name="height">窗体坐标</param>
    /// <returns>物理像素 坐标</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double WindowHeightToScreenHeight(this Window self, double height)
    {
        var source = PresentationSource.FromVisual(self);
        return height * source.CompositionTarget.TransformToDevice.M22;
    }
}
