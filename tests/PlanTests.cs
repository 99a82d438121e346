using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBase;
using LotteryBase.Achieve;
using LotteryBase.Plan;
using Xunit;

/// <summary>An AConfig kept in memory (the app's keeps SharedPreferences).</summary>
class MemConfig : AConfig
{
    public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
    public override void Write(string fileName, string key, string value) { lock (Values) Values[fileName + "/" + key] = value; }
    public override string Read(string fileName, string key, string defValue) { lock (Values) return Values.TryGetValue(fileName + "/" + key, out var v) ? v : defValue; }
}

public class PlanTests
{
    static readonly ILotteryFeature K3 = LotteryFeatureFactory.GetObject(AppInfoFactory.GetLotteryInfo(LotteryType.JSK3, 0));

    static PlanInfo Info(string calc = "平刷", string show = "一码", int phaseCount = 1, int lineCount = 0) =>
        new PlanInfo(AppInfoFactory.GetObject(AppType.ZalnoLia), K3, calc, show, phaseCount, false, lineCount);

    static Draw D(int phase, string number) =>
        new Draw("20240105", phase.ToString("000"), "2024-01-05 09:00:00", number, phase * 7919, K3);

    static string[] Lines(APlan plan, string name) => plan[name].Split(new[] { "\r\n" }, StringSplitOptions.None);

    static string OpenNum(APlan plan, string name)
    {
        string last = Lines(plan, name).Last();
        Assert.EndsWith("等开", last);
        return last.Substring(last.IndexOf('【') + 1, 1);
    }

    // Adds the next phase's draw, holding or missing the number the open cycle names.
    static void Next(APlan plan, string name, List<Draw> draws, bool hit)
    {
        string num = OpenNum(plan, name);
        var others = "123456".Select(c => c.ToString()).Where(n => n != num).ToArray();
        var draw = D(draws.Count + 1, hit ? num + "," + others[0] + "," + others[1] : string.Join(",", others.Take(3)));
        draws.Add(draw);
        plan.AddDraw(draw);
    }

    static List<Draw> Build(APlan plan, string name, params bool[] hits)
    {
        var draws = new List<Draw> { D(1, "1,2,3") };
        plan.SetDraws(draws);
        foreach (var hit in hits) Next(plan, name, draws, hit);
        return draws;
    }

    [Fact]
    public void SameDrawsGiveSameText()
    {
        var a = new Plan(new PlanInfo_Allround(Info()));
        Assert.Equal("", a["一码"]);
        var draws = Build(a, "一码", false, true, false, false, true);
        var b = new Plan(new PlanInfo_Allround(Info()));
        draws.ForEach(b.AddDraw);
        Assert.Equal(a["一码"], b["一码"]);
        Assert.Equal(6, Lines(b, "一码").Length);
    }

    [Fact]
    public void CyclesMarkHitsMissesAndTheOpenCycle()
    {
        var plan = new Plan(new PlanInfo_Allround(Info(phaseCount: 2)));
        Build(plan, "一码", false, true, false, false, false);
        var lines = Lines(plan, "一码");
        Assert.Equal(3, lines.Length);
        Assert.StartsWith("002-003期 一码【", lines[0]);
        Assert.EndsWith("】003期中", lines[0]);
        Assert.StartsWith("004-005期 一码【", lines[1]);
        Assert.EndsWith("】挂", lines[1]);
        Assert.StartsWith("006-007期 一码【", lines[2]);
        Assert.EndsWith("】等开", lines[2]);
    }

    [Fact]
    public void SetPhaseCountChangesTheCycles()
    {
        var plan = new Plan(new PlanInfo_Allround(Info(phaseCount: 3)));
        Build(plan, "一码", false, false, false, false, false, false);
        Assert.Equal(new[] { "002-004期", "005-007期", "008-010期" }, Lines(plan, "一码").Select(l => l.Remove(8)));
        plan.SetPhaseCount(1);
        Assert.Equal(7, Lines(plan, "一码").Length);
        Assert.StartsWith("002期 一码【", plan["一码"]);
        Assert.Throws<Exception>(() => plan.SetPhaseCount(0));
    }

    [Theory]
    [InlineData(0, 6)]
    [InlineData(2, 2)]
    public void LineCountBoundsTheLines(int lineCount, int expected)
    {
        var plan = new Plan(new PlanInfo_Allround(Info(lineCount: lineCount)));
        Build(plan, "一码", true, false, true, false, true);
        var lines = Lines(plan, "一码");
        Assert.Equal(expected, lines.Length);
        Assert.StartsWith("007期", lines.Last());
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(100, false)]
    public void ForgedProbaTurnsMissesIntoHitsOnTheFirstDraw(int proba, bool missShown)
    {
        var plan = new Plan_FlatBrush(new PlanInfo_FlatBrush(Info(phaseCount: 2), proba), new MemConfig());
        var draws = Build(plan, "一码", false, false, false, false, false, false);
        Assert.Equal(missShown, plan["一码"].Contains("挂"));
        foreach (var line in Lines(plan, "一码").Where(l => l.EndsWith("期中")))
            Assert.Contains(line.Substring(line.IndexOf('【') + 1, 1), draws.First(d => line.EndsWith("】" + d.PhasePlan + "期中")).Nums);
    }

    [Fact]
    public void FormulaIsKeptThroughTheConfig()
    {
        var config = new MemConfig();
        var info = new PlanInfo_FlatBrush(Info(), 80);
        var plan = new Plan_FlatBrush(info, config);
        var draws = Build(plan, "一码", true, true, false, true, false, true, true, false);
        string before = plan["一码"];
        plan.ChangeFormula(7);
        Assert.NotEqual(before, plan["一码"]);
        var restarted = new Plan_FlatBrush(info, config);
        restarted.SetDraws(draws);
        Assert.Equal(plan["一码"], restarted["一码"]);
        Assert.Equal("7", config.Read("plan", "formula", ""));
    }

    [Fact]
    public void AllroundAnswersByShowNameWithTheCalcNameAtItsPlace()
    {
        var a = new Plan(new PlanInfo_Allround(Info("计甲 计乙", "一码 二码")));
        var b = new Plan(new PlanInfo_Allround(Info("计乙 计甲", "二码 一码")));
        var draws = Build(a, "一码", false, true, false, true, true, false);
        b.SetDraws(draws);
        Assert.Equal(a["二码"], b["二码"]);
        Assert.Equal(a["一码"], b["一码"]);
        Assert.NotEqual(a["一码"].Replace("一码", ""), a["二码"].Replace("二码", ""));
        Assert.Contains("二码【", a["二码"]);
        Assert.Throws<Exception>(() => a["三码"]);
    }
}
