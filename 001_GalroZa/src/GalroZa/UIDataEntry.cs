/*
 * Holds shared UI values, now only a header height that defaults to 0, behind one lazily created
 * instance.
 */
using HandyControl.Controls;

namespace GalroZa
{
    //全局变量读取入口
    public class UIDataEntry
    {
        private static UIDataEntry _instance;

        
        /// <summary>
        /// 标题高度
        /// </summary>
        public double HeaderHeight { get; set; } = 0;

        public static UIDataEntry Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created on the first read; later reads return the same object.
                    _instance = new UIDataEntry();
                }
                return _instance;
            }
        }
    }
}
