using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using LotteryBase;
using LotteryBase.Achieve;
using LotteryFrame;
using UIBaseLib;
using Xunit;

/// <summary>Records what the app tells the user (the app's is AndroidUILib.MsgInform).</summary>
class Msgs : AMsgInform
{
    readonly List<string> log = new List<string>();
    void Add(params string[] s) { lock (log) log.Add(string.Join(" ", s)); }
    public bool Has(string start) { lock (log) return log.Any(l => l.StartsWith(start)); }
    public override void MsgBox(string title, string msg) => Add("MsgBox", title, msg);
    public override void MsgBoxAndExit(string title, string msg) => Add("Exit", title, msg);
    public override void MsgBoxAndReLogin(string title, string msg) => Add("ReLogin", title, msg);
    public override void MsgBoxAndUpApp(string title, string msg, string upUrl, string downTitle, string downMsg, string downFileName) => Add("UpApp", title, upUrl);
    public override bool OnlyMsgBox(string title, string msg) { Add("Only", title, msg); return true; }
    public override void MsgBoxMini(string msg) => Add("Mini", msg);
    public override void Exit() => Add("Exit");
}

/// <summary>Keeps what the app shows (the app's is pelbenor's UIDataShow).</summary>
class Shown : IUIDataShow
{
    public volatile string Phase = "", Plan = "", Draws = "", Remain = "";
    public void Draw(string[] draw, string phase) => Phase = phase;
    public void Timekeeping(TimeSpan span) { }
    public void SetPlanText(string text) => Plan = text;
    public void SetRemainTime(string remainTime) => Remain = remainTime;
    public void SetDrawsText(string Text) => Draws = Text;
}

[Collection("server")]
public class JobTests : IDisposable
{
    readonly ServerFixture server;
    readonly List<AUIEvent> started = new List<AUIEvent>();
    readonly string user = "u" + Guid.NewGuid().ToString("N").Remove(10);

    public JobTests(ServerFixture server)
    {
        this.server = server;
        server.SetSetting("clockshift", "0");
        server.SetSetting("version", "1.61");
    }

    public void Dispose() => started.ForEach(ui => ui.ChangeUser());

    // As UILoad.Load and InitActivity join them for 江苏快三.
    T Start<T>(AConfig config, Msgs msg, bool allround = false) where T : AUIEvent
    {
        var feature = LotteryFeatureFactory.GetObject(AppInfoFactory.GetLotteryInfo(LotteryType.JSK3, 1));
        var overrides = new ExternalOverrides(new AndroidUILib.WebViews(), msg, config);
        var app = new AppInfo(ServerFixture.Url, feature.LotteryInfo.SoftId, "彩神平刷", AppType.FlatBrush, "彩神平刷一码", 1.61, "江苏快三");
        AUIEvent ui = allround
            ? (AUIEvent)new UIEvent_Allround(app, new PlanInfo_Allround(new PlanInfo(app, feature, "计甲 计乙", "一码 二码", 1, false, 50)), overrides)
            : new UIEvent_FlatBrush(app, new PlanInfo_FlatBrush(new PlanInfo(app, feature, "平刷一码", "一码", 1, false, 50), 80), overrides);
        started.Add(ui);
        return (T)ui;
    }

    // Registers and logs in a new user (with a card paid when days > 0), then opens the home page.
    T Home<T>(Shown shown, Msgs msg, int days = 0, bool allround = false, AConfig config = null) where T : AUIEvent
    {
        var ui = Start<T>(config ?? new MemConfig(), msg, allround);
        Assert.True(ui.Reg(user, "pw1", "pw1", "10001"));
        Assert.True(ui.Login(user, "pw1", true));
        if (days > 0)
        {
            server.AddCard("c" + user, "pin00001", days);
            Assert.True(ui.Pay("c" + user, "pin00001"));
        }
        ui.SetConstData();
        ui.SetUIDataShow(shown);
        return ui;
    }

    static bool Until(Func<bool> done, int seconds = 10)
    {
        for (var end = DateTime.Now.AddSeconds(seconds); !done(); Thread.Sleep(100))
            if (DateTime.Now > end) return false;
        return true;
    }

