using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalroZa;
using GalroZa.Hook;

namespace GalroZa
{
    public sealed class KeyboardHook : IDisposable
    {
        /// <summary>
        /// Bit 0x20 of the low-level key flags, set while Alt is down.
        /// </summary>
        public const byte LLKHF_ALTDOWN = 0x20;
        /// <summary>
        /// Windows key virtual-key codes: 91 is 0x5B, 92 is 0x5C.
        /// </summary>
        public const byte VK_LWIN = 91;
        public const byte VK_RWIN = 92;
        private nint _hookHandle = IntPtr.Zero;
        private bool _isHooked;
        /// <summary>
        /// Field keeps the callback delegate alive as long as this object.
        /// </summary>
        private readonly HookNativeApi.LowLevelProc _hookProc;

        public KeyboardHook()
        {
            _hookProc = KeyboardHookCallback;
        }
        public void Hook()
        {
            if (_isHooked)
            {
                return;
            }
            using (ProcessModule module = Process.GetCurrentProcess().MainModule)
            {
                _hookHandle = HookNativeApi.SetWindowsHookEx(HookNativeApi.WH_KEYBOARD_LL, _hookProc, HookNativeApi.GetModuleHandle(module.ModuleName), 0);
            }
            _isHooked = _hookHandle != IntPtr.Zero;
        }
        public void Unhook()
        {
            if (_isHooked)
            {
                HookNativeApi.UnhookWindowsHookEx(_hookHandle);
                _hookHandle = IntPtr.Zero;
                _isHooked = false;
            }
        }
        /// <summary>
        /// Reports each key press to AppEventManager.Fire_MainWindow_HotKey; a key its handler
        /// takes (returns true) is swallowed.
        /// </summary>
        public nint KeyboardHookCallback(int nCode, nint wParam, nint lParam)
        {
            if (nCode >= 0 && (wParam == HookNativeApi.WM_KEYDOWN || wParam == HookNativeApi.WM_SYSKEYDOWN))
            {
                var info = Marshal.PtrToStructure<HookNativeApi.KBDLLHOOKSTRUCT>(lParam);
                Keys key = (Keys)info.vkCode;
                bool isAlt = (info.flags & LLKHF_ALTDOWN) != 0;
                bool isCtrl = (Control.ModifierKeys & Keys.Control) != 0;
                bool isShift = (Control.ModifierKeys & Keys.Shift) != 0;
                bool isWin = HookNativeApi.GetAsyncKeyState(VK_LWIN) < 0 || HookNativeApi.GetAsyncKeyState(VK_RWIN) < 0;
                bool isTab = key == Keys.Tab;
                if (AppEventManager.Fire_MainWindow_HotKey(isCtrl, isAlt, isWin, isShift, isTab, key.ToString()))
                {
                    return 1;
                }
            }
            return HookNativeApi.CallNextHookEx(_hookHandle, nCode, wParam, lParam);
        }

        public void Dispose()
        {
            Unhook();
        }
    }
}
