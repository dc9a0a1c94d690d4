/*
 * Turns an exception into a multi-line report of its type, message, stack trace, target site and
 * source, plus the same fields for one level of inner exception.
 */
using System;
using System.Text;

namespace dalvitix.utils {
  public class ExceptionUtil {

    public static string GetExceptionMsg(Exception ex, String backStr) {
      // Outside debug mode the caller's fallback text is returned unchanged and the exception is
      // not inspected.
      if (!Config.IsDebug) return backStr;
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("DateTime：" + DateTime.Now.ToString());
      sb.AppendLine("ExceptionType：" + ex.GetType().Name);
      sb.AppendLine("Message：" + ex.Message);
      sb.AppendLine("StackTrace：");
      sb.AppendLine(ex.StackTrace);
      sb.AppendLine("TargetSite：" + ex.TargetSite);
      sb.AppendLine("Source：" + ex.Source);
      Exception Inner = ex.InnerException;
      if (Inner != null) {
        sb.AppendLine("InnerException：" + Inner.GetType().Name);
        sb.AppendLine("InnerMessage：" + Inner.Message);
        sb.AppendLine("InnerStackTrace：");
        sb.AppendLine(Inner.StackTrace);
        sb.AppendLine("InnerTargetSite：" + Inner.TargetSite);
        sb.AppendLine("InnerSource：" + Inner.Source);
      }
      return sb.ToString();
    }
  }
}
