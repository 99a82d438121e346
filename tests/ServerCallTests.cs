using System;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LotteryBase;
using LotteryBase.Achieve;
using LotteryBase.ServerFunction;
using Xunit;

[Collection("server")]
public class ServerCallTests
{
    readonly ServerFixture server;
    public ServerCallTests(ServerFixture server) { this.server = server; }

    static readonly ILotteryFeature K3 = LotteryFeatureFactory.GetObject(AppInfoFactory.GetLotteryInfo(LotteryType.JSK3, 11));

    static ServerInitFun Init() => new ServerInitFun(ServerFixture.Url, 11, K3, new AndroidUILib.WebViews());

    static UserFun NewUser(ServerInitFun init)
    {
        string name = "u" + Guid.NewGuid().ToString("N").Remove(10);
        init.RegUser(name, "pw1", "pw1", "12345");
        return init.Login(name, "pw1");
    }

    static int Errcode(Action call) => Assert.Throws<ExceptionServerFun>(call).Errcode;

    void WithClockShift(double seconds, Action test)
    {
        server.SetSetting("clockshift", seconds.ToString());
        try { test(); }
        finally { server.SetSetting("clockshift", "0"); }
    }

    [Fact]
    public void InitHandsOutSettingsAndUrlsBackToTheStandIn()
    {
        server.SetSetting("version", "9.5");
        var data = Init().InitData;
        server.SetSetting("version", "1.61");
        Assert.Equal(9.5, data.Version);
        Assert.StartsWith("http://203.0.113.10:19300/", data.UserURL);
        Assert.Equal("购买充值卡", data.PayInfo.Single().Key);
        Assert.NotEmpty(data.WebVisit.Get(data.ProupURL, "utf-8"));
    }

    [Fact]
    public void UnreachableServerRaisesExceptionNetwork()
    {
        var proxy = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
        try { Assert.Throws<ExceptionNetwork>(() => Init()); }
        finally { WebRequest.DefaultWebProxy = proxy; }
    }

    [Fact]
    public void PostReadsACompressedReplyThatSetsNoCookie()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        listener.BeginGetContext(r =>
        {
            var response = listener.EndGetContext(r).Response;
            response.AddHeader("Content-Encoding", "gzip");
            using (var gzip = new GZipStream(response.OutputStream, CompressionMode.Compress)) gzip.Write(Encoding.UTF8.GetBytes("{\"errcode\":0}"), 0, 13);
        }, null);
        var proxy = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = null;
        try
        {
            string cookie = "";
            Assert.Equal("{\"errcode\":0}", new AndroidUILib.WebViews().Post(url, "a=1", "utf-8", ref cookie));
            Assert.Equal("", cookie);
        }
        finally { WebRequest.DefaultWebProxy = proxy; listener.Close(); }
    }

    [Fact]
    public void RegisteredAccountLogsInAndItsNameIsTaken()
    {
        var init = Init();
        var user = NewUser(init);
        Assert.Equal(9102, Errcode(() => init.RegUser(user.LoginUser, "x", "x", "1")));
        Assert.Equal(9101, Errcode(() => init.Login(user.LoginUser, "wrong")));
    }

    [Theory]
    [InlineData("", "p", "p", "1")]
    [InlineData("n", "", "p", "1")]
    [InlineData("n", "p", "", "1")]
    [InlineData("n", "p", "p", "")]
    [InlineData("n", "p", "q", "1")]
    public void RegistrationRefusesEmptyOrUnmatchedFields(string name, string pass, string confirm, string qq)
    {
        Assert.StartsWith("注册失败", Assert.Throws<Exception>(() => Init().RegUser(name, pass, confirm, qq)).Message);
    }

    [Fact]
    public void NewAccountIsDueAndAnUnknownCardDoesNotPay()
    {
        var user = NewUser(Init());
        Thread.Sleep(1100); // the client's clock correction is whole seconds
        Assert.True(user.IsDue);
        Assert.Equal(0, user.Level);
        Assert.Equal(9111, Errcode(() => user.Pay("ABCDEFGHIJKL", "12345678")));
        Assert.True(user.IsDue);
    }

    [Fact]
    public void ListedCardPaysOnceThenAnswers9114()
    {
        var user = NewUser(Init());
        string card = Guid.NewGuid().ToString("N").Remove(12);
        server.AddCard(card, "87654321", 30);
        user.Pay(card, "87654321");
        Assert.False(user.IsDue);
        Assert.True(user.DueTime > DateTime.Now.AddDays(29));
        Assert.Equal(9114, Errcode(() => user.Pay(card, "87654321")));
    }

    [Fact]
    public void PasswordChangeChecksTheOldOneAndTakesEffect()
    {
        var init = Init();
        var user = NewUser(init);
        Assert.Equal(9104, Errcode(() => user.ChangePawd("bad", "pw2", "pw2")));
        user.ChangePawd("pw1", "pw2", "pw2");
        Assert.Equal(9101, Errcode(() => init.Login(user.LoginUser, "pw1")));
        user.LoginReinstate();
        init.Login(user.LoginUser, "pw2");
    }

    [Fact]
    public void HeartbeatRefreshesTheToken() => WithClockShift(600, () =>
    {
        var user = NewUser(Init());
        server.SetSetting("clockshift", "1200");
        user.Hearlog();
        server.SetSetting("clockshift", "1800");
        new DrawFun(user).GetNewDraw();
    });

    [Fact]
    public void StaleTokenRaisesExceptionDroppedAndReinstateLogsInAgain()
    {
        var user = NewUser(Init());
        WithClockShift(1000, () =>
        {
            Assert.IsType<ExceptionDropped>(Record.Exception(() => user.Hearlog()));
            user.LoginReinstate();
            user.Hearlog();
        });
    }

    [Fact]
    public void SecondLoginMakesReinstateRaiseExceptionOtherIPLogin()
    {
        var first = NewUser(Init());
        Init().Login(first.LoginUser, "pw1");
        Assert.IsType<ExceptionDropped>(Record.Exception(() => first.Hearlog()));
        Assert.Throws<ExceptionOtherIPLogin>(() => first.LoginReinstate());
    }

    [Fact]
    public void DrawsComeInPhaseOrderAndTheNextFallsDueOnTheStandInsClock()
    {
        var draws = new DrawFun(NewUser(Init()));
        var list = draws.SelectDraw(100);
        var newest = draws.GetNewDraw();
        Assert.Equal(100, list.Count);
        Assert.All(list.Skip(1).Zip(list, (later, earlier) => later > earlier), Assert.True);
        Assert.True(list.Select(d => d.Date).Distinct().Count() >= 2);
        Assert.Equal(newest.Draw.Ident, list.Last().Ident);
        Assert.Equal(list.Select(d => d.Ident), draws.SelectDraw(100).Select(d => d.Ident));
        Assert.Equal(newest.Draw.PhasePlan, draws.NewPhase);
        Assert.True(newest.Next.DrawTime > newest.Draw.DrawTime);
        WithClockShift((newest.Next.DrawTime - DateTime.Now).TotalSeconds + 1,
            () => Assert.Equal(newest.Next.PhaseSeve, draws.GetNewDraw().Draw.PhaseSeve));
    }
}
