/*
 * Looks up fonts installed on the system by each family's Source name, either listing all names or
 * returning the one matching FontFamily.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace dalvitix.utils {
  public class FontUtil {

    /// <summary>
    /// 获取所有字体
    /// </summary>
    /// <returns></returns>
    public static List<string> getAllInstalledFontFamilyName() {
      List<string> listFontFamilyStr = Fonts.SystemFontFamilies.Select(x => x.Source).ToList();
      return listFontFamilyStr;
    }

    /// <summary>
    /// 根据字体名称获取字体对象
    /// </summary>
    /// <param name="fontFamilyName"></param>
    /// <returns></returns>
    public static FontFamily GetFontFamilyByName(string fontFamilyName) {
      List<FontFamily> listFontFamilys = Fonts.SystemFontFamilies.ToList();
      foreach (FontFamily fontFamily in listFontFamilys) {
        // The match is an exact, case-sensitive string comparison; when no family matches, the
        // loop ends and null is returned.
        if (fontFamily.Source.Equals(fontFamilyName))
          return fontFamily;
      }
      return null;
    }

  }
}
