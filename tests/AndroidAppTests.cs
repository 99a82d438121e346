using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Android.StandIn;
using UIBaseLib;
using Xunit;

/// <summary>The app on the Android stand-in, touched as a user touches it, against the server stand-in.</summary>
[Collection("server")]
public class AndroidAppTests : IDisposable
{
    readonly ServerFixture server;
    readonly string dir = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
    readonly string user = "d" + Guid.NewGuid().ToString("N").Remove(10);
    readonly List<IUIEvent> events = new List<IUIEvent>();
    Device device;

    public AndroidAppTests(ServerFixture server)
    {
        this.server = server;
        server.SetSetting("clockshift", "0");
        server.SetSetting("version", "1.61");
    }

    public void Dispose()
    {
        device?.Send("quit");
        events.ForEach(e => e?.ChangeUser());
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    // Starts the app afresh on a device keeping the same data (as after a restart).
    Device Start()
    {
        device?.Send("quit");
        events.Add(UIKernel.UIEvent);
        device = new Device(dir, null);
        device.Start(typeof(超神平刷.Launcher).Assembly);
        return device;
    }

    void Do(params string[] commands)
    {
        foreach (string c in commands) Assert.Null(device.Send(c));
    }

    // Registers through the login screen's link, then logs in with the save box ticked.
    void RegisterAndLogin()
    {
        Start().WaitFor("[btnLogin]");
        Do("link TVGoReg", "type editBoxUser " + user, "type editBoxPass pw1", "type editBoxPassConfirm pw1", "type editBoxQQ 10001", "click btnReg");
        device.WaitFor("[btnLogin]");
        Do("type editBoxAccount " + user, "type editBoxPassword pw1", "check CBSevePass", "click btnLogin");
        device.WaitFor("[tabHost1]");
    }

    string Plan()
    {
        string s = device.Screen;
        int from = s.IndexOf("[TVPlan]");
        return s.Substring(from, s.IndexOf("[PlanWebAdvert]") - from);
    }

    [Fact]
    public void StartUpFailureShowsItsMessageAndItsButtonEndsTheRun()
    {
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        try
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            Start().WaitFor("[对话框] 连接错误");
        }
        finally { WebRequest.DefaultWebProxy = proxy; }
        for (int i = 0; i < 30 && !device.Ended; i++, Thread.Sleep(200)) device.Send("press");
        Assert.True(device.Ended);
    }

    [Fact]
    public void RegistrationThroughTheLinkRefusesAnEmptyField()
    {
        Start().WaitFor("[btnLogin]");
        Do("link TVGoReg", "type editBoxUser " + user, "click btnReg");
        device.WaitFor("注册密码不能为空");
        Do("press", "type editBoxPass pw1", "type editBoxPassConfirm pw1", "type editBoxQQ 10001", "click btnReg");
        Assert.DoesNotContain("[对话框]", device.WaitFor("[btnLogin]"));
    }

    [Fact]
    public void LoginShowsTheHomePageOfANewAccount()
    {
        RegisterAndLogin();
        string s = device.WaitFor("当前期号:用户已到期");
        Assert.Contains("[textView_title] TextView: 彩神平刷一码", s);
        Assert.Contains("[tabHost1] 标签: tab1 人工计划 * | tab2 历史开奖 | tab4 购买续费", s);
        device.WaitFor("[TVSpan] TextView: 下期:");
        Do("tab 历史开奖");
        device.WaitFor("错误原因：用户时间已到期");
    }

    [Fact]
    public void RechargeCodeOfTheWrongLengthIsRefused()
    {
        RegisterAndLogin();
        Do("tab tab4", "type payPass 12345", "click btnPay");
        device.WaitFor("输入的注册码不是有效的注册码");
    }

    [Fact]
    public void PaidCardShowsDrawsAndPlan_SpinnersChangeThePlan()
    {
        RegisterAndLogin();
        server.AddCard("card" + user.Remove(8), "pin00003", 30);
        Do("tab tab4", "type payPass card" + user.Remove(8) + "pin00003", "click btnPay");
        device.WaitFor("[对话框] 充值成功");
        Do("press", "tab tab1");
        Assert.Matches(@"当前期号:\d{3}", device.WaitFor("等开"));
        string plan = Plan();
        Do("select spinner_phase 3");
        Assert.NotEqual(plan, Plan());
        plan = Plan();
        Do("select spinner_formula 7");
        Assert.NotEqual(plan, Plan());
        Do("tab tab2");
        Assert.Matches(@"\[TVDraws\] TextView: (.+→.+\n){40}", device.Screen);
    }

    [Fact]
    public void PasswordChangeFromThePayTab_ChangeOfUserFillsInTheName()
    {
        RegisterAndLogin();
        Do("tab tab4", "click btnChangePass");
        device.WaitFor("[ETOldPass]");
        Do("type ETOldPass pw1", "type EtNewPass pw2", "type ETPassConfirm pw2", "click btnChangePass");
        device.WaitFor("[btnChangeUser]");
        Do("click btnChangeUser");
        device.WaitFor("[editBoxAccount] EditText: " + user);
        Do("type editBoxPassword pw2", "click btnLogin");
        device.WaitFor("当前期号:用户已到期");
    }

    [Fact]
    public void RestartLogsInWithTheSavedPassword()
    {
        RegisterAndLogin();
        Start().WaitFor("当前期号:用户已到期");
    }

    [Fact]
    public void HigherServerVersionAsksForAnUpdateAndDownloadsIt()
    {
        server.SetSetting("version", "1.70");
        Start().WaitFor("[对话框] 发现新版本");
        Do("press");
        device.WaitFor("[提示] 下载完成");
        device.WaitFor(".apk application/vnd.android.package-archive");
        Assert.Single(Directory.GetFiles(Path.Combine(dir, "Download")));
    }

    [Fact]
    public void FailedUpdateDownloadSaysSoAndOpensNothing()
    {
        server.SetSetting("version", "1.70");
        Start().WaitFor("[对话框] 发现新版本");
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        try
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            Do("press");
            Assert.DoesNotContain("系统打开", device.WaitFor("[提示] 下载失败"));
        }
        finally { WebRequest.DefaultWebProxy = proxy; }
    }

    [Fact]
    public void BackTwiceLeavesTheApp()
    {
        Start().WaitFor("[btnLogin]");
        Do("back");
        device.WaitFor("再按一次退出程序");
        Assert.False(device.Ended);
        Do("back");
        Assert.True(device.Done.WaitOne(5000));
    }
}
