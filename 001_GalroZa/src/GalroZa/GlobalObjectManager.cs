using System.Collections.Generic;
using System.Linq;

namespace GalroZa
{
    /// <summary>
    /// 登记正在使用的对象（如显示中的窗口），按类型取回
    /// </summary>
    public static class GlobalObjectManager
    {
        private static readonly List<object> objects = new List<object>();

        public static T GetObject<T>() where T : class
        {
            return objects.OfType<T>().FirstOrDefault();
        }

        public static void AddObject(object obj)
        {
            if (!objects.Contains(obj))
            {
                objects.Add(obj);
            }
        }

        public static void RemoveObject(object obj)
        {
            objects.Remove(obj);
        }
    }

    /// <summary>
    /// 每种数据上下文一个共享实例
    /// </summary>
    public static class GlobalDataContext
    {
        private static readonly Dictionary<System.Type, object> dataContexts = new Dictionary<System.Type, object>();

        public static object GetDataContextObject<T>() where T : new()
        {
            if (!dataContexts.TryGetValue(typeof(T), out object dataContext))
            {
                dataContext = new T();
                dataContexts[typeof(T)] = dataContext;
            }
            return dataContext;
        }
    }
}
