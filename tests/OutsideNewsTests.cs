using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Outside work and news. Work and news run on real time: stamps are set with Ago.</summary>
public class OutsideNewsTests : GameTest
{
    private const string Win = "Canvas/UI/UI_Outside/window";

    private static string LastMsg()
    {
        Transform msgs = Node("sysmsg/msgs").transform;
        return msgs.GetChild(msgs.childCount - 1).Find("msg").GetComponent<Text>().text;
    }

    private static void SendToWork(int npc, int zone)
    {
        Do("call Game UI_NpcDetail OpenWindow2 " + npc);
        Do("call Game UI_NpcDetail GotoWork " + zone);
        Do("call Game UI_NpcDetail CloseWindow");
    }

    private static void CloseTips()
    {
        while (Node("Canvas/UI/tips").transform.childCount > 0)
            Do("call Game SystemTip CloseTip @Canvas/UI/tips/systemTip(Clone)");
    }

    [Fact]
    public void OutsideOpensOnceARobotWasSentShowsItsWorkAndCollectsTheIncome()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        GameLogic.CreateNpc(0);
        Do("call Game UI_Outside OpenWindow");
        Run(1f);
        Assert.False(Active("Canvas/UI/UI_Outside"));
        Assert.Equal(LanguageBase.GetString(405), LastMsg());

        SendToWork(0, 0);
        SendToWork(1, 0);
        GameData.Npc.StartWork_Time[0] = Ago(150);
        Do("call Game UI_Outside OpenWindow");
        Run(1f);
        Assert.True(Active("Canvas/UI/UI_Outside"));
        Assert.Equal("2", TextOf(Win + "/info/num"));
        Assert.True(Active(Win + "/world/map/portrait (0)") && Active(Win + "/world/map/portrait (1)"));
        Do("call Game UI_Outside OpenBotList");
        Transform grid = Node(Win + "/botlist/list/scroll/grid").transform;
        Assert.Equal(3, grid.childCount);
        Assert.InRange(grid.GetChild(1).Find("work/Slider").GetComponent<Slider>().value, 0.49f, 0.52f);

        // Work is done after NpcWorkTime (300 s): Lv.1 in zone 0 earns 3000 each.
        GameData.Npc.StartWork_Time[0] = GameData.Npc.StartWork_Time[1] = Ago(301);
        GameData.Player.Money = 1000;
        Run(2f);
        Assert.Equal("6000", TextOf(Win + "/info/income/num"));
        Assert.True(Active(Win + "/info/income/btn_getincome"));
        Assert.Equal("3000", TextOf(Win + "/botlist/list/scroll/grid/child(Clone)/finishwork/money/num"));
        // Seed 96: robot 0 goes back to work, robot 1 breaks (error 2).
        Random.InitState(96);
        Do("call Game UI_Outside ObtainIncome @" + Win + "/info");
        Assert.Equal(7000, GameData.Player.Money);
        Assert.Equal(6000, GameData.Player.MonthMoney);
        Assert.Equal(0, GameData.World.WorkIncome[0]);
        Assert.Equal(0, GameData.Npc.WorkState[0]);
        Assert.Equal(2, GameData.Npc.ErrorState[1]);
        Assert.True(Active(Win + "/info/btn_repair"));

        // Repair all: one gem per broken robot, whatever its fault.
        GameData.Npc.ErrorState[1] = 1;
        GameData.Player.Gem = 10;
        Do("call Game UI_Outside RepairAll");
        Assert.Equal(9, GameData.Player.Gem);
        Assert.Equal(0, GameData.Npc.ErrorState[1]);
        Assert.Equal(0, GameData.Npc.WorkState[1]);

