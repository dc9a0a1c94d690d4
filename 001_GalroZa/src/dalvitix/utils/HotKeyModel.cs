/*
 * Holds one hotkey setting, a key plus four modifier flags, and exposes it in the forms other code
 * reads. The Id, Vk and Modifiers aliases are hidden from JSON, so only the underlying properties
 * are saved. ToString builds a readable label and ToUniqueDesc builds a config identifier without
 * separators. IsValid checks a setting and returns a tip key saying why it fails.
 */
using System;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace dalvitix.utils
{
    public class HotKeyModel
    {
        /// <summary>
        /// 热键名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsUsable { get; set; }
        /// <summary>
        /// 是否选择Ctrl
        /// </summary>
        public bool IsSelectCtrl { get; set; }
        /// <summary>
        /// 是否选择Shift
        /// </summary>
        public bool IsSelectShift { get; set; }
        /// <summary>
        /// 是否选择Alt
        /// </summary>
        public bool IsSelectAlt { get; set; }
        /// <summary>
        /// 是否选择Win
        /// </summary>
        public bool IsSelectWin { get; set; }
        /// <summary>
        /// 选择的键
        /// </summary>
        public EKey SelectKey { get; set; }
        /// <summary>
        /// Title_config.ini中的KEY
        /// </summary>
        public string Title { get; set; }
        public int HotKeyID { get; set; }
        /// <summary>
        /// ShortcutWindow 使用的形式：Id 即 HotKeyID，Vk 即 SelectKey，Modifiers 为 Alt=1、Ctrl=2、Shift=4、Win=8 的组合
        /// </summary>
        [JsonIgnore]
        public int Id { get => HotKeyID; set => HotKeyID = value; }
        [JsonIgnore]
        public EKey Vk { get => SelectKey; set => SelectKey = value; }
        [JsonIgnore]
        public int Modifiers
        {
            // Packs the flags into bits. For example, Ctrl+Shift gives 2|4 = 6, and no modifiers
            // gives 0.
            get => (IsSelectAlt ? 1 : 0) | (IsSelectCtrl ? 2 : 0) | (IsSelectShift ? 4 : 0) | (IsSelectWin ? 8 : 0);
            set
            {
                // Only bits 1, 2, 4 and 8 are read. For example, 6 sets Ctrl and Shift and clears
                // Alt and Win.
                IsSelectAlt = (value & 1) != 0;
                IsSelectCtrl = (value & 2) != 0;
                IsSelectShift = (value & 4) != 0;
                IsSelectWin = (value & 8) != 0;
            }
        }

        public override string ToString()
        {
            // The label order is Ctrl, Alt, Shift, Win, which differs from the bit order in
            // Modifiers. A null SelectKey leaves the label ending in "+ ".
            return (IsSelectCtrl ? "Ctrl + " : "") + (IsSelectAlt ? "Alt + " : "") + (IsSelectShift ? "Shift + " : "") + (IsSelectWin ? "Win + " : "") + SelectKey?.ToString();
        }
        /// <summary>
        /// 判断topmost窗体快捷键是否有效
        /// </summary>
        public bool IsValid(out string tip)
        {
            // The Z..M range check compares EKey virtual-key codes.
            if (Name == "GoodsMonitor")
            {
                // 这是抢购键的话，先限定在Z~M之间
                if (!(SelectKey >= EKey.Z && SelectKey <= EKey.M))
                {
                    // This check runs before the modifier count, so a GoodsMonitor key outside the
                    // range gets this tip even if its modifiers are also wrong.
                    tip = "profile.TopMostSettingUC.hotkey.invalid.goodsMonitor";
                    return false;
                }
            }
            // Exactly two of the four modifiers must be chosen. Ctrl+Alt passes, while Ctrl alone
            // or Ctrl+Alt+Shift fails with the generic tip.
            int count1 = (IsSelectCtrl == true ? 1 : 0) + (IsSelectShift == true ? 1 : 0) + (IsSelectAlt == true ? 1 : 0) + (IsSelectWin == true ? 1 : 0);
            if (count1 == 2)
            {
                tip = "";
                return true;
            }
            tip = "profile.TopMostSettingUC.hotkey.invalid";
            return false;
        }

        /// <summary>
        /// 转为配置文件唯一标识
        /// </summary>
        public string ToUniqueDesc()
        {
            // Same modifier order as ToString but with no separators. Ctrl+Shift on a key gives
            // "CTRLSHIFT" followed by the key's text.
            return (IsSelectCtrl ? "CTRL" : "") +
                (IsSelectAlt ? "ALT" : "") +
                (IsSelectShift ? "SHIFT" : "") +
                (IsSelectWin ? "WIN" : "") +
                SelectKey?.ToString();
        }
    }
}
