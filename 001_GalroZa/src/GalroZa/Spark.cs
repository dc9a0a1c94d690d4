using System;

namespace GalroZa
{
    /// <summary>
    /// 主线程执行器
    /// </summary>
    public static class Spark
    {
        /// <summary>
        /// 在主线程（AppEventManager.MainSynchronizationContext）上执行，参数为执行时的线程上下文状态
        /// </summary>
        public static void TTActRunOnMainThread(Action<object> act)
        {
            // The state passed to act is always null, because Post is given null.
            AppEventManager.MainSynchronizationContext.Post(state => act(state), null);
        }
    }
}
