using UIBaseLib;

namespace UIBaseLib
{
    public static class UIKernel
    {
        private static IUIEvent uiEvent_;

        /// <summary>
        /// UI事件
        /// </summary>
        public static IUIEvent UIEvent
        {
            get { return uiEvent_; }
        }

        /// <summary>
        /// 设置UI事件
        /// </summary>
        /// <param name="UIEvent_"></param>
        public static void SetUIEvent(IUIEvent UIEvent_)
        {
            uiEvent_ = UIEvent_;
        }

        private static ConstData _info;

        /// <summary>
        /// 获取常量数据
        /// </summary>
        public static ConstData Info
        {
            get { return _info; }
        }

        /// <summary>
        /// 设置常量数据
        /// </summary>
        /// <param name="info"></param>
        internal static void SetInfo(ConstData info)
        {
            _info = info;
        }

        private static IUIDataShow _uiData;

        /// <summary>
        /// 数据输出
        /// </summary>
        public static IUIDataShow DataShow
        {
            get { return _uiData; }
        }

        /// <summary>
        /// 设置数据输出对象
        /// </summary>
        /// <param name="data"></param>
        public static void SetUIData(IUIDataShow data)
        {
            _uiData = data;
        }
    }
}