    [Fact]
    public void StartUpFailsWhenTheServerIsDown()
    {
        var proxy = WebRequest.DefaultWebProxy;
        var msg = new Msgs();
        try
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            Assert.False(Start<UIEvent_FlatBrush>(new MemConfig(), msg).IsInit);
        }
        finally { WebRequest.DefaultWebProxy = proxy; }
        Assert.True(msg.Has("Exit 连接错误"));
        Assert.True(msg.Has("Only 程序初始化错误："));
    }

    [Fact]
    public void RegistrationLoginAndAutoLoginWithTheSavedPassword()
    {
        var config = new MemConfig();
        var msg = new Msgs();
        var ui = Start<UIEvent_FlatBrush>(config, msg);
        Assert.True(ui.IsInit);
        Assert.True(ui.Reg(user, "pw1", "pw1", "10001"));
        Assert.False(ui.Reg(user, "pw1", "pw1", "10001"));
        Assert.True(msg.Has("MsgBox 注册失败 账号已被注册"));
        Assert.False(ui.Login(user, "bad", true));
        Assert.True(msg.Has("MsgBox 登录失败 账号或密码错误"));
        Assert.True(ui.Login(user, "pw1", true));
        var restarted = Start<UIEvent_FlatBrush>(config, new Msgs());
        Assert.Equal(user, restarted.ConfigUser);
        Assert.True(restarted.AutoLogin());
    }

    [Fact]
    public void NewAccountIsDue()
    {
        var shown = new Shown();
        var ui = Home<UIEvent_FlatBrush>(shown, new Msgs());
        Assert.True(Until(() => shown.Phase == "用户已到期"));
        Assert.StartsWith("获取历史开奖失败！", shown.Draws);
        Assert.Equal("", shown.Plan.Trim());
        ui.PeriodEvent();
        Assert.EndsWith("剩余时间:已到期", shown.Remain);
    }

    [Fact]
    public void RechargeCodeBringsDrawsAndPlan_PhaseAndFormulaChangeIt()
    {
        var shown = new Shown();
        var msg = new Msgs();
        var config = new MemConfig();
        var ui = Home<UIEvent_FlatBrush>(shown, msg, config: config);
        Assert.False(ui.PayRegCode("12345"));
        Assert.True(msg.Has("MsgBox 充值失败 输入的注册码不是有效的注册码"));
        Assert.False(ui.PayRegCode("card00000001pin00001"));
        Assert.True(msg.Has("MsgBox 充值失败 请检查注册码是否正确"));
        server.AddCard("card" + user.Remove(8), "pin00002", 30);
        Assert.True(ui.PayRegCode("card" + user.Remove(8) + "pin00002"));
        Assert.True(msg.Has("MsgBox 充值成功"));
        Assert.False(ui.PayRegCode("card" + user.Remove(8) + "pin00002"));
        Assert.True(msg.Has("MsgBox 充值失败 注册码已被使用"));

        Assert.True(Until(() => shown.Plan.Contains("等开") && shown.Draws.Split('\n').Length > 40));
        Assert.Contains(shown.Phase + "→", shown.Draws);
        string plan = shown.Plan;
        ui.ChangePhase(3);
        Assert.NotEqual(plan, shown.Plan);
        Assert.Matches(@"\d{3}-\d{3}期 一码【\d】等开", shown.Plan);
        plan = shown.Plan;
        ui.ChangeFormula(5);
        Assert.NotEqual(plan, shown.Plan);
        Assert.Equal("5", config.Read("plan", "formula", ""));
    }

    [Fact]
    public void NewDrawReachesDrawsAndPlan()
    {
        // the stand-in's clock 10 seconds before its 12:00 draw
        server.SetSetting("clockshift", ((DateTime.Today.AddHours(12).AddSeconds(-10) - DateTime.Now).TotalSeconds).ToString("0"));
        var shown = new Shown();
        Home<UIEvent_FlatBrush>(shown, new Msgs(), days: 1);
        Assert.True(Until(() => shown.Phase == "020"));
        Assert.True(Until(() => shown.Phase == "021" && shown.Plan.Contains("022期 一码【"), 20));
        Assert.Contains("-021→", shown.Draws);
    }

    [Fact]
    public void ForgedDrawFollowsTheNewestDraw()
    {
        var feature = LotteryFeatureFactory.GetObject(AppInfoFactory.GetLotteryInfo(LotteryType.JSK3, 1));
        var init = new InitFun(ServerFixture.Url, 1, feature, new ExternalOverrides(new AndroidUILib.WebViews(), new Msgs(), new MemConfig()));
        Assert.True(init.WaitInit(6));
        Assert.True(init.RegUser(user, "pw1", "pw1", "10001"));
        var login = init.Login(user, "pw1", false);
        try
        {
            server.AddCard("c" + user, "pin00001", 1);
            Assert.True(login.User.Pay("c" + user, "pin00001"));
            login.RepairException();
            Assert.True(Until(() => login.Draw.NewDraw != null));
            var newest = login.Draw.NewDraw.Draw;
            NewDraw forged = null;
            login.Draw.DrawEvent += d => forged = d;
            login.Draw.AddForgeDraw();
            Assert.Equal(feature.CalcPhase(newest.PhaseSeve, 1), forged.Draw.PhasePlan);
            Assert.Same(forged.Draw, login.Draw.Draws.Last());
            Assert.Same(forged, login.Draw.NewDraw);
        }
        finally { init.CancelLogin(); }
    }

    [Fact]
    public void PayingAgainAfterExpiryKeepsThePlanOnTheSameDraws()
    {
        // the stand-in's clock 3 minutes after its 12:00 draw, far from the next
        long noon = (long)(DateTime.Today.AddHours(12).AddMinutes(3) - DateTime.Now).TotalSeconds;
        server.SetSetting("clockshift", noon.ToString());
        var feature = LotteryFeatureFactory.GetObject(AppInfoFactory.GetLotteryInfo(LotteryType.JSK3, 1));
        var config = new MemConfig();
        var init = new InitFun(ServerFixture.Url, 1, feature, new ExternalOverrides(new AndroidUILib.WebViews(), new Msgs(), config));
        Assert.True(init.WaitInit(6));
        Assert.True(init.RegUser(user, "pw1", "pw1", "10001"));
        var login = init.Login(user, "pw1", false);
        try
        {
            var app = new AppInfo(ServerFixture.Url, 1, "彩神平刷", AppType.FlatBrush, "彩神平刷一码", 1.61, "江苏快三");
            var plan = new Plan_FlatBrush(login, new PlanInfo_FlatBrush(new PlanInfo(app, feature, "平刷一码", "一码", 1, false, 50), 80), config);
            string text = "";
            int reloads = 0;
            bool due = false;
            plan.PlanChangeEvent += t => text = t;
            login.Draw.ReDrawsEvent += d => reloads++;
            login.User.UserDueEvent += () => due = true;
            server.AddCard("c" + user, "pin00001", 1);
            Assert.True(login.User.Pay("c" + user, "pin00001"));
            login.RepairException();
            Assert.True(Until(() => reloads == 1 && text.Contains("等开")));
            string before = text;

            server.SetSetting("clockshift", (noon + 2 * 86400).ToString());
            login.User.LoginReinstate();
            Assert.True(Until(() => due));
            server.SetSetting("clockshift", noon.ToString());
            server.AddCard("d" + user, "pin00001", 5);
            Assert.True(login.User.Pay("d" + user, "pin00001"));
            Assert.True(Until(() => reloads == 2));
            Assert.Equal(before, text);
        }
        finally { init.CancelLogin(); }
    }

    [Fact]
    public void AllroundPlanShowsTheSelectedPlans()
    {
        var shown = new Shown();
        var ui = Home<UIEvent_Allround>(shown, new Msgs(), days: 1, allround: true);
        Assert.True(Until(() => shown.Draws.Contains("→")));
        ui.SelectStateChange(new TableLocation(1, 0));
        Assert.Contains("期 二码【", shown.Plan);
        Assert.DoesNotContain("一码", shown.Plan);
        ui.CancelAllSelect();
        Assert.Equal("", shown.Plan);
    }

    [Fact]
    public void PasswordChangeThenChangeOfUserAndLoginAgain()
    {
        var msg = new Msgs();
        var ui = Home<UIEvent_FlatBrush>(new Shown(), msg);
        Assert.False(ui.ChangePawd("bad", "pw2", "pw2"));
        Assert.True(msg.Has("MsgBox 修改密码失败 原密码错误"));
        Assert.True(ui.ChangePawd("pw1", "pw2", "pw2"));
        ui.ChangeUser();
        Assert.False(ui.AutoLogin());
        Assert.Equal(user, ui.ConfigUser);
        Assert.False(ui.Login(user, "pw1", false));
        Assert.True(ui.Login(user, "pw2", false));
    }

    [Fact]
    public void HigherServerVersionAsksForAnUpdate()
    {
        server.SetSetting("version", "9.9");
        var msg = new Msgs();
        Assert.False(Start<UIEvent_FlatBrush>(new MemConfig(), msg).AutoLogin());
        Assert.True(msg.Has("UpApp 发现新版本 http://203.0.113.10:19300/upgrade.apk"));
    }

    [Fact]
    public void DroppedHeartbeatLogsInAgain()
    {
        var msg = new Msgs();
        var shown = new Shown();
        var ui = Start<UIEvent_FlatBrush>(new MemConfig(), msg);
        Assert.True(ui.Reg(user, "pw1", "pw1", "10001"));
        Assert.True(ui.Login(user, "pw1", true));
        server.SetSetting("clockshift", "1000");    // past the stand-in's token life
        ui.SetConstData();
        ui.SetUIDataShow(shown);
        Assert.True(Until(() => shown.Phase == "用户已到期"));
        Thread.Sleep(1500);
        Assert.True(ui.ChangePawd("pw1", "pw2", "pw2"));
        Assert.False(msg.Has("ReLogin") || msg.Has("Only"));
    }

    [Fact]
    public void LoginElsewhereAsksToLogInAgain()
    {
        var msg = new Msgs();
        var ui = Start<UIEvent_FlatBrush>(new MemConfig(), msg);
        Assert.True(ui.Reg(user, "pw1", "pw1", "10001"));
        Assert.True(ui.Login(user, "pw1", true));
        Assert.True(Start<UIEvent_FlatBrush>(new MemConfig(), new Msgs()).Login(user, "pw1", true));
        ui.SetConstData();
        ui.SetUIDataShow(new Shown());
        Assert.True(Until(() => msg.Has("ReLogin 掉线提示")));
    }
}
