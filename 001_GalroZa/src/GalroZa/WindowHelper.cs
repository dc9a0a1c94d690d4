/*
 * Wraps Win32 window calls in static helpers that take a raw window handle: class name, title,
 * bounds, visibility, owning process and topmost state. A second group drives the taskbar through
 * SHAppBarMessage. It finds the taskbar by the Shell_TrayWnd class and passes an APPBARDATA whose
 * size field is filled in first. TaskBar_Hide and TaskBar_Show both go through SetTaskbarState.
 * The two insert-after handles used for topmost changes are set once in the static constructor.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace GalroZa
{
    public partial class WindowHelper
    {
        private readonly static IntPtr HWND_TOPMOST;
        private readonly static IntPtr HWND_NOTOPMOST;
        // structure for AppBarFunc messages
        [StructLayout(LayoutKind.Sequential)]
        public struct APPBARDATA
        {
            // size of this structure in bytes
            public uint cbSize;
            // Handle to the taskpar window
            public IntPtr hWnd;
            // Application-defined message
            public uint uCallbackMessage;
            // One of the ABE_XXXX constants. Indicates the edge of the screen that the taskbar is against.
            public uint uEdge;
            // Bounding rectangle of the taskbar
            public Rectangle rc;
            /// <summary>
            /// Carries the AppBarStates value for the set-state call; GetTaskbarState leaves it at
            /// zero.
            /// </summary>
            public int lParam;
        }
        // Messages for AppBarFunc
        public enum AppBarMessages
        {
            /// <summary>
            /// The members take the values 0 to 10 by position. The calls below send the literal
            /// 10, which is SetState, and the literal 4, which is GetState, so reordering these
            /// members would put those numbers out of step with the enum.
            /// </summary>
            New,
            Remove,
            QueryPos,
            SetPos,
            GetState,
            GetTaskBarPos,
            Activate,
            GetAutoHideBar,
            SetAutoHideBar,
            WindowPosChanged,
            SetState
        }
        // States for Taskbar
        public enum AppBarStates
        {
            /// <summary>
            /// These are bit values, so a state read back can combine them: 3 means both bits are
            /// set, and 0 has no named member.
            /// </summary>
            AutoHide = 0x01,
            AlwaysOnTop = 0x02
        }
        // Import of SHAppBarMessage from shell32.dll
        [DllImport("shell32.dll", EntryPoint = "SHAppBarMessage")]
        public static extern uint SHAppBarMessage(uint dwMessage, ref APPBARDATA pData);
        public static string Window_GetClassName(IntPtr winHandle)
        {
            // The buffer holds 256 chars, so longer class names are cut short, and a return of 0
            // from GetClassName yields null.
            StringBuilder className = new StringBuilder(256);
            if (GetClassName(winHandle, className, className.Capacity) == 0)
                return null;
            else
                return className.ToString();
        }
        public static Rect Window_GetRect(IntPtr winHandle)
        {
            RECT rect;
            // A failed call throws instead of returning an empty rect.
            if (false == GetWindowRect(winHandle, out rect))
            {
                throw new ApplicationException("GetWindowRect() failed!");
            }

            // Converts the edges to origin and size: Left 100, Top 50, Right 400 and Bottom 250
            // give x 100, y 50, width 300 and height 200.
            return new Rect(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }
        public static string Window_GetTitle(IntPtr winHandle)
        {
            StringBuilder title = new StringBuilder(256);
            // A return of 0 covers an empty title as well as a failed call, so both give null.
            if (GetWindowText(winHandle, title, title.Capacity) == 0)
                return null;
            else
                return title.ToString();
        }
        public static void Window_SetTitle(IntPtr winHandle, string newTitle)
        {
            SetWindowText(winHandle, newTitle);
        }
        public static void Window_Hide(IntPtr winHandle)
        {
            ShowWindow(winHandle, 0);
        }
        public static bool Window_IsVisible(IntPtr winHandle)
        {
            return IsWindowVisible(winHandle);
        }


        public static void Window_Show(IntPtr winHandle)
        {
            ShowWindow(winHandle, 7);
        }
        //获取窗口所属进程id
        public static int Window_GetProcessId(IntPtr winHandle)
        {
            // The thread id that the call returns is dropped; only the process id is kept, cast
            // from uint to int.
            GetWindowThreadProcessId(winHandle, out uint processId);
            return (int)processId;
        }

        public static void Window_SetTopMost(IntPtr winHandle, bool isTopMost)
        {
            if (isTopMost)
            {
                // Both branches pass the same flags value 19 with zero position and size; only the
                // insert-after handle differs.
                SetWindowPos(winHandle, HWND_TOPMOST, 0, 0, 0, 0, 19);
            }
            else
            {
                SetWindowPos(winHandle, HWND_NOTOPMOST, 0, 0, 0, 0, 19);
            }
        }


        // Change sizing option of the taskbar
        public static void SetTaskbarState(AppBarStates option)
        {
            // This needs Application.Current.MainWindow to be set, since its handle is taken
            // through WindowInteropHelper.
            ShowWindow(new WindowInteropHelper(Application.Current.MainWindow).Handle, 2);
            ShowWindow(new WindowInteropHelper(Application.Current.MainWindow).Handle, 5);

            APPBARDATA msgData = new APPBARDATA();
            msgData.cbSize = (uint)Marshal.SizeOf(msgData);
            // The taskbar is found by its window class; the title argument is null, so any title
            // matches.
            msgData.hWnd = (IntPtr)(FindWindow("Shell_TrayWnd", null));
            msgData.lParam = (int)option;
            // 10 is AppBarMessages.SetState by position; lParam carries the requested state.
            SHAppBarMessage(10, ref msgData);
        }
        public AppBarStates GetTaskbarState()
        {
            APPBARDATA msgData = new APPBARDATA();
            msgData.cbSize = (uint)Marshal.SizeOf(msgData);
            msgData.hWnd = (IntPtr)(FindWindow("Shell_TrayWnd", null));
            // 4 is AppBarMessages.GetState by position; the returned bits are cast straight to
            // AppBarStates.
            return (AppBarStates)SHAppBarMessage(4, ref msgData);
        }
        public static void TaskBar_Hide()
        {
            SetTaskbarState(AppBarStates.AutoHide);
        }
        public static void TaskBar_Show()
        {
            SetTaskbarState(AppBarStates.AlwaysOnTop);
        }
        static WindowHelper()
        {
            // The static constructor runs before any static member is used, so Window_SetTopMost
            // always finds these handles set.
            HWND_TOPMOST = new IntPtr(-1);
            HWND_NOTOPMOST = new IntPtr(-2);
        }
    }
}
