using System.Runtime.InteropServices;

namespace dalvitix.lib
{
    /// <summary>
    /// 网页脚本宿主对象 "cs"
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class AjaxBridge
    {
        /// <summary>
        /// Created once, on first use of the type; the class holds no state.
        /// </summary>
        public static AjaxBridge Instance = new AjaxBridge();
    }
}
