/*
 * Keeps one member's session on the client. The constructor logs in with a user name and password,
 * and every later server call goes through the ServerFunCall taken from the ServerInitFun. Login,
 * keep-alive and re-login each replace the token, expiry and level from the parsed reply, while
 * recharging updates only expiry and level. LoginReinstate sends the stored password again, so
 * ChangePawd overwrites it once its call returns.
 */
using System;
using LotteryBase.ServerFunctionCall;
using LotteryBase.ServerFunctionRespon;

namespace LotteryBase.ServerFunction
{
    /// <summary>
    /// 包含用户管理的相关方法
    /// </summary>
    public class UserFun
    {
        /// <summary>
        /// Holds the last raw server reply. Each call overwrites it, and the caller parses it right
        /// away.
        /// </summary>
        ServerRespon tmpRes;

        /// <summary>
        /// 用户相关的服务器调用
        /// </summary>
        private ServerFunCall SerCall { get; }

        /// <summary>
        /// 当前登录账号
        /// </summary>
        public string LoginUser { get; }

        /// <summary>
        /// 当前密码
        /// </summary>
        private string _loginPass;
        public string LoginPass => _loginPass;

        /// <summary>
        /// 会员等级
        /// </summary>
        private int _level;
        public int Level => _level;

        /// <summary>
        /// 会员到期时间
        /// </summary>
        private DateTime _dueTime;
        public DateTime DueTime
        {
            get { return _dueTime; }
            private set
            {
                // Every assignment, whether from login, keep-alive or recharge, passes through
                // ProofreadTime.Proofread before it is stored.
                _dueTime = ProofreadTime.Proofread(value);
            }
        }

        /// <summary>
        /// 会员是否到期
        /// </summary>
        public bool IsDue
        {
            get
            {
                // A level above zero never counts as expired, whatever the expiry time. For
                // example, level 1 with an expiry last year gives false.
                if (Level > 0) return false;
                return DueTime < System.DateTime.Now;
            }
        }

        /// <summary>
        /// 登录令牌
        /// </summary>
        private string _token;
        internal string Token => _token;

        /// <summary>
        /// 服务器的设定
        /// </summary>
        internal ServerInitFun InitFun { get; }

        /// <summary>
        /// 使用指定账号密码登录并创建用户对象
        /// </summary>
        /// <param name="initFun"></param>
        /// <param name="user"></param>
        /// <param name="pass"></param>
        internal UserFun(ServerInitFun initFun, string user, string pass)
        {
            InitFun = initFun;
            SerCall = InitFun.UserSerCall;
            // Login runs before the user name and password are stored. If it throws, no instance
            // is returned and no credentials are kept.
            Login(user, pass);
            LoginUser = user;
            _loginPass = pass;
        }

        /// <summary>
        /// 登录账号
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        private void Login(string userName, string password)
        {
            if (IsNullOrEmpty(userName))
                throw new Exception("登录账号不能为空");
            if (IsNullOrEmpty(password))
                throw new Exception("登录密码不能为空");
            tmpRes = SerCall.CallFun("login", userName, password);
            var R = new FRLogin(tmpRes);
            _token = R.Token;
            DueTime = R.Duetime;
            _level = R.Level;
        }

        /// <summary>
        /// 检查字符串是否为空
        /// </summary>
        /// <param name="st"></param>
        /// <returns></returns>
        private static bool IsNullOrEmpty(string st)
        {
            // Only null and the empty string count as empty here. A value such as a single space
            // passes and is sent to the server.
            if (st == null) return true;
            if (st == "") return true;
            return false;
        }

        /// <summary>
        /// 更改当前会员密码
        /// </summary>
        /// <param name="oldPawd">旧密码</param>
        /// <param name="newPawd">新密码</param>
        /// <param name="ConPawd">确认密码</param>
        public void ChangePawd(string oldPawd, string newPawd, string ConPawd)
        {
            if (oldPawd == "") throw new Exception("原密码不能为空!");
            if (newPawd == "") throw new Exception("新密码不能为空!");
            if (ConPawd == "") throw new Exception("确认密码不能为空!");
            // The order of these checks decides which message is shown. With old "a", new "a" and
            // confirmation "b", the mismatch error comes first.
            if (newPawd != ConPawd) throw new Exception("密码与确认密码不匹配!");
            if (oldPawd == newPawd) throw new Exception("新密码与旧密码完全相同!");
            tmpRes = SerCall.CallFun("change_pawd", Token, oldPawd, newPawd);
            // The new password is stored only after the call returns without throwing, so a later
            // LoginReinstate sends it.
            _loginPass = newPawd;
        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="cardNum">充值卡号</param>
        /// <param name="cardPass">充值密码</param>
        public void Pay(string cardNum, string cardPass)
        {
            // Recharges the logged-in account and leaves the token as it is.
            var Res = Pay(LoginUser, cardNum, cardPass);
            DueTime = Res.Duetime;
            _level = Res.Level;
        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="user"></param>
        /// <param name="cardNum">充值卡号</param>
        /// <param name="cardPass">充值密码</param>
        private FRPay Pay(string user, string cardNum, string cardPass)
        {
            if (user == "")
                throw new Exception("充值账号不能为空");

            if (cardNum == "")
                throw new Exception("充值卡号不能为空");

            if (cardPass == "")
                throw new Exception("充值密码不能为空");

            // The card number must be exactly 12 characters and the PIN exactly 8. An 11-character
            // number fails here as too short, and a 13-character one fails at the next check as
            // too long.
            if (cardNum.Length < 12)
                throw new Exception("充值卡号长度太短请验证卡号是否输入正确");
            if (cardNum.Length > 12)
                throw new Exception("充值卡号长度太长请验证卡号是否输入正确");

            if (cardPass.Length < 8)
                throw new Exception("充值密码长度太短请验证密码是否输入正确");
            if (cardPass.Length > 8)
                throw new Exception("充值密码长度太长请验证密码是否输入正确");

            var payRes = SerCall.CallFun("pay", user, cardNum, cardPass);
            return new FRPay(payRes);
        }

        /// <summary>
        /// 保持在线
        /// </summary>
        public void Hearlog()
        {
            tmpRes = SerCall.CallFun("hearlog", Token);
            var R = new FRHearlog(tmpRes);
            // The keep-alive reply carries a token that replaces the current one, so later calls
            // use the refreshed token.
            _token = R.Token;
            DueTime = R.Duetime;
            _level = R.Level;
        }

        /// <summary>
        /// 使用当前账号密码重新登录
        /// </summary>
        public void LoginReinstate()
        {
            // Sends the stored user name and password to a different server function than the
            // first login. Unlike Login, it does not check them for empty values first.
            tmpRes = SerCall.CallFun("reinstate_login", LoginUser, LoginPass);
            var R = new FRLogin(tmpRes);
            _token = R.Token;
            DueTime = R.Duetime;
            _level = R.Level;
        }
    }
}
