using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LotteryBase;
using LotteryBase.Achieve;
using Xunit;

public class LotteryRulesTests
{
    static ILotteryFeature Feature(LotteryType type) =>
        LotteryFeatureFactory.GetObject(AppInfoFactory.GetLotteryInfo(type, 7));

    static ILotteryFeature SscFeature()
    {
        var phase = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 120, 1);
        var info = new LotteryInfo(phase, new DrawTimeInfo(10, DateTime.Parse("2017-01-01 10:00:00"), DateTime.Parse("2017-01-02 01:55:00")),
            new PhaseCalc(phase), LotteryClass.SSC, 0, "cqssc", LotteryType.CQSSC);
        return LotteryFeatureFactory.GetObject(info);
    }

    static Draw K3Draw(string date, string phase, string time, string number, int rand = 1) =>
        new Draw(date, phase, time, number, rand, Feature(LotteryType.JSK3));

    [Theory]
    [InlineData(LotteryType.JSK3, LotteryClass.K3, 3, "jsk3")]
    [InlineData(LotteryType.jsk3_1100, LotteryClass.K3, 3, "jsk3_1100")]
    [InlineData(LotteryType.speed5, LotteryClass.PK10, 10, "speed5")]
    public void LotteryInfoAndFeatureComeFromTheFactories(LotteryType type, LotteryClass cls, int count, string logogram)
    {
        var feature = AppInfoFactory.GetObject(AppType.PLCQ).GetLottery(type);
        Assert.Equal(cls, feature.LotteryInfo.LotteryClass);
        Assert.Equal(type, feature.LotteryInfo.LotteryType);
        Assert.Equal(logogram, feature.LotteryInfo.Logogram);
        Assert.Equal(count, feature.SplitDraw(feature.GetEmptyDraw()).Length);
        Assert.Equal(7, AppInfoFactory.GetLotteryInfo(type, 7).SoftId);
    }

    [Fact]
    public void AppInfosListTheirLotteriesByName()
    {
        foreach (AppType app in new[] { AppType.DataAnalysis, AppType.DataAnalysisFJK3, AppType.LotteryMix, AppType.SRYLJRCF,
            AppType.J2MSK3, AppType.PLCQ, AppType.PelnoDex, AppType.TelviTra, AppType.ZalnoLia })
            Assert.NotEmpty(AppInfoFactory.GetObject(app).SupportListName);
        var info = AppInfoFactory.GetObject(AppType.DataAnalysis);
        Assert.Equal("数据分析", info.AppName);
        Assert.Equal(LotteryType.speed5, info.SupportListName["speed5"]);
        Assert.Throws<Exception>(() => AppInfoFactory.GetObject(AppType.lishiwang));
    }

    [Fact]
    public void BothLotteryListsHoldEveryMemberUnderAUniqueName()
    {
        int lotteries = Enum.GetValues(typeof(LotteryType)).Length, apps = Enum.GetValues(typeof(AppType)).Length;
        Assert.Equal(lotteries, LotteryBase.LotteryList.List.Count);
        Assert.Equal(lotteries, LotteryBase.Achieve.LotteryList.List.Count);
        Assert.Equal(apps, LotteryBase.LotteryList.SeveAppList.Count);
        Assert.Equal(apps, LotteryBase.Achieve.LotteryList.SeveAppList.Count);
        Assert.Equal(LotteryType.JSK3, LotteryBase.LotteryList.List["江苏快三"]);
        Assert.Equal(LotteryType.fc3d, LotteryBase.Achieve.LotteryList.List["fc3d"]);
        Assert.Equal(LotteryType.FC3D, LotteryBase.Achieve.LotteryList.List["福彩3D"]);
    }

    [Theory]
    [InlineData(LotteryType.JSK3, 81, 1, "082")]   // Norm: the last phase of the day
    [InlineData(LotteryType.JSK3, 82, 1, "001")]   // Norm: wraps to the start
    [InlineData(LotteryType.JSK3, 1, -1, "082")]   // Norm: wraps back
    [InlineData(LotteryType.jsk3_1100, 1439, 2, "0000")] // Norm starting at 0
    [InlineData(LotteryType.jsk3_1000, 9999999, 1, "10000000")] // Infinite: no wrap
    public void PhaseAddWrapsOnlyForNorm(LotteryType type, int phase, int add, string expected)
    {
        Assert.Equal(expected, Feature(type).LotteryInfo.PhaseCalc.PhaseAdd.AddPhaseSt(phase, add));
    }

    [Fact]
    public void CalcPhaseAndNextPhaseWorkOnServerPhases()
    {
        var jsk3 = Feature(LotteryType.JSK3);
        Assert.Equal("003", jsk3.CalcPhase("20261218082", 3));
        Assert.Equal("001", jsk3.LotteryInfo.PhaseCalc.CalcNextPhase("20261218082"));
        Assert.Equal("0000124", Feature(LotteryType.jsk3_1000).CalcPhase("123", 1));
    }

    [Theory]
    [InlineData(PhaseFormat.Default, PhaseFormat.Default, "20261218005", "20261218005")]
    [InlineData(PhaseFormat.Default, PhaseFormat.RemoveDate, "20261218005", "20261218005")]
    [InlineData(PhaseFormat.RemoveDate, PhaseFormat.RemoveDate, "20261218005", "005")]
    [InlineData(PhaseFormat.DateHead, PhaseFormat.RemoveHead, "20261218005", "261218005")]
    [InlineData(PhaseFormat.DateHead, PhaseFormat.DateHead, "20261218005", "20261218005")]
    [InlineData(PhaseFormat.RemoveHead, PhaseFormat.DateHead, "261218005", "20261218005")]
    [InlineData(PhaseFormat.RemoveHead, PhaseFormat.RemoveHead, "261218005", "005")]
    public void PhaseConvertTurnsEachFormatIntoTheOther(PhaseFormat from, PhaseFormat to, string phase, string expected)
    {
        Assert.Equal(expected, new PhaseConvert(from, to, 3).ToOutput(phase));
    }

    [Theory]
    [InlineData(PhaseFormat.DateHead, PhaseFormat.RemoveHead, "2026121805", "原始期号格式错误2")]
    [InlineData(PhaseFormat.RemoveHead, PhaseFormat.DateHead, "26121805", "原始期号格式错误")]
    [InlineData(PhaseFormat.Default, PhaseFormat.DateHead, "005", "无法转换期号格式")]
    [InlineData(PhaseFormat.Default, PhaseFormat.RemoveHead, "005", "无法转换期号格式")]
    public void PhaseConvertRefusesWrongFormats(PhaseFormat from, PhaseFormat to, string phase, string message)
    {
        Assert.Equal(message, Assert.Throws<Exception>(() => new PhaseConvert(from, to, 3).ToOutput(phase)).Message);
    }

    [Theory]
    [InlineData(LotteryType.JSK3, "2026-12-18 10:00:00", "2026-12-18 10:10:00")]       // inside the day
    [InlineData(LotteryType.JSK3, "2026-12-18 22:10:00", "2026-12-19 08:40:00")]       // after the last draw
    [InlineData(LotteryType.JSK3, "2026-12-18 07:30:00", "2026-12-18 08:40:00")]       // before the first draw
    [InlineData(LotteryType.jsk3_100, "2026-12-18 01:00:00", "2026-12-18 01:05:00")]   // interval by hour
    [InlineData(LotteryType.jsk3_18000, "2026-12-18 23:50:00", "2026-12-19 00:00:00")] // schedule crossing midnight
    [InlineData(LotteryType.jsk3_18000, "2026-12-19 02:00:00", "2026-12-19 10:10:00")] // its last draw, after midnight
    [InlineData(LotteryType.xyssc, "2026-12-18 21:39:00", "2026-12-18 21:49:00")]     // 87 phases from 08:29 run to 22:49
    public void DrawTimeCalcGivesTheNextDrawTime(LotteryType type, string now, string next)
    {
        Assert.Equal(next, AppInfoFactory.GetLotteryInfo(type, 7).DrawTimeCalc.CalcTime(DateTime.Parse(now)));
    }

    [Fact]
    public void CalcNextDrawMovesToTheNextDayAfterTheLastDraw()
    {
        var info = Feature(LotteryType.JSK3).LotteryInfo;
        var inDay = info.CalcNextDraw(K3Draw("20261218", "20261218040", "2026-12-18 15:10:00", "1,2,3"));
        Assert.Equal(("20261218", "041", "2026-12-18 15:20:00"), (inDay.DateSt, inDay.PhaseSeve, inDay.DrawTimeSt));
        var last = info.CalcNextDraw(K3Draw("20261218", "20261218082", "2026-12-18 22:10:00", "1,2,3"));
        Assert.Equal(("20261219", "001", "2026-12-19 08:40:00"), (last.DateSt, last.PhaseSeve, last.DrawTimeSt));
        Assert.Equal(DateTime.Parse("2026-12-19 08:40:00"), new NewDraw(null, last).OpenTime);
    }

    [Fact]
    public void FeaturesSplitDrawsAndDrawRandomNumbersBySeed()
    {
        var k3 = Feature(LotteryType.JSK3);
        Assert.Equal(new[] { "1", "5", "6" }, k3.SplitDraw("1,5,6"));
        Assert.Equal("开奖号错误!", Assert.Throws<Exception>(() => k3.SplitDraw("1,5")).Message);
        var ssc = SscFeature();
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, ssc.SplitDraw("12345"));
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, ssc.SplitDraw("1,2,3,4,5"));
        Assert.Throws<Exception>(() => ssc.SplitDraw("1234"));
        Assert.Equal(k3.GetRandDraw(42), k3.GetRandDraw(42));
        Assert.All(k3.SplitDraw(k3.GetRandDraw(42)), n => Assert.InRange(int.Parse(n), 1, 6));
        var pk10 = Feature(LotteryType.speed5).SplitDraw(Feature(LotteryType.speed5).GetRandDraw(9));
        Assert.Equal(10, new HashSet<string>(pk10).Count);
        Assert.All(pk10, n => Assert.Equal(2, n.Length));
    }

    [Fact]
    public void DrawsCompareByDateThenPhase()
    {
        var a = K3Draw("20261218", "20261218082", "2026-12-18 22:10:00", "1,2,3", 5);
        var b = K3Draw("2026-12-19", "20261219001", "2026-12-19 08:40:00", "4,4,6", 5);
        Assert.Equal(("082", 82, "20261218082" + "1,2,3" + 5), (a.PhasePlan, a.PhaseInt, a.Ident));
        Assert.True(a < b && b > a && !(a > b));
        Assert.True(a == K3Draw("20261218", "20261218082", "2026-12-18 22:10:00", "1,2,3", 5));
        Assert.True(a != K3Draw("20261218", "20261218082", "2026-12-18 22:10:00", "1,2,3", 6));
        Assert.Equal(new DateTime(2026, 12, 19), b.Date);
        Assert.Throws<Exception>(() => K3Draw("20261218", "20261218082", "2026-12-18 22:10:00", "1,2"));
    }

    [Fact]
    public void DrawNumReadsFromBothEnds()
    {
        var nums = K3Draw("20261218", "20261218001", "2026-12-18 08:40:00", "4,4,6").Nums;
        Assert.Equal("6", nums[-1]);
        Assert.Equal(new[] { "4", "6" }, nums.GetValue(-1, 2));
        Assert.Equal(new[] { "4", "4" }, nums.GetValue(0, 2));
        Assert.Equal((2, true, false), (nums.IndexOf("6"), nums.Contains("4"), nums.Contains("5")));
        Assert.True(nums.IsRepetitive("4"));
        Assert.False(nums.IsRepetitive("6"));
        Assert.Equal("4", DrawNum.GetRepetitiveElement(nums.Array));
        Assert.Equal(14, nums.Total);
    }

    [Fact]
    public void TableFillsInOrderAndRefusesTakenPlaces()
    {
        var table = new Table<string>(2, 1);
        Assert.Equal(new TableLocation(0, 0), table.Add("a"));
        table.Add(new TableLocation(1, 0), "b");
        Assert.True(table.IsFull);
        Assert.Equal("无法继续添加，表已经装满了", Assert.Throws<Exception>(() => table.Add("c")).Message);
        Assert.Equal("该位置已有数据", Assert.Throws<Exception>(() => table.Add(new TableLocation(0, 0), "c")).Message);
        Assert.Equal("a", table.Remove(new TableLocation(0, 0)));
        Assert.Equal("该位置没有数据", Assert.Throws<Exception>(() => table.Remove(new TableLocation(0, 0))).Message);
        Assert.Equal(new TableLocation(0, 0), table.Add("c"));
        Assert.Equal("c", table.Peek(new TableLocation(0, 0)));
        Assert.Throws<Exception>(() => new Table<string>(0, 1));
    }

    [Fact]
    public void MatricesSplitIntoTablesAndMustMatch()
    {
        var m = new StringMatrix("a b c\r\nd e");
        Assert.Equal(new TableLocation(2, 1), m.MaxLoca);
        Assert.Equal("e", m.Peek(new TableLocation(1, 1)));
        Assert.False(m.IsFull);
        Assert.True(m.NullLocaMatch(new StringMatrix("x y z\nv w")));
        Assert.False(new StringMatrix("x y\nv w").NullLocaMatch(m));
        Assert.Equal("表矩阵不能为空", Assert.Throws<Exception>(() => new StringMatrix("")).Message);
        var list = new CalcList("p", "n1 n2\nn3", "s1 s2\ns3");
        Assert.Equal("s3", list.CalcShowNameTable.Peek(new TableLocation(0, 1)));
        Assert.Equal("计划名与计划显示名数量不匹配", Assert.Throws<Exception>(() => new CalcList("p", "n1 n2", "s1 s2\ns3")).Message);
    }

    [Fact]
    public void DrawManageRaisesEventsForNewDrawsOnly()
    {
        var manage = new DrawManage();
        var d1 = K3Draw("20261218", "20261218001", "2026-12-18 08:40:00", "1,2,3");
        var d2 = K3Draw("20261218", "20261218002", "2026-12-18 08:50:00", "2,2,3");
        var d3 = K3Draw("20261218", "20261218003", "2026-12-18 09:00:00", "3,2,3");
        var got = new List<string>();
        var signal = new AutoResetEvent(false);
        manage.ResetDrawsEvent += l => { lock (got) got.Add("reset" + l.Count); signal.Set(); };
        manage.AddDrawsBackEvent += l => { lock (got) got.Add("back" + l.Count); signal.Set(); };
        manage.AddNewDrawsEvent += n => { lock (got) got.Add("new" + n.Draw.PhasePlan); signal.Set(); };

        manage.ResetDraws(new List<Draw> { d1 });
        Assert.True(signal.WaitOne(5000));
        manage.AddDraws(new List<Draw> { d2, d1, d3 });
        Assert.True(signal.WaitOne(5000));
        var next = new DrawBase("20261218", "004", "2026-12-18 09:10:00");
        Assert.False(manage.AddNewDraw(new NewDraw(d2, next)));
        Assert.True(manage.AddNewDraw(new NewDraw(d3, next)));
        Assert.True(signal.WaitOne(5000));
        Assert.False(manage.AddNewDraw(new NewDraw(d3, next)));
        Assert.Equal(new[] { "reset1", "back1", "new003" }, got);
    }

    [Fact]
    public void DrawManageTakesNewDrawsWhileOthersAreAdded()
    {
        var manage = new DrawManage();
        var k3 = Feature(LotteryType.JSK3);
        Func<int, Draw> draw = i => new Draw("20261218", "20261218001", "2026-12-18 08:40:00", "1,2,3", i, k3);
        var next = new DrawBase("20261218", "002", "2026-12-18 08:50:00");
        manage.ResetDraws(Enumerable.Range(0, 2000).Select(draw).ToList());
        var adder = new Thread(() => { for (int i = 2000; i < 4000; i++) manage.AddDraws(new List<Draw> { draw(i) }); });
        adder.Start();
        for (int i = 4000; i < 6000; i++) Assert.True(manage.AddNewDraw(new NewDraw(draw(i), next)));
        adder.Join();
    }
}
