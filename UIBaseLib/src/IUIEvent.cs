namespace UIBaseLib
{
    public interface IUIEvent
    {
        void MainInit();

        /// <summary>
        /// 尝试自动登录
        /// </summary>
        /// <returns></returns>
        bool AutoLogin();

        /// <summary>
        /// 本机登录过的账号
        /// </summary>
        string ConfigUser { get; }
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="user">账号</param>
        /// <param name="pass">密码</param>
        /// <param name="isSavePass">是否保存密码</param>
        /// <returns></returns>
        bool Login(string user, string pass, bool isSavePass);

        bool Reg(string user, string pass, string passConfirm, string qq);

        void SetConstData();

        void SetUIDataShow(IUIDataShow UIShow);
        /// <summary>
        /// 加载主页完成
        /// </summary>
        void LoadHomePageDone();
        /// <summary>
        /// 刷新
        /// </summary>
        void PeriodEvent();

        void ChangePhase(int phaseNum);

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="payNum">账号</param>
        /// <param name="payPass">密码</param>
        /// <returns></returns>
        bool Pay(string payNum, string payPass);

        bool PayRegCode(string regCode);

        bool ChangePawd(string user, string pass, string passConfirm);

        /// <summary>
        /// 停止更新服务器的时间
        /// </summary>
        void ChangeUser();
        
        /// <summary>
        /// 请求剩余时间
        /// </summary>
        string GetRetime();
    }
}
