using Jint;
using Jint.Native;
using System.Globalization;

namespace GalroZa {
	/// <summary>
	/// Numeric conversions of script values, each taking a default value. Script values as numbers: a number, a numeric string or a boolean (1 or 0) converts; null,
	/// undefined, NaN and anything else give defaultValue.
	/// </summary>
	public static class JsValueExt {
		private static bool ToDouble(this JsValue self,out double value) {
			value=0;
			if(self==null||self.IsNull()||self.IsUndefined()) {
				return false;
			}
			if(self.IsNumber()) {
				value=self.AsNumber();
			}
			else if(self.IsBoolean()) {
				value=self.AsBoolean() ? 1 : 0;
			}
			else if(!(self.IsString()&&double.TryParse(self.AsString(),NumberStyles.Float,CultureInfo.InvariantCulture,out value))) {
				return false;
			}
			return !double.IsNaN(value);
		}

		public static int AsInt(this JsValue self,int defaultValue=0) {
			return self.ToDouble(out double value) ? (int)value : defaultValue;
		}
		public static float AsFloat(this JsValue self,float defaultValue=0.0f) {
			return self.ToDouble(out double value) ? (float)value : defaultValue;
		}
		public static double AsDouble(this JsValue self,double defaultValue=0.0) {
			return self.ToDouble(out double value) ? value : defaultValue;
		}
		public static long AsLong(this JsValue self,long defaultValue=0L) {
			return self.ToDouble(out double value) ? (long)value : defaultValue;
		}
		public static decimal AsDecimal(this JsValue self,decimal defaultValue=0.0m) {
			return self.ToDouble(out double value) ? (decimal)value : defaultValue;
		}
	}
}
