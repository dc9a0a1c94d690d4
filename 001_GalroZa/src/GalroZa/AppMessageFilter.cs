/*
 * A Windows Forms message filter that looks at messages in the Win32 mouse range and may stop them
 * before dispatch. It looks up a hotkey entry by the message's WParam. It then stops the message
 * itself or passes it to MessageHandler. Returning true from PreFilterMessage consumes the
 * message; false lets it through.
 */
using System.Windows;
using System.Windows.Forms;

namespace GalroZa
{
    public class AppMessageFilter : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            bool flag = true;
            // 512–524 is WM_MOUSEMOVE through WM_XBUTTONDBLCLK; the filter acts on them only while
            // g_KeyBoardHookTimeFlag is non-negative.
            if (m.Msg >= 512 && m.Msg <= 524 && flag &&
                GalroZaHotKeyConstStringTable.g_KeyBoardHookTimeFlag >= 0.0)
            {
                // The key is WParam in decimal; for mouse messages this holds the button and
                // modifier flags, e.g. left button down gives "1".
                KeyboardInfo hotKeyInfoFromCenter_bykey = HotKeyManager.getHotKeyInfoFromCenter_bykey(m.WParam.ToString());
                if (hotKeyInfoFromCenter_bykey != null)
                {
                    string text = HotKeyManager.MakeKeyStr(hotKeyInfoFromCenter_bykey.Ctrl,
                        hotKeyInfoFromCenter_bykey.Shift, hotKeyInfoFromCenter_bykey.Alt, m.WParam.ToString());

                    bool flag2 =
                        ConfigManager.g_Config.appSetting.keyboardSetting.Enable_RegCenter_Key_S_Shift_2_System;
                    // If the entry targets the system Shift key event and the config option is on,
                    // the message is consumed without reaching MessageHandler.
                    if (hotKeyInfoFromCenter_bykey.ToWndType ==
                        KeyTableForRecentHotAPPInfo.eToAppType.SystemKeyEvent_Key_S_Shift_2)
                    {
                        if (flag2)
                        {
                            return true;
                        }
                    }

                    if (flag)
                    {
                        // Otherwise MessageHandler's result decides: true consumes the message,
                        // false passes it on.
                        if (!MessageHandler.HandleMessage(ref m))
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }

            // Every other message goes on to normal dispatch.
            return false;
        }
    }
}
