/*
 * Pairs a virtual-key code with an optional display title. Equality, hashing and ordering look
 * only at the code, and int casts reuse HotKeyUtil's shared list entries.
 */
namespace dalvitix.utils;

public class EKey
{
  private int value;
  private string title;

  public string Title
  {
    get { return title; }
    set { title = value; }
  }

  public int Value
  {
    get { return this.value; }
    set { this.value = value; }
  }

  /// <summary>
  /// These go through the int cast, so each returns the shared list instance rather than a new key.
  /// </summary>
  public static EKey A => (EKey)65;
  public static EKey M => (EKey)77;
  public static EKey Z => (EKey)90;

  public static explicit operator int(EKey key) => key.value;

  /// <summary>
  /// 按虚拟键码取 HotKeyUtil.HotKeyPairList 中的键，列表外的键码新建一个
  /// </summary>
  public static explicit operator EKey(int vk) => HotKeyUtil.HotKeyPairList.Find(k => k.value == vk) ?? new EKey { Value = vk };

  public static bool operator >=(EKey a, EKey b) => a.value >= b.value;
  public static bool operator <=(EKey a, EKey b) => a.value <= b.value;

  public override bool Equals(object obj) => obj is EKey key && key.value == value;
  public override int GetHashCode() => value;

  /// <summary>
  /// 有标题用标题，否则按虚拟键码：A..Z、D0..D9、F1..F12、方向键
  /// </summary>
  public override string ToString()
  {
    if (!string.IsNullOrEmpty(title))
    {
      return title;
    }
    if ((value >= 65 && value <= 90) || (value >= 48 && value <= 57))
    {
      // Digits get a D prefix, so 53 gives "D5", while 65 gives "A".
      return (value <= 57 ? "D" : "") + (char)value;
    }
    if (value >= 112 && value <= 123)
    {
      // 112 gives "F1" and 123 gives "F12".
      return "F" + (value - 111);
    }
    string[] arrows = { "Left", "Up", "Right", "Down" };
    // 38 picks arrows[1], which is "Up"; any other unmatched code prints as its number.
    return value >= 37 && value <= 40 ? arrows[value - 37] : value.ToString();
  }
}
