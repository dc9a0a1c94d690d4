using System.Windows;
using System;

namespace GalroZa.UserDialog
{
    public partial class InputWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// Created in the constructor before InitializeComponent, so the binding source exists
        /// before any XAML handler runs.
        /// </summary>
        private InputWindowContextData inputWindowContextData;
        private Action cancelCallback;
        private Action<string> ackCallback;
        private int maxContentCount;
        private string oldContentCache;
        private string newContentCache;
        private bool uCanIInput;

        public InputWindow()
        {
            inputWindowContextData = new InputWindowContextData();
            // Starts empty rather than null, so length checks on the new text need no null test.
            newContentCache = string.Empty;
            // Input stays blocked until something sets this flag to true; the constructor only
            // ever sets it to false.
            uCanIInput = false;
            this.InitializeComponent();
        }

        /// <summary>
        /// Callbacks are optional and default to null; maxContentCount is passed in as the length
        /// limit.
        /// </summary>
        public static void ShowSelf(Window owner, string title, string oldContent, int maxContentCount, Action cancelCallback = null, Action<string> ackCallback = null)
        {
        }
        private void Window_MouseDown(object sender, RoutedEventArgs e)
        {
        }
        private void newWin_Closed(object sender, EventArgs e)
        {
        }
        private void newWin_Loaded(object sender, EventArgs e)
        {
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
        }
        private void txbContent_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
        }
    }
}
