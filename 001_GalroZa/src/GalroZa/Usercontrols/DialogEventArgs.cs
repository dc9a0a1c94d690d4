namespace GalroZa.Usercontrols
{
    using System;
    using System.Windows.Media;

    /// <summary>
    /// 窗口关闭时的结果（同 CustomWPFColorPicker 的 DialogResult）
    /// </summary>
    [Flags]
    public enum DialogResult
    {
        Ok = 1,
        Cancel = 2
    }

    /// <summary>
    /// 颜色选择框的执行结果
    /// </summary>
    public class DialogEventArgs : EventArgs
    {
        /// <summary>
        /// <see cref="DialogResult"/>的执行结果
        /// </summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// 选中的颜色
        /// <para>选中结果</para>
        /// </summary>
        public SolidColorBrush SelectedColor { get; set; }
    }
}
