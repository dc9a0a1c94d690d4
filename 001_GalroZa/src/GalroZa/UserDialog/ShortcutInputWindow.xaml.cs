/*
 * Two modal input dialogs, a data class and a Border-derived TextDialog. ShortcutInputWindow
 * watches PreviewKeyDown and tracks Ctrl, Alt and Shift in flags until a letter, digit or numpad
 * key arrives. It then builds a ShortcutItemInfo from a modifier name and a main key name, checks
 * it, closes, and passes the result to an acknowledge callback. StockHoldInputWindow sets a
 * StockHoldInputWindowContextData (a long, a double and a bool) as its DataContext and, on OK with
 * no validation errors on its two text boxes, hands that object to its callback. Both dialogs open
 * through a static ShowSelf that blocks in ShowDialog. In both, a _needCancelCallback flag is
 * cleared before a confirmed Close, so the cancel callback runs at most once and only when the
 * window closes without confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using GalroZa.helpers;
using GalroZa.enties;
using HandyControl.Controls;

namespace GalroZa.UserDialog
{
    /// <summary>
    /// ShortcutInputWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ShortcutInputWindow : HandyControl.Controls.Window
    {
        private Action _cancelCallback;
        private Action<ShortcutItemInfo> _ackCallback;
        /// <summary>
        /// Set true by ShowSelf and cleared either by CompleteInput before it closes or by
        /// Window_Closed after running _cancelCallback, so the cancel callback fires at most once
        /// and never after a shortcut was accepted; a window built with the constructor alone
        /// leaves it false and runs no cancel callback.
        /// </summary>
        private bool _needCancelCallback;

        public ShortcutInputWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="owner"> 父窗口 </param>
        /// <param name="cancelCallback"> 取消或关闭的回调 </param>
        /// <param name="ackCallback"> 确认回调 </param>
        public static void ShowSelf(System.Windows.Window owner, Action cancelCallback = null, Action<ShortcutItemInfo> ackCallback = null)
        {
            var window = new ShortcutInputWindow();
            // These are local values set on the instance, so under WPF value precedence they
            // override what a style would supply for this window.
            window.SetValue(System.Windows.Window.WindowStyleProperty, WindowStyle.None);
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.SetValue(System.Windows.Window.ResizeModeProperty, ResizeMode.NoResize);
            window.SetValue(System.Windows.Window.BorderBrushProperty, Brushes.DarkCyan);
            window.SetValue(System.Windows.Window.BorderThicknessProperty, new Thickness(1));
            window.SetValue(System.Windows.Window.BackgroundProperty, Brushes.White);
            window.SetValue(System.Windows.Window.ForegroundProperty, Brushes.Black);
            window.Owner = owner;
            window._cancelCallback = cancelCallback;
            window._ackCallback = ackCallback;
            window._needCancelCallback = true;
            // ShowDialog blocks the caller until the window closes; the method returns nothing, so
            // results reach the caller only through the two callbacks.
            window.ShowDialog();
        }
        /// <summary>
        /// Closing raises Window_Closed, which runs the cancel callback unless CompleteInput
        /// already accepted a shortcut.
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e) => this.Close();
        private void Window_Closed(object sender, EventArgs e)
        {
            if (this._needCancelCallback)
            {
                this._needCancelCallback = false;
                try
                {
                    // Exceptions thrown by the caller's cancel callback are swallowed here, so
                    // they do not escape the Closed event.
                    this._cancelCallback?.Invoke();
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// Only normalizes _mainKey; unlike CompleteInput it neither builds a ShortcutItemInfo nor
        /// validates nor closes the window.
        /// </summary>
        private void OnInputCompleted(object sender, EventArgs e) => this.NormalizeMainKey();

        /// <summary>
        /// Entries in these lists carry a "Key." prefix, unlike the bare enum names that
        /// IsValidMainKey compares against.
        /// </summary>
        private static List<string> EditingKeys = new List<string>()
        {
             "Key.Back" ,
            "Key.Left" ,
             "Key.Right",
             "Key.Home",
             "Key.End",
             "Key.Delete",
             "Key.Tab" ,
             "Key.PageUp" ,
             "Key.PageDown",
             "Key.Clear",

        };
        private static List<string> SpecialKeys = new List<string>()
        {
             "Key.PrintScreen" ,
             "Key.Scroll" ,
            "Key.Pause" ,
          "Key.Tab" ,
          "Key.Capital" ,
         "Key.Escape" ,
           "Key.Insert" ,
          "Key.Space" ,
         "Key.Subtract",
         "Key.VolumeMute",
         "Key.VolumeDown",
         "Key.VolumeUp",

     "Key.Play" ,
     "Key.Oem1",
        "Key.OemPlus" ,
         "Key.OemComma" ,
     "Key.OemMinus" ,
      "Key.OemPeriod" ,
     "Key.Oem2"  ,
     "Key.Oem3"  ,
     "Key.Oem4" ,
      "Key.Oem5" ,
    "Key.Oem6" ,
     "Key.Oem7" ,
    "Key.Oem8"  ,
    "Key.Oem102"  ,

        };

        private static List<string> FunctionKeys = new List<string>()
        {
"Key.F1" ,
             "Key.F2" ,
             "Key.F3" ,
             "Key.F4" ,
             "Key.F5" ,
             "Key.F6" ,
             "Key.F7" ,
             "Key.F8" ,
             "Key.F9",
             "Key.F10" ,

 "Key.F11",
 "Key.F12",
        };

        /// <summary>
        /// These three flags are read only by ValidateInput; when any is true, the shortcut is
        /// rejected with an error notice and the window stays open.
        /// </summary>
        private bool _isSetType = false;
        private bool _isSetPropertyType = false;
        private bool _isUnsetPropertyType = false;
        private bool _altPressed = false;
        private bool _shiftPressed = false;
        private bool _ctrlPressed = false;
        /// <summary>
        /// Holds either a "Key."-prefixed name written by Window_PreviewKeyDown or a bare enum name
        /// written by the ModifierKey_* handlers; CompleteInput strips the prefix so both end up as
        /// bare names such as "LeftCtrl".
        /// </summary>
        private string _modifierKey; 
        /// <summary>
        /// Bare Key enum name of the accepted main key, for example "A" or "NumPad5".
        /// </summary>
        private string _mainKey;
        private bool _isFirstInput = true;
        /// <summary>
        /// Compares against Key names as produced by Key.ToString(): top-row digits D0–D9, letters
        /// A–Z, numpad digits and the numpad Multiply, Add, Decimal and Divide keys; every other
        /// name, including F-keys and Subtract, returns false, so Window_PreviewKeyDown ignores
        /// those keys.
        /// </summary>
        private bool IsValidMainKey(string key)
        {
            try
            {
                switch (key)
                {
                    case "D0":
                    case "D1":
                    case "D2":
                    case "D3":
                    case "D4":
                    case "D5":
                    case "D6":
                    case "D7":
                    case "D8":
                    case "D9":
                    case "A":
                    case "B":
                    case "C":
                    case "D":
                    case "E":
                    case "F":
                    case "G":
                    case "H":
                    case "I":
                    case "J":
                    case "K":
                    case "L":
                    case "M":
                    case "N":
                    case "O":
                    case "P":
                    case "Q":
                    case "R":
                    case "S":
                    case "T":
                    case "U":
                    case "V":
                    case "W":
                    case "X":
                    case "Y":
                    case "Z":
                    case "NumPad0":
                    case "NumPad1":
                    case "NumPad2":
                    case "NumPad3":
                    case "NumPad4":
                    case "NumPad5":
                    case "NumPad6":
                    case "NumPad7":
                    case "NumPad8":
                    case "NumPad9":
                    case "Multiply":
                    case "Add":
                    case "Decimal":
                    case "Divide":
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        private void ShowInputKey(string keyText)
        {
            // The label keeps showing the last captured shortcut even when ValidateInput then
            // rejects it.
            this.labelInputKey.Content = $"请输入快捷键({keyText})";
        }
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // WPF reports Alt, and keys pressed with Alt, as Key.System with the real key in
            // SystemKey.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            // The switch only updates modifier state, and the main-key check below still runs for
            // every key; modifier names never pass IsValidMainKey, so a lone Ctrl, Alt or Shift
            // does not complete input.
            switch (key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    {
                        // The first Ctrl key-down sets the flag; a second one, such as an
                        // auto-repeat while Ctrl is held, clears it and records "Key.LeftCtrl"
                        // instead. Either way a held Ctrl stays captured, and Left and Right both
                        // record the Left name.
                        if (this._ctrlPressed)
                        {
                            this._ctrlPressed = false;
                            this._modifierKey = "Key.LeftCtrl";
                        }
                        else
                        {
                            this._ctrlPressed = true;
                        }
                        break;
                    }
                case Key.LeftAlt:
                case Key.RightAlt:
                    {
                        if (this._altPressed)
                        {
                            this._altPressed = false;
                            this._modifierKey = "Key.LeftAlt";
                        }
                        else
                        {
                            this._altPressed = true;
                        }
                        break;
                    }
                case Key.LeftShift:
                case Key.RightShift:
                    {
                        if (this._shiftPressed)
                        {
                            this._shiftPressed = false;
                            this._modifierKey = "Key.LeftShift";
                        }
                        else
                        {
                            this._shiftPressed = true;
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            try
            {
                // Example: Ctrl held, then A pressed, gives key "A", which is valid, so
                // _modifierKey becomes "Key.LeftCtrl" and _mainKey becomes "A".
                if (this.IsValidMainKey(key.ToString()))
                {
                    // Checked in Ctrl, Alt, Shift order, each overwriting _modifierKey, so the
                    // last set flag wins and only one modifier is kept: Ctrl+Shift+A records
                    // "Key.LeftShift". If no flag is set, _modifierKey keeps its earlier value,
                    // null at first.
                    if (this._ctrlPressed)
                    {
                        this._modifierKey = "Key.LeftCtrl";
                        this._ctrlPressed = false;
                    }
                    if (this._altPressed)
                    {
                        this._modifierKey = "Key.LeftAlt";
                        this._altPressed = false;
                    }
                    if (this._shiftPressed)
                    {
                        this._modifierKey = "Key.LeftShift";
                        this._shiftPressed = false;
                    }
                    this._mainKey = key.ToString();
                    if (this._isFirstInput)
                    {
                        this._isFirstInput = false;
                    }
                    // Handling the preview event stops the keystroke from reaching the focused
                    // control, so the letter is not typed into it.
                    e.Handled = true;
                    this.CompleteInput();

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The ModifierKey_* handlers store the bare Key name of whatever key reached their sender,
        /// overwriting any modifier recorded by Window_PreviewKeyDown.
        /// </summary>
        private void ModifierKey_KeyDown(object sender, KeyEventArgs e)
        {
            this._modifierKey = e.Key.ToString();
        }
        private void ModifierKey_KeyUp(object sender, KeyEventArgs e)
        {
            this._modifierKey = e.Key.ToString();
        }
        private void ModifierKey_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                this._modifierKey = e.Key.ToString();
            }
            catch (Exception ex)
            {
            }
        }
        private void NormalizeModifierKey()
        {
            // Each check reads the value the previous check may have written, so "LeftCtrl"
            // becomes "RightCtrl" and is then turned back into "LeftCtrl". The net effect is that
            // any left or right Ctrl, Alt or Shift name ends in its Left form, and other names
            // pass through unchanged.
            if (this._modifierKey == Key.LeftCtrl.ToString())
            {
                this._modifierKey = Key.RightCtrl.ToString();
            }
            if (this._modifierKey == Key.RightCtrl.ToString())
            {
                this._modifierKey = Key.LeftCtrl.ToString();
            }
            if (this._modifierKey == Key.LeftAlt.ToString())
            {
                this._modifierKey = Key.RightAlt.ToString();
            }
            if (this._modifierKey == Key.RightAlt.ToString())
            {
                this._modifierKey = Key.LeftAlt.ToString();
            }
            if (this._modifierKey == Key.LeftShift.ToString())
            {
                this._modifierKey = Key.RightShift.ToString();
            }
            if (this._modifierKey == Key.RightShift.ToString())
            {
                this._modifierKey = Key.LeftShift.ToString();
            }
        }
        /// <summary>
        /// Applies the same Left/Right mapping as NormalizeModifierKey to _mainKey; names accepted
        /// by IsValidMainKey pass through unchanged.
        /// </summary>
        private void NormalizeMainKey()
        {
            if (this._mainKey == Key.LeftCtrl.ToString())
            {
                this._mainKey = Key.RightCtrl.ToString();
            }
            if (this._mainKey == Key.RightCtrl.ToString())
            {
                this._mainKey = Key.LeftCtrl.ToString();
            }
            if (this._mainKey == Key.LeftAlt.ToString())
            {
                this._mainKey = Key.RightAlt.ToString();
            }
            if (this._mainKey == Key.RightAlt.ToString())
            {
                this._mainKey = Key.LeftAlt.ToString();
            }
            if (this._mainKey == Key.LeftShift.ToString())
            {
                this._mainKey = Key.RightShift.ToString();
            }
            if (this._mainKey == Key.RightShift.ToString())
            {
                this._mainKey = Key.LeftShift.ToString();
            }

        }
        /// <summary>
        /// Shows the captured keys, validates them, hands them to the ack callback and closes.
        /// </summary>
        private void CompleteInput()
        {
            // The modifier was recorded as "Key.LeftCtrl" above; the Key name is what is kept.
            this._modifierKey = this._modifierKey?.Replace("Key.", "");
            // Normalization must come after the prefix is stripped, because its comparisons use
            // bare names such as "LeftCtrl".
            this.NormalizeModifierKey();
            this.NormalizeMainKey();
            var shortcutItemInfo = new ShortcutItemInfo { ModifierKey = this._modifierKey, MainKey = this._mainKey };
            this.ShowInputKey(shortcutItemInfo.ToString());
            // On rejection ValidateInput has already shown an error, the window stays open and
            // neither callback is called.
            if (!this.ValidateInput())
            {
                return;
            }
            // Cleared before Close so Window_Closed skips the cancel callback; the ack callback
            // runs after the window has closed, and its exceptions are not caught here.
            this._needCancelCallback = false;
            this.Close();
            this._ackCallback?.Invoke(shortcutItemInfo);
        }

        /// <summary>
        /// Returns false at the first of the three type flags that is set, after showing a
        /// HandyControl Growl error for it; with none set, every captured shortcut passes.
        /// </summary>
        private bool ValidateInput()
        {
            if (this._isSetType)
            {
                Growl.Error("类型不能为set, set和setProperty类型没有用");
                return false;
            }
            if (this._isSetPropertyType)
            {
                Growl.Error("类型不能为setProperty, set和setProperty类型没有用");
                return false;
            }
            if (this._isUnsetPropertyType)
            {
                Growl.Error("类型不能为unsetProperty, unsetProperty类型没有用");
                return false;
            }
            return true;
        }
    }
}
namespace GalroZa.UserDialog
{
    /// <summary>
    /// 股票持仓
    /// </summary>
    public class StockHoldInputWindowContextData
    {
        /// <summary>
        /// Plain fields behind get/set properties with no change notification, so bindings receive
        /// values written from the UI, but values changed in code after binding are not pushed back
        /// to the controls.
        /// </summary>
        private long _chiCangAmount;
        private double _chengBenPrice;
        private bool _isBuyAtToday;
        /// <summary>
        /// 持仓股票数量--
        /// </summary>
        public long ChiCangAmount
        {
            get { return this._chiCangAmount; }
            set { this._chiCangAmount = value; }
        }

        /// <summary>
        /// 股票持仓成本价--
        /// </summary>
        public double ChengBenPrice
        {
            get { return this._chengBenPrice; }
            set { this._chengBenPrice = value; }
        }

        /// <summary>
        /// Like the other two values, which start at 0, this is false when ShowSelf creates a fresh
        /// instance for a null argument.
        /// </summary>
        public bool IsBuyAtToday
        {
            get { return this._isBuyAtToday; }
            set { this._isBuyAtToday = value; }
        }
    }

}
namespace GalroZa.UserDialog
{
    /// <summary>
    /// TextDialog.xaml 的交互逻辑
    /// </summary>
    public partial class TextDialog : System.Windows.Controls.Border
    {
        /// <summary>
        /// Has no code-behind beyond loading its XAML.
        /// </summary>
        public TextDialog()
        {
            InitializeComponent();
        }
    }
}
namespace GalroZa.UserDialog
{
    public partial class StockHoldInputWindow : HandyControl.Controls.Window
    {
        /// <summary>
        /// The object set as DataContext and returned through _ackCallback; it is the caller's own
        /// instance when one was passed to ShowSelf.
        /// </summary>
        private StockHoldInputWindowContextData _contextData;
        private Action _cancelCallback;
        private Action<StockHoldInputWindowContextData> _ackCallback;
        private bool _needCancelCallback;
        /// <summary>
        /// Set only by BtnOK_Click; together with _needCancelCallback, it keeps Window_Closed from
        /// running the cancel callback after OK.
        /// </summary>
        private bool _confirmed;

        public StockHoldInputWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edits the holding in contextData; OK hands it to ackCallback, Cancel or closing runs
        /// cancelCallback.
        /// </summary>
        public static void ShowSelf(System.Windows.Window owner, StockHoldInputWindowContextData contextData, Action cancelCallback = null, Action<StockHoldInputWindowContextData> ackCallback = null)
        {
            var window = new StockHoldInputWindow();
            // A null argument is replaced by a new default instance, so the bindings and the ack
            // callback always receive a non-null object.
            window._contextData = contextData ?? new StockHoldInputWindowContextData();
            window.DataContext = window._contextData;
            window._cancelCallback = cancelCallback;
            window._ackCallback = ackCallback;
            window._needCancelCallback = true;
            window.Owner = owner;
            // CenterOwner needs an owner, so a null owner falls back to centring on the screen.
            window.WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            // Blocks until the window closes; results reach the caller only through the callbacks.
            window.ShowDialog();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // Bindings with validation errors keep the previous values; the dialog stays open.
            if (Validation.GetHasError(txbChiCangAmount) || Validation.GetHasError(txbChengBenPrice))
            {
                return;
            }
            // Both flags are set before Close so that Window_Closed, reached through closing,
            // skips the cancel callback; the bound object is then handed to the ack callback.
            this._confirmed = true;
            this._needCancelCallback = false;
            this.Close();
            this._ackCallback?.Invoke(this._contextData);
        }

        /// <summary>
        /// Only closes the window; Window_Closed then runs the cancel callback.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e) => this.Close();

        private void Window_Closed(object sender, EventArgs e)
        {
            if (this._needCancelCallback && !this._confirmed)
            {
                this._needCancelCallback = false;
                // Unlike in ShortcutInputWindow, exceptions from this callback are not caught and
                // propagate out of the Closed handler.
                this._cancelCallback?.Invoke();
            }
        }
    }
}
