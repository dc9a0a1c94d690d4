/*
 * Shows a modal text-editing dialog with an optional length limit and returns the result through
 * callbacks. ShowSelf stores the starting text in both the context data and the last-accepted
 * cache, then blocks in ShowDialog. Loaded fills the text box, turns on input handling and the
 * count tip, and selects all text. Each TextChanged either accepts the edit into both stores or
 * restores the last accepted text. OK hands the accepted text to the ack callback, and any other
 * close runs the cancel callback.
 */
using System.Windows;
using System.Windows.Input;
using System;

namespace GalroZa.UserDialog
{
    public partial class InputWindow : HandyControl.Controls.Window
    {
        private InputWindowContextData inputWindowContextData;
        private Action cancelCallback;
        private Action<string> ackCallback;
        /// <summary>
        /// Zero or less means no limit and no count tip.
        /// </summary>
        private int maxContentCount;
        private string oldContentCache;
        private string newContentCache;
        private bool canInput;

        public InputWindow()
        {
            inputWindowContextData = new InputWindowContextData();
            newContentCache = string.Empty;
            canInput = false;
            this.InitializeComponent();
        }

        public static void ShowSelf(Window owner, string title, string oldContent, int maxContentCount, Action cancelCallback = null, Action<string> ackCallback = null)
        {
            InputWindow newWin = new InputWindow();
            newWin.Title = title;
            // Null becomes empty, so the Length reads in UpdateTip and TextChanged never meet a
            // null string.
            newWin.inputWindowContextData.Content = oldContent ?? string.Empty;
            newWin.oldContentCache = newWin.inputWindowContextData.Content;
            newWin.maxContentCount = maxContentCount;
            newWin.cancelCallback = cancelCallback;
            newWin.ackCallback = ackCallback;
            newWin.DataContext = newWin.inputWindowContextData;
            newWin.Owner = owner;
            newWin.WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            newWin.ShowDialog();
        }
        private void Window_MouseDown(object sender, RoutedEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
        private void newWin_Closed(object sender, EventArgs e)
        {
            cancelCallback?.Invoke();
        }
        private void newWin_Loaded(object sender, EventArgs e)
        {
            // canInput is still false here, so the TextChanged event this assignment raises
            // returns early.
            txbContent.Text = inputWindowContextData.Content;
            canInput = true;
            UpdateTip();
            txbContent.Focus();
            txbContent.SelectAll();
        }
        private void UpdateTip()
        {
            // For example, 3 characters with a limit of 10 gives "3/10".
            inputWindowContextData.Tip = maxContentCount > 0 ? inputWindowContextData.Content.Length + "/" + maxContentCount : string.Empty;
            txbTip.Text = inputWindowContextData.Tip;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Action<string> callback = ackCallback;
            // Cleared first, so closing after OK does not also run the cancel callback.
            cancelCallback = null;
            Close();
            // Passes the last text accepted by TextChanged.
            callback?.Invoke(inputWindowContextData.Content);
        }
        private void txbContent_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (!canInput)
            {
                return;
            }
            newContentCache = txbContent.Text;
            // With a limit of 5, a paste that makes 7 characters is undone whole rather than
            // trimmed to 5.
            if (maxContentCount > 0 && newContentCache.Length > maxContentCount)
            {
                // Over the limit: the last accepted text comes back, caret at its end.
                txbContent.Text = oldContentCache;
                txbContent.CaretIndex = oldContentCache.Length;
                return;
            }
            oldContentCache = newContentCache;
            inputWindowContextData.Content = newContentCache;
            UpdateTip();
        }
    }
}
