using Jint;
using Jint.Native;
using Jint.Runtime.Interop;

namespace GalroZa {
	public static class DalvitixScriptEngine {
		public static object SyncObj=new object();

		static Engine engine=null;

		/// <summary>
		/// Scripts running over one million statements are aborted with an exception.
		/// </summary>
		public static void Init() {
			engine=new Engine(cfg => {
				cfg
				//启用以推导出CLR异常的JS的来源
				.DebugMode()
				.CatchClrExceptions()
				.MaxStatements(1000000);
			});
			//脚本通过 JavaScriptInterface 调用 C#
			engine.SetValue(nameof(JavaScriptInterface),TypeReference.CreateTypeReference(engine,typeof(JavaScriptInterface)));
		}

		/// <summary>
		/// Returns null until Init has run.
		/// </summary>
		public static Engine GetDefault() {
			return engine;
		}

		/// <summary>
		/// Calls a global script function by name; one call at a time. The engine is created on first use.
		/// </summary>
		public static JsValue CallFuncSync(string callableName,params JsValue[] arguments) {
			lock(SyncObj) {
				if(engine==null) {
					Init();
				}
				return engine.Call(callableName,arguments);
			}
		}
	}
}
