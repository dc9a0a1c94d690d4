/*
 * Works as an eyedropper over the whole screen. Each mouse move reads the desktop pixel under the
 * cursor through GDI and raises the preview event with its red, green and blue values. A left
 * click reads it once more, raises the acknowledge event and closes the window. A right click or
 * Escape closes the window without raising either event. Handlers must be attached before the
 * window is shown, because an event with no subscriber is dropped.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;




namespace CustomWPFColorPicker
{
    /// <summary>
    /// ColorStrawWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ColorStrawWindow : Window
    {

        /// <summary>
        /// GetDC with a zero handle returns the device context of the whole screen, and each place
        /// that reads a pixel pairs it with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("gdi32.dll")]
        private static extern int GetPixel(IntPtr hdc, int x, int y);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        public ColorStrawWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The XAML Background must be a SolidColorBrush; any other brush leaves brush null and
            // the next line throws. The copy is set to opacity 0.01, which leaves the window
            // almost invisible, so the pixel read is nearly the colour beneath it.
            SolidColorBrush brush = this.Background as SolidColorBrush;
            SolidColorBrush new_brush = new SolidColorBrush(brush.Color);
            new_brush.Opacity = 0.01;
            this.Background = new_brush;
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            //マウスカーソルのスクリーン絶対位置を取得
            var point = System.Windows.Forms.Control.MousePosition;

            //デバイスコンテキストを取得
            var ptr_dc = GetDC(IntPtr.Zero); // 0：デスクトップ

            //ピクセル色取得
            var value = GetPixel(ptr_dc, point.X, point.Y);
            // The context is released right after the read, since MouseMove fires on every cursor
            // movement and each call takes a fresh context.
            ReleaseDC(IntPtr.Zero, ptr_dc);

            //RGBの値を取得
            int B = (value & 0x00FF0000) / 65536;

            int G = (value & 0x0000FF00) / 256;

            int R = value & 0x000000FF;

            this.Fire_Select_Preview_Color(R, G, B);

        }



        private void startColorTimer()
        {

            var t = new System.Windows.Forms.Timer();
            t.Interval = 1; // ミリ秒
            t.Tick += (object sender, EventArgs e) =>
            {
                //マウスカーソルのスクリーン絶対位置を取得
                var point = System.Windows.Forms.Control.MousePosition;

                //デバイスコンテキストを取得
                var ptrDC = GetDC(IntPtr.Zero); // 0：デスクトップ

                //ピクセル色取得
                var value = GetPixel(ptrDC, point.X, point.Y);

                //RGBの値を取得
                int B = (value & 0x00FF0000) / 65536;

                int G = (value & 0x0000FF00) / 256;

                int R = value & 0x000000FF;

            };
            t.Start();
        }


        // デリゲートの宣言
        public delegate void Delegate_Select_Preview_Color(int r, int g, int b);
        public event Delegate_Select_Preview_Color Event_Select_Preview_Color;

        /// <summary>
        /// デリゲートを起動するメソッド
        /// </summary>
        public void Fire_Select_Preview_Color(int r, int g, int b)
        {
            // With no handler attached the event field is null and the call is skipped.
            if (Event_Select_Preview_Color != null) Event_Select_Preview_Color(r, g, b);
        }


        // デリゲートの宣言
        public delegate void Delegate_Select_Ack_Color(int r, int g, int b);
        public event Delegate_Select_Ack_Color Event_Select_Ack_Color;

        /// <summary>
        /// デリゲートを起動するメソッド
        /// </summary>
        public void Fire_Select_Ack_Color(int r, int g, int b)
        {
            if (Event_Select_Ack_Color != null) Event_Select_Ack_Color(r, g, b);
        }

        // デリゲートの宣言
        public delegate void Delegate_Close(int r, int g, int b);
        public event Delegate_Close Event_Close;

        /// <summary>
        /// デリゲートを起動するメソッド
        /// </summary>
        public void Fire_Close(int r, int g, int b)
        {
            if (Event_Close != null) Event_Close(r, g, b);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //マウスカーソルのスクリーン絶対位置を取得
            var point = System.Windows.Forms.Control.MousePosition;

            //デバイスコンテキストを取得
            var ptr_dc = GetDC(IntPtr.Zero); // 0：デスクトップ

            //ピクセル色取得
            var value = GetPixel(ptr_dc, point.X, point.Y);
            ReleaseDC(IntPtr.Zero, ptr_dc);

            //RGBの値を取得
            int B = (value & 0x00FF0000) / 65536;

            int G = (value & 0x0000FF00) / 256;

            int R = value & 0x000000FF;

            // The acknowledge event is raised before Close, so handlers get the colour before the
            // window closes.
            this.Fire_Select_Ack_Color(R, G, B);

            this.Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void Window_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right click cancels and closes without reporting a colour.
            this.Close();
        }
    }
}
