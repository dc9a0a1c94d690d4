/*
 * Shows a colour button that opens a popup of forty preset swatches; choosing one sets
 * CurrentColor and raises CurrentColorChanged. On the first load the four swatch rows are built
 * from tables of RGB integers, and each swatch button carries its own brush as the parameter of
 * SelectColorCommand, which this control's command binding handles. That handler applies the
 * colour and closes the popup, and Popup_Closed then unchecks the colour button. The owning window
 * is kept in ownerWindow so that the Escape hook added on load can be removed on unload.
 */
namespace GalroZa.Usercontrols
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using GalroZa.Supports.Basic;

    /// <summary>
    /// ColorTakerControl.xaml 的交互逻辑
    /// </summary>
    public partial class ColorTakerControl : UserControl
    {
        #region 依赖属性
        /// <summary>
        /// 当前颜色
        /// </summary>
        public static DependencyProperty CurrentColorProperty = DependencyProperty.Register(
            name: "CurrentColor",
            propertyType: typeof(SolidColorBrush),
            ownerType: typeof(ColorTakerControl),
            typeMetadata: new PropertyMetadata(defaultValue: Brushes.Black));
        /// <summary>
        /// The default is the shared Brushes.Black, and each pick stores a newly created brush in
        /// its place.
        /// </summary>
        public SolidColorBrush CurrentColor { get => (SolidColorBrush)GetValue(dp: CurrentColorProperty); set => SetValue(dp: CurrentColorProperty, value: value); }
        #endregion 依赖属性

        #region 路由事件
        /// <summary>
        /// 当前颜色变化时发生
        /// </summary>
        public static readonly RoutedEvent CurrentColorChangedEvent = EventManager.RegisterRoutedEvent(
            name: nameof(CurrentColorChanged),
            routingStrategy: RoutingStrategy.Bubble,
            handlerType: typeof(RoutedPropertyChangedEventHandler<SolidColorBrush>),
            ownerType: typeof(ColorTakerControl));
        /// <summary>
        /// 当前颜色发生变化后发生
        /// </summary>
        [System.ComponentModel.Description(description: "当前颜色发生变化后发生")]
        public event RoutedPropertyChangedEventHandler<SolidColorBrush> CurrentColorChanged
        {
            // Handlers go through the routed event system, so they also receive the event as it
            // bubbles up from inside the control.
            add { AddHandler(routedEvent: CurrentColorChangedEvent, handler: value); }
            remove { RemoveHandler(routedEvent: CurrentColorChangedEvent, handler: value); }
        }
        #endregion 路由事件

        /// <summary>
        /// 本控件所在的窗口
        /// </summary>
        private Window ownerWindow;

        public ColorTakerControl()
        {
            InitializeComponent();
            // The swatch buttons invoke this command, and it routes up from them to this binding
            // on the control.
            CommandBindings.Add(commandBinding: new CommandBinding(command: SelectColorCommand, executed: SelectColorCommand_Handler));
            // The Escape hook is taken off the window on unload and put back by the next Loaded.
            Unloaded += (sender, e) => ownerWindow?.RemoveHandler(routedEvent: Keyboard.KeyDownEvent, handler: new KeyEventHandler(Window_KeyDown));
        }

        #region 路由命令
        /// <summary>
        /// 选择颜色命令
        /// </summary>
        public static RoutedUICommand SelectColorCommand = new RoutedUICommand(name: nameof(SelectColorCommand), text: nameof(SelectColorCommand), ownerType: typeof(ColorTakerControl));

        /// <summary>
        /// 发生选择颜色命令时执行的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectColorCommand_Handler(object sender, ExecutedRoutedEventArgs e)
        {
            // Marking the command handled ends its routing here, so no binding on an ancestor runs
            // as well.
            e.Handled = true;
            // A parameter that is not a SolidColorBrush leaves the colour unchanged, but the popup
            // still closes.
            if (e.Parameter is SolidColorBrush brush)
                UpdateSelectedColor(red: brush.Color.R, green: brush.Color.G, blue: brush.Color.B);
            popup.IsOpen = false;
        }
        #endregion 路由命令

        #region Function
        /// <summary>
        /// 创建颜色块
        /// </summary>
        /// <param name="param"></param>
        private static void CreateColorBlock(object param)
        {
            // Anything other than a panel paired with a colour table is ignored.
            if (param is KeyValuePair<StackPanel, int[]> seta)
            {
                var panel = seta.Key;
                var values = seta.Value;
                // Each integer in the table becomes one button appended to the panel, in table
                // order.
                panel.CheckNotNull(callback: _ => values.ForEach(callback: value =>
                {
                    var btn = new Button();
                    // The style is set as a resource reference, so it is looked up from the
                    // surrounding resources and follows them if they change.
                    btn.SetResourceReference(dp: StyleProperty, name: "ColorButtonStyle");
                    // Each colour packs red, green and blue into bits 16–23, 8–15 and 0–7, and the
                    // byte casts keep only the low eight bits of each shift. For example, 0x9933CC
                    // gives r = 0x99, g = 0x33 and b = 0xCC.
                    var brush = new SolidColorBrush(color: Color.FromRgb(r: (byte)(value >> 16), g: (byte)(value >> 8), b: (byte)value));
                    // The brush is placed in the button's own resources, so lookups of
                    // "ColorBrush_" from this button resolve to this swatch's colour.
                    btn.Resources.Add(key: "ColorBrush_", value: brush);
                    btn.Command = SelectColorCommand;
                    // The same brush instance is passed to the command, and the handler copies
                    // only its RGB values.
                    btn.CommandParameter = brush;
                    _.Children.Add(element: btn);
                }));
            }
        }
        #endregion Function

        #region Event
        /// <summary>
        /// esc强制关闭颜色拾取器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys pass through untouched, and e.Handled is not set.
            if(e.Key == Key.Escape)
            popup.IsOpen = false;
        }

        /// <summary>
        /// 控件加载完成后创建颜色块并监听所在窗口的按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // This is null when the control is not hosted in a Window; in that case no Escape hook
            // is added, and the unload step does nothing.
            ownerWindow = Window.GetWindow(dependencyObject: this);
            // Loaded is raised again whenever the control is re-hosted; the swatches are added the
            // first time only, the Escape hook on every load.
            if (FirstRow.Children.Count == 0)
            {
                // Each of the four rows receives ten swatches from its own table, in the order
                // listed.
                CreateColorBlock(param: new KeyValuePair<StackPanel, int[]>(key: FirstRow, value: new[] { 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0x808080, 0x777777, 0x669900, 0x9933CC, 0xCC6600, 0xFF8000 }));
                CreateColorBlock(param: new KeyValuePair<StackPanel, int[]>(key: SecondRow, value: new[] { 0xFF0000, 0x0080C0, 0x336600, 0x5f5e5e, 0x5F5E5E, 0x008000, 0xFFD700, 0xF56B00, 0xFF50A0, 0xD80073 }));
                CreateColorBlock(param: new KeyValuePair<StackPanel, int[]>(key: ThirdRow, value: new[] { 0xFFFF00, 0x00A2E8, 0x34B87D, 0x1DD7FF, 0x400080, 0xF15342, 0xAE0000, 0xADD8E0, 0xA3A815, 0x439E36 }));
                CreateColorBlock(param: new KeyValuePair<StackPanel, int[]>(key: LastRow, value: new[] { 0x800000, 0x808000, 0x008080, 0x2B579A, 0x000080, 0x800080, 0x000000, 0xAAAAAA, 0xFC74FD, 0xFFFFFF }));
            }
            ownerWindow.CheckNotNull(callback: _ =>
            {
                // handledEventsToo lets Escape close the popup even after an element inside the
                // window has already handled the key.
                _.AddHandler(routedEvent: Keyboard.KeyDownEvent, handler: new KeyEventHandler(Window_KeyDown), handledEventsToo: true);
            });
        }

        /// <summary>
        /// 单击颜色按钮打开颜色拾取框便于事件执行后切换颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorButton_Click(object sender, RoutedEventArgs e)
        {
            // The button is kept checked while the popup is open; closing the popup by any path
            // unchecks it.
            ColorButton.IsChecked = true;
            popup.IsOpen = true;
        }
        #endregion Event

        #region HandlerMethod
        /// <summary>
        /// 更新选中的颜色并通知颜色变化
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        private void UpdateSelectedColor(int red, int green, int blue)
        {
            // A new brush is created from the RGB bytes, so the alpha is always fully opaque.
            // SetCurrentValue keeps a binding on CurrentColor, so the bound source can still refresh it.
            SetCurrentValue(dp: CurrentColorProperty, value: new SolidColorBrush(color: Color.FromRgb(r: (byte)red, g: (byte)green, b: (byte)blue)));
            // OldValue is always null in this event; only NewValue, the brush just stored, carries
            // the colour.
            RaiseEvent(e: new RoutedPropertyChangedEventArgs<SolidColorBrush>(oldValue: null, newValue: CurrentColor, routedEvent: CurrentColorChangedEvent));
        }

        /// <summary>
        /// 拖动拾取器标题栏移动弹出框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Dragging the thumb adds its deltas to the popup's offsets, so the popup follows the
            // pointer relative to where it was placed.
            popup.HorizontalOffset += e.HorizontalChange;
            popup.VerticalOffset += e.VerticalChange;
        }

        /// <summary>
        /// 拾取器关闭后恢复颜色按钮的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Popup_Closed(object sender, EventArgs e)
        {
            // This runs on every close, whether it came from a pick, from Escape or from anything
            // else.
            ColorButton.IsChecked = false;
        }
        #endregion HandlerMethod
    }
}
