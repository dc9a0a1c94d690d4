/*
 * Carries a dialog's outcome and the chosen brush to event handlers. DialogResult is a Flags enum,
 * so Ok and Cancel use separate bits.
 */
using System;
using System.Windows.Media;

namespace CustomWPFColorPicker
{
    /// <summary>
    /// ウインドウを閉じた時の結果
    /// </summary>
    [Flags]
    public enum DialogResult
    {
        Ok = 1,
        Cancel = 2
    }

    public class DialogEventArgs : EventArgs
    {
        /// <summary>
        /// ダイヤログの閉じるボタンを押した時の結果
        /// </summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// 選択された色
        /// </summary>
        public SolidColorBrush SelectedColor { get; set; }
    }

}
