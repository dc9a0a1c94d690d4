using Jint;
using Jint.Native;

namespace GalroZa {
	/// <summary>
	/// Numeric conversions of script values, each taking a default value.
	/// </summary>
	public static class JsValueExt {
		public static int AsInt(this JsValue self,int defaultValue=0) {
			return 0;
		}
		public static float AsFloat(this JsValue self,float defaultValue=0.0f) {
			return 0.0f;
		}
		public static double AsDouble(this JsValue self,double defaultValue=0.0) {
			return 0.0;
		}
		public static long AsLong(this JsValue self,long defaultValue=0L) {
			return 0;
		}
		public static decimal AsDecimal(this JsValue self,decimal defaultValue=0.0m) {
			return 0.0m;
		}
	}
}
