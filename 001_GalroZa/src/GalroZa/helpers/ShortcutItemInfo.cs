namespace GalroZa.helpers
{
    /// <summary>
    /// 快捷键输入框录入的快捷键：修饰键（如 LeftCtrl）与主键（如 A、D1、NumPad1）
    /// </summary>
    public class ShortcutItemInfo
    {
        public string ModifierKey { get; set; }
        public string MainKey { get; set; }

        public override string ToString()
        {
            // For example "LeftCtrl + A", or just "A" when there is no modifier.
            return string.IsNullOrEmpty(ModifierKey) ? MainKey : ModifierKey + " + " + MainKey;
        }
    }
}
