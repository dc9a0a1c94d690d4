/*
 * Declares the Win32 calls behind global hot keys and keeps the keys a hot key may use.
 * HotKeyPairList holds one EKey per arrow key, letter, digit and F1–F12, and EKey's int cast draws
 * its instances from it. RegisterNewHotKey clears an id on a window, then registers a
 * HotKeyModel's modifiers and key under that id.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace dalvitix.utils;

public class HotKeyUtil
{
  /// <summary>
  /// Windows posts this message to the registering window when a registered combination is pressed,
  /// and its wParam carries the id.
  /// </summary>
  public const int WM_HOTKEY = 786;
  /// <summary>
  /// The list is public and mutable. EKey's cast uses Find, which takes the first entry with a
  /// matching code, so a duplicate code added later would never be returned.
  /// </summary>
  public static List<EKey> HotKeyPairList = new List<EKey>
  {
    new EKey { Title = "", Value = 38 },
    new EKey { Title = "", Value = 40 },
    new EKey { Title = "", Value = 37 },
    new EKey { Title = "", Value = 39 },
    new EKey { Title = "", Value = 65 },
    new EKey { Title = "", Value = 66 },
    new EKey { Title = "", Value = 67 },
    new EKey { Title = "", Value = 68 },
    new EKey { Title = "", Value = 69 },
    new EKey { Title = "", Value = 70 },
    new EKey { Title = "", Value = 71 },
    new EKey { Title = "", Value = 72 },
    new EKey { Title = "", Value = 73 },
    new EKey { Title = "", Value = 74 },
    new EKey { Title = "", Value = 75 },
    new EKey { Title = "", Value = 76 },
    new EKey { Title = "", Value = 77 },
    new EKey { Title = "", Value = 78 },
    new EKey { Title = "", Value = 79 },
    new EKey { Title = "", Value = 80 },
    new EKey { Title = "", Value = 81 },
    new EKey { Title = "", Value = 82 },
    new EKey { Title = "", Value = 83 },
    new EKey { Title = "", Value = 84 },
    new EKey { Title = "", Value = 85 },
    new EKey { Title = "", Value = 86 },
    new EKey { Title = "", Value = 87 },
    new EKey { Title = "", Value = 88 },
    new EKey { Title = "", Value = 89 },
    new EKey { Title = "", Value = 90 },
    new EKey { Title = "", Value = 48 },
    new EKey { Title = "", Value = 49 },
    new EKey { Title = "", Value = 50 },
    new EKey { Title = "", Value = 51 },
    new EKey { Title = "", Value = 52 },
    new EKey { Title = "", Value = 53 },
    new EKey { Title = "", Value = 54 },
    new EKey { Title = "", Value = 55 },
    new EKey { Title = "", Value = 56 },
    new EKey { Title = "", Value = 57 },
    new EKey { Title = "", Value = 112 },
    new EKey { Title = "", Value = 113 },
    new EKey { Title = "", Value = 114 },
    new EKey { Title = "", Value = 115 },
    new EKey { Title = "", Value = 116 },
    new EKey { Title = "", Value = 117 },
    new EKey { Title = "", Value = 118 },
    new EKey { Title = "", Value = 119 },
    new EKey { Title = "", Value = 120 },
    new EKey { Title = "", Value = 121 },
    new EKey { Title = "", Value = 122 },
    new EKey { Title = "", Value = 123 }
  };

  /// <summary>
  /// Returns false when the combination is already taken, and SetLastError lets
  /// Marshal.GetLastWin32Error report why.
  /// </summary>
  [DllImport("user32.dll", SetLastError = true)]
  public static extern bool RegisterHotKey(nint hWnd, int id, ModifierKeys fsModifiers, int vk);

  [DllImport("user32.dll", SetLastError = true)]
  public static extern bool UnregisterHotKey(nint hWnd, int id);

  [DllImport("kernel32.dll", SetLastError = true)]
  public static extern short GlobalAddAtom(string lpString);

  [DllImport("kernel32.dll", SetLastError = true)]
  public static extern short GlobalFindAtom(string lpString);

  [DllImport("kernel32.dll", SetLastError = true)]
  public static extern short GlobalDeleteAtom(short nAtom);

  public static bool RegisterNewHotKey(nint hWnd, HotKeyModel hkm)
  {
    // Uses the model's own HotKeyID as the registration id.
    return RegisterNewHotKey(hWnd, hkm.HotKeyID, hkm);
  }

  /// <summary>
  /// Registers the model's modifiers and key under id on hWnd, after dropping what id held there.
  /// </summary>
  public static bool RegisterNewHotKey(nint hWnd, int id, HotKeyModel hotKeyModel)
  {
    // Windows keeps an old combination bound to the same window and id alongside a new one, so the
    // old one is dropped first. A false result here only means nothing was registered.
    UnregisterHotKey(hWnd, id);
    // Modifiers are cast straight to the WPF flags, whose bits match the Win32 ones, so Control
    // plus Shift with M passes 6 and 77.
    return RegisterHotKey(hWnd, id, (ModifierKeys)hotKeyModel.Modifiers, hotKeyModel.SelectKey.Value);
  }
}
