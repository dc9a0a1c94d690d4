/*
 * Screen colour picker. While the window is open, each mouse move samples the desktop pixel under
 * the cursor through GDI, shows it in a swatch and three R/G/B boxes, and raises the preview
 * event. A mouse press does the same, then raises the ack event and closes the window. Subscribers
 * attach to the preview and ack events to receive the red, green and blue bytes, each 0 to 255.
 * Arrow keys nudge the system cursor two pixels at a time, but one flag shared by all of them
 * makes only every other press move it.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Security.Cryptography;

namespace GalroZa.Usercontrols
{
    /// <summary>
    /// ColorStrawWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ColorStrawWindow : Window
    {
        #region 事件

        public delegate void Delegate_Select_Preview_Color(int r, int g, int b);

        /// <summary>
        /// Backing field for the custom event accessors below; it is null until a handler is added.
        /// </summary>
        private Delegate_Select_Preview_Color mDelegate_Select_Preview_Color;

        public event Delegate_Select_Preview_Color Event_Select_Preview_Color
        {
            add
            {
                mDelegate_Select_Preview_Color += value;
            }
            remove
            {
                mDelegate_Select_Preview_Color -= value;
            }
        }

        public void Fire_Select_Preview_Color(int r, int g, int b)
        {
            // The null-conditional call makes firing with no subscribers a no-op.
            mDelegate_Select_Preview_Color?.Invoke(r, g, b);
        }

        public delegate void Delegate_Select_Ack_Color(int r, int g, int b);

        private Delegate_Select_Ack_Color mDelegate_Select_Ack_Color;

        public event Delegate_Select_Ack_Color Event_Select_Ack_Color
        {
            add
            {
                mDelegate_Select_Ack_Color += value;
            }
            remove
            {
                mDelegate_Select_Ack_Color -= value;
            }
        }

        public void Fire_Select_Ack_Color(int r, int g, int b)
        {
            mDelegate_Select_Ack_Color?.Invoke(r, g, b);
        }




        public delegate void Delegate_Close();

        private Delegate_Close mDelegate_Close;

        public event Delegate_Close Event_Close
        {
            add
            {
                mDelegate_Close += value;
            }
            remove
            {
                mDelegate_Close -= value;
            }
        }

        /// <summary>
        /// The three colour arguments are not passed on; subscribers receive no parameters.
        /// </summary>
        public void Fire_Close(int r, int g, int b)
        {
            mDelegate_Close?.Invoke();
        }




        #endregion

        public ColorStrawWindow()
        {
            InitializeComponent();
        }

        private void Win_ColorStrawWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts the sample swatch white until the first mouse move paints it.
            PictureBox_Or_Rec.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        #region 工作

        private void Win_ColorStrawWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // Screen coordinates of the cursor, which GetPixel on the desktop DC expects, unlike
            // WPF's window-relative mouse positions.
            System.Drawing.Point P_Draw = System.Windows.Forms.Control.MousePosition;

            // IntPtr.Zero asks for the DC of the whole screen, so pixels outside this window can
            // be read.
            IntPtr pDC = GetDC(IntPtr.Zero);     //获取当前桌面的设备描述表

            int iColor = GetPixel(pDC, P_Draw.X, P_Draw.Y); //这儿是获取点击位置的颜色：也就是吸管功能了
            // Each GetDC must be paired with ReleaseDC; releasing right after the read keeps no
            // handle open across events.
            ReleaseDC(IntPtr.Zero, pDC);

            // GetPixel returns a COLORREF laid out as 0x00BBGGRR; FromWin32 unpacks it, so
            // 0x000080FF gives R=255, G=128, B=0.
            System.Drawing.Color c_Filter = System.Drawing.ColorTranslator.FromWin32(iColor);
            PictureBox_Preview_Color.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));

            PictureBox_Or_Rec.Background = new SolidColorBrush(Color.FromRgb(c_Filter.R, c_Filter.G, c_Filter.B));

            TextBox_Input_Or.Text = c_Filter.R.ToString();

            TextBox_Input_Og.Text = c_Filter.G.ToString();

            TextBox_Input_Ob.Text = c_Filter.B.ToString();

            Fire_Select_Preview_Color(c_Filter.R, c_Filter.G, c_Filter.B);
        }


        [DllImport("user32.dll")]

        static extern IntPtr GetDC(IntPtr hwnd);
        [DllImport("gdi32.dll")]
        static extern int GetPixel(IntPtr hdc, int nXPos, int nYPos);
        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);



        #endregion

        private void Win_ColorStrawWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Drawing.Point P_Draw = System.Windows.Forms.Control.MousePosition;

            IntPtr pDC = GetDC(IntPtr.Zero);     //获取当前桌面的设备描述表

            int iColor = GetPixel(pDC, P_Draw.X, P_Draw.Y); //这儿是获取点击位置的颜色：也就是吸管功能了
            ReleaseDC(IntPtr.Zero, pDC);

            System.Drawing.Color c_Filter = System.Drawing.ColorTranslator.FromWin32(iColor);
            PictureBox_Preview_Color.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));

            PictureBox_Or_Rec.Background = new SolidColorBrush(Color.FromRgb(c_Filter.R, c_Filter.G, c_Filter.B));
            
            TextBox_Input_Or.Text = c_Filter.R.ToString();

            TextBox_Input_Og.Text = c_Filter.G.ToString();

            TextBox_Input_Ob.Text = c_Filter.B.ToString();
            
            Fire_Select_Preview_Color(c_Filter.R, c_Filter.G, c_Filter.B);
            // Preview fires before ack, so listeners see the final colour through both events, and
            // only then does the window close.
            Fire_Select_Ack_Color(c_Filter.R, c_Filter.G, c_Filter.B);
          
            this.Close();
        }


        /// <summary>
        /// Shared by Enter and all four arrow keys: a press that finds it true acts and clears it,
        /// and the next press only sets it back.
        /// </summary>
        private bool move_ok = true;

        private void Win_ColorStrawWindow_KeyDown(object sender, KeyEventArgs e)
        {
            
            if (e.Key == Key.Enter)
            {
                if (move_ok)
                {
                    move_ok = false;

                    System.Drawing.Point P_Draw = System.Windows.Forms.Control.MousePosition;

                    // Writes the cursor back to where it already is, so this branch only toggles
                    // the flag without moving anything.
                    System.Windows.Forms.Cursor.Position = P_Draw;
                }
                else
                {
                    move_ok = true;
                }
            }


            // Each arrow branch reads the cursor position afresh, so keyboard nudges and real
            // mouse motion combine.
            if ((e.Key == Key.Up))
            {
                System.Drawing.Point P_Draw = System.Windows.Forms.Control.MousePosition;

                if (move_ok)
                {
                    move_ok = false;

                    // Two decrements move the cursor up two pixels: Y 100 becomes 98 on this
                    // press, stays 98 on the next, then becomes 96.
                    P_Draw.Y--;
                    P_Draw.Y--;

                    System.Windows.Forms.Cursor.Position = P_Draw;
                }
                else
                {
                    move_ok = true;
                }
            }


            if ((e.Key == Key.Down))
            {
                System.Drawing.Point P_Draw = System.Windows.Forms.Control.MousePosition;

                if (move_ok)
                {
                    move_ok = false;

                    P_Draw.Y++;
                    P_Draw.Y++;

                    System.Windows.Forms.Cursor.Position = P_Draw;
                }
                else
                {
                    move_ok = true;
                }
            }

            if ((e.Key == Key.Left))
            {
                System.Drawing.Point P_Draw = System.Windows.Forms.Control.MousePosition;

                if (move_ok)
                {
                    move_ok = false;

                    P_Draw.X--;
                    P_Draw.X--;

                    System.Windows.Forms.Cursor.Position = P_Draw;
                }
                else
                {
                    move_ok = true;
                }
            }

            if ((e.Key == Key.Right))
            {
                System.Drawing.Point P_Draw = System.Windows.Forms.Control.MousePosition;

                if (move_ok)
                {
                    move_ok = false;

                    P_Draw.X++;
                    P_Draw.X++;

                    System.Windows.Forms.Cursor.Position = P_Draw;
                }
                else
                {
                    move_ok = true;
                }
            }



        }
    }
}