        // Residents: 2 exp from the jobs + 10 is level 1 (5..15), 70% on.
        GameData.SetHumanReplyExp(0, 10f);
        Run(1f);
        Assert.Equal("70.0%", TextOf(Win + "/humanInfo/Slider/progress"));
        GameData.Player.Money = 100000;
        Do("call Game UI_Outside OpenHumanUI");
        Assert.Equal("20000", TextOf(Win + "/humanUI/btn/btn_deal0/cost"));
        Do("call Game UI_Outside HumanDeal 0");
        Assert.Equal(80000, GameData.Player.Money);
        Assert.InRange(GameData.World.HumanReplyExp[0], 8.3f, 9.7f);
        Assert.True(Node(Win + "/humanInfo/Slider").GetComponent<Slider>().value < 0.5f);
        Do("call Game UI_Outside OpenHumanUI");
        Assert.Equal("30000", TextOf(Win + "/humanUI/btn/btn_deal0/cost"));
        Assert.True(Active(Win + "/humanUI/tip_cost"));
    }

    [Fact]
    public void TheCalendarSendsNewsThatTheWindowListsAnswersAndExpires()
    {
        StartPlanet();
        GameData.Player.Money = 1000000;
        GameData.Player.MonthMoney = 500000;
        GameData.World.Time = new[] { 2030, 3, 30, 23, 59 };
        Run(1.1f);
        // Month 4 brings the tax notice (10% of the month's money) and the sale.
        Assert.Equal(new[] { 2, 5 }, GameData.News.EffectType);
        Assert.Equal(50000, GameData.News.Effect[0]);
        Assert.Equal(0, GameData.Player.MonthMoney);
        Assert.False(GameLogic2.TimeGo);
        CloseTips();
        Assert.True(Active("Canvas/UI/UI_News"));
        Transform grid = Node("Canvas/UI/UI_News/window/list/img_back/scroll/grid").transform;
        Transform tax = grid.GetChild(2);
        Assert.Equal(GameData.News.Info[0], tax.Find("info").GetComponent<Text>().text);
        Assert.Contains(tax.Find("notsolved/time").GetComponent<Text>().text, new[] { "00:05:00", "00:04:59", "00:04:58" });
        Game<UI_News>().SelectYes(tax.gameObject);
        Assert.Equal(950000, GameData.Player.Money);
        Assert.True(tax.Find("solved").gameObject.activeSelf && !tax.Find("notsolved").gameObject.activeSelf);

        // Day VisitTime[1] brings the visit.
        GameData.World.Time = new[] { 2030, 4, 9, 23, 59 };
        Run(1.1f);
        Assert.Equal(3, GameData.News.EffectType[2]);
        CloseTips();

        // Table news 1 sets the tax rate to 15%, and the next notice is left to expire.
        GameNews.SendNewsById(1);
        Assert.Equal(0.15f, GameData.Player.TaxFactor);
        Assert.Equal(1, GameData.News.State[3]);
        GameData.Player.MonthMoney = 100000;
        GameNews.SendNews(2);
        CloseTips();
        GameData.News.CreateTime[4] = Ago(301);
        Run(1.1f);
        Assert.Equal(2, GameData.News.State[4]);
        Assert.Equal(950000 - 15000 - 3000, GameData.Player.Money);
        Assert.EndsWith(string.Format(LanguageBase.GetString(492), 20f), GameData.News.Info[4]);
        CloseTips();
        Run(1f);
        Assert.True(grid.GetChild(1).Find("expired").gameObject.activeSelf);

        // A notice at the 2,100,000,000 cap fines past int's range without wrapping.
        GameData.Player.Money = 5000000000;
        GameData.Player.MonthMoney = 7000000000;
        GameNews.SendNews(2);
        CloseTips();
        GameData.News.CreateTime[5] = Ago(301);
        Run(1.1f);
        Assert.Equal(5000000000 - 2100000000 - (long)(2100000000 * GameDefine.TaxFineFactor), GameData.Player.Money);
    }

    [Fact]
    public void EachNewsAnswerHasItsOutcome()
    {
        StartPlanet();
        var p = GameData.Player;
        p.Money = 1000000;
        p.Gem = 100;
        p.MonthMoney = 100000;
        // Tax: the tenth paid in a row pays the gem award and restarts the run.
        GameNews.SendNews(2);
        p.PayTaxCount = 9;
        GameNews.DealWithNews(0, true);
        Assert.Equal(990000, p.Money);
        Assert.Equal(150, p.Gem);
        Assert.Equal(0, p.PayTaxCount);
        Assert.Equal(1, GameData.News.State[0]);
        // Refused: a past refusal adds 20 to the roll (seed 0: 72.6); past 80 the tax and 3x more.
        GameNews.SendNews(2);
        p.NotPayTaxCount = 1;
        p.PayTaxCount = 3;
        Random.InitState(0);
        GameNews.DealWithNews(1, false);
        Assert.Equal(990000 - 10000 - 30000, p.Money);
        Assert.Equal(0, p.NotPayTaxCount);
        Assert.Equal(0, p.PayTaxCount);
        // Below DutyFreeMoney a refusal is never fined.
        p.Money = 50000;
        p.NotPayTaxCount = 5;
        GameNews.DealWithNews(1, false);
        Assert.Equal(50000, p.Money);
        Assert.Equal(6, p.NotPayTaxCount);

        // Visit: seed 1 rolls 24.9 (money), 5 rolls 33.8 (gems), 0 rolls 72.6 (a loss).
        p.Money = 1000000;
        GameNews.SendNews(3);
        int gain = (int)(40 * GameData.GetMoneyScale() * 10000 * 0.5f), loss = (int)(40 * GameData.GetMoneyScale() * 10000);
        Random.InitState(1);
        GameNews.DealWithNews(2, true);
        Assert.Equal(1000000 + gain, p.Money);
        Random.InitState(5);
        GameNews.DealWithNews(2, true);
        Assert.Equal(190, p.Gem);
        Random.InitState(0);
        GameNews.DealWithNews(2, true);
        Assert.Equal(1000000 + gain - loss, p.Money);

        // Merger: the 49% above MinCurShare sells at twice last year's money.
        p.LastYearMoney = 1000000;
        GameNews.SendNews(4);
        GameNews.DealWithNews(3, true);
        Assert.Equal(51f, p.CurShare);
        Assert.Equal(1000000 + gain - loss + 980000, p.Money);

        // Sale: refused short of gems and left open; paid, it mends robots and holds off errors.
        GameLogic.CreateNpc(0);
        SendToWork(0, 0);
        GameData.Npc.ErrorState[0] = 1;
        GameNews.SendNews(5);
        p.Gem = 10;
        GameNews.DealWithNews(4, true);
        Assert.Equal(LanguageBase.GetString(295), LastMsg());
        Assert.Equal(0, GameData.News.State[4]);
        p.Gem = 100;
        GameNews.DealWithNews(4, true);
        Assert.Equal(60, p.Gem);
        Assert.Equal(0, GameData.Npc.ErrorState[0]);
        Assert.Equal(1, GameData.News.State[4]);
        // Seed 12 would break the robot (97.x), but the sale keeps it whole.
        GameData.Npc.WorkState[0] = 1;
        Random.InitState(12);
        GameLogic.ObtainWorkIncome(0);
        Assert.Equal(0, GameData.Npc.ErrorState[0]);
    }

    [Fact]
    public void ZonesCycleResidentsCutIncomeAndDealsCostMoreWithinTheirTime()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        SendToWork(0, 4);
        Do("call Game UI_Outside OpenWindow");
        Run(1f);
        string name = Win + "/selecttype/img_back/name";
        Assert.Equal(LanguageBase.GetString(GameConfig.Work.TypeNameId[4]), TextOf(name));
        Do("call Game UI_Outside ChangeSelectType false");
        Assert.Equal(LanguageBase.GetString(GameConfig.Work.TypeNameId[0]), TextOf(name));
        Assert.False(Active(Win + "/world/map/portrait (0)"));
        Do("call Game UI_Outside ChangeSelectType true");
        Assert.Equal(LanguageBase.GetString(GameConfig.Work.TypeNameId[4]), TextOf(name));
        Assert.True(Active(Win + "/world/map/portrait (0)"));

        // Residents at the top level (3) cut 30%: a Lv.1 job in zone 4 pays 6000 x 0.7.
        GameData.SetHumanReplyExp(4, 60f);
        Assert.Equal(3, GameData.World.HumanReplyLevel[4]);
        GameData.Npc.StartWork_Time[0] = Ago(301);
        Run(1.1f);
        Assert.Equal(4200, GameData.World.WorkIncome[4]);

        // Each deal raises the price by half for HumanDealAddCostTime; short money is refused.
        GameData.Player.Money = 1000000;
        Do("call Game UI_Outside HumanDeal 0");
        Do("call Game UI_Outside HumanDeal 0");
        Assert.Equal(1000000 - 100000 - 150000, GameData.Player.Money);
        Assert.Equal(2f, GameData.World.HumanDealCostFactor[4]);
        GameData.Player.Money = 1000;
        Do("call Game UI_Outside HumanDeal 0");
        Assert.Equal(LanguageBase.GetString(294), LastMsg());
        Assert.Equal(2f, GameData.World.HumanDealCostFactor[4]);
        // Past HumanDealAddCostTime the tick puts the price back.
        GameData.World.HumanDealTime[4] = Ago(201);
        Run(1.1f);
        Assert.Equal(1f, GameData.World.HumanDealCostFactor[4]);
    }
}
