using System;
using System.Windows.Forms;
using GalroZa;
using GalroZa.CEF;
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
        }
        public void Unhook()
        {
        }
        public nint KeyboardHookCallback(int nCode, nint wParam, nint lParam)
        {
            return 0;
        }

        public void Dispose()
        {
        }
    }
}
