/*
 * Exercises the company screens against the saved data. The tests open UI_Company, UI_CompanyRank
 * and UI_MyCompany, call their actions directly, and assert on GameData.World arrays indexed by
 * company number and on the player's money, gems and shares. Timed agent stages are finished early
 * by moving their start times into the past with Ago and letting Run tick about a second.
 * Interview outcomes are fixed with Random.InitState seeds. The helpers give a funded game, a
 * robot outside that can be interviewed, the first candidate row, and a rename field with chosen
 * text.
 */
using System.Reflection;
using Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Companies, the company rank and my company, and the rules they rest on.</summary>
public class CompanyTests : GameTest
{
    /// <summary>
    /// Path prefix of the company window; node paths below are written relative to it.
    /// </summary>
    const string C = "Canvas/UI/UI_Company/window/";
    /// <summary>
    /// Both read GameData on every use, so they follow whatever GameData holds after a new game
    /// starts.
    /// </summary>
    static PlayerData P { get { return GameData.Player; } }
    static WorldData W { get { return GameData.World; } }

    // A new game below the money and gem caps (the start values sit at the caps).
    static UI_Company Start()
    {
        StartPlanet();
        P.Money = 1000000000;
        P.Gem = 1000;
        return Game<UI_Company>();
    }

    // A robot sent outside, every talent at the top, the given ability.
    static int Outside(float ability)
    {
        GameLogic.CreateNpc(0);
        // CreateNpc appends the new robot's id, so the last entry of GameData.Npcs is the robot
        // just made.
        int id = GameData.Npcs[GameData.Npcs.Count - 1];
        GameData.Npc.Ability[id] = ability;
        // Each talent array is indexed by robot id. The top level is the last index of
        // UpgradeNeedExp.
        foreach (var talent in GameData.Npc.Talent) talent[id] = GameConfig.Work.UpgradeNeedExp.Length - 1;
        Game<UI_NpcDetail>().OpenWindow2(id);
        Game<UI_NpcDetail>().GotoWork(0);
        return id;
    }

    static GameObject Candidate(UI_Company ui)
    {
        ui.OpenRobotList();
        // The cloned row under the list's grid is the candidate every interview below uses.
        return Node(C + "robotlist/window/list/scroll/grid/child(Clone)");
    }

    static Text Input(string text)
    {
        // ChangeName receives this Text, so writing into it is how a test types a name.
        Text t = Node(C + "changename/img_back/InputField/Text").GetComponent<Text>();
        t.text = text;
        return t;
    }

    [Fact]
    public void CompanyPaysBonusSellsSharesRenamesHiresAndRunsTheAgent()
    {
        UI_Company ui = Start();
        // Company 2 is fully owned and the clock is set to 05:59, so one tick crosses to 06:00.
        // That pays 2000000 to company 2 and nothing to the unowned company 0.
        W.CompanyBuyProgress[2] = 100;
        W.Time[3] = 5; W.Time[4] = 59;
        Run(1.1f);
        Assert.Equal(2000000, W.CompanyBonus[2]);
        Assert.Equal(0, W.CompanyBonus[0]);
        // Opening a company that holds a bonus pays it out instead of opening the window:
        // 1000000000 + 2000000 = 1002000000, and the bonus drops to 0.
        ui.OpenWindow(2);
        Assert.False(Active("Canvas/UI/UI_Company"));
        Assert.Equal(1002000000, P.Money);
        Assert.Equal(0, W.CompanyBonus[2]);
        Do("call Game SystemTip CloseTip @Canvas/UI/tips/systemTip(Clone)");

        ui.OpenWindow(0);
        // One purchase from 0 gives 10% and costs 500000.
        ui.BuyShare();
        Assert.Equal("10%", TextOf(C + "company/state/curProgress/num"));
        Assert.Equal(1002000000 - 500000, P.Money);
        ui.OpenChangeName();
        // At 10% the rename window does not open.
        Assert.False(Active(C + "changename"));
        for (int i = 0; i < 5; i++) ui.BuyShare();
        // Five more purchases bring the share to 60%, where text 1070 shows.
        Assert.Equal(LanguageBase.GetString(1070), TextOf(C + "company/blacktech/txt"));
        ui.GetBlackAwardGem();
        ui.GetBlackAwardGem();
        // The two claims together raise the gems from 1000 to 1300.
        Assert.Equal(1300, P.Gem);
        ui.BuyShare(); ui.BuyShare();
        ui.OpenChangeName();
        // At 80% the rename opens. An empty name is refused and leaves the window open.
        ui.ChangeName(Input(""));
        Assert.True(Active(C + "changename"));
        ui.ChangeName(Input("Acme"));
        Assert.Equal("Acme", TextOf(C + "company/name"));
        ui.BuyShare(); ui.BuyShare();
        // Two more purchases reach 100%, which shows the buy tip and a system tip naming the
        // renamed company.
        Assert.True(Active(C + "company/buytip"));
        Assert.Contains("Acme", TextOf("Canvas/UI/tips/systemTip(Clone)/img_back/img_txtback/txt_tip"));
        Do("call Game SystemTip CloseTip @Canvas/UI/tips/systemTip(Clone)");

        // Interview a robot sent outside for company 1 (ability 2 always passes).
        int id = Outside(2f);
        ui.OpenWindow(1);
        ui.Interview(Candidate(ui));
        // The interview scene takes about 6 s: there is no agent at 5.9 s, and the robot is agent
        // (robot state 3) at 6.1 s.
        Run(5.9f);
        Assert.Equal(-1, W.CompanyRobotId[1]);
        Run(0.2f);
        Assert.Equal(id, W.CompanyRobotId[1]);
        Assert.Equal(3, GameData.Npc.State[id]);

        // The search ends after its time, with a tip that opens the company.
        ui.LookingForBlackTech();
        // The search for company 1 is still running at 85 s and has ended at 91 s. Its state goes
        // from 0 to 1.
        W.StartGetCompanyBlackTechTime[1] = Ago(85);
        Run(1.1f);
        Assert.Equal(0, W.CompanyRobotState[1]);
        W.StartGetCompanyBlackTechTime[1] = Ago(91);
        Run(1.1f);
        Assert.Equal(1, W.CompanyRobotState[1]);
        ui.CloseWindow();
        Do("call Game SystemTip ViewConpany @Canvas/UI/tips/systemTip_blacktech(Clone)");
        Assert.True(Active("Canvas/UI/UI_Company"));

        // The climb, then the gem and the ad speed-ups.
        GameObject agent = Node(C + "robot/haverobot");
        // Starting the climb from state 1 gives state 2. After 121 s it ends in leadership (state
        // 3), and company 1's progress is 1.
        ui.IntoLeader(agent);
        Assert.Equal(2, W.CompanyRobotState[1]);
        W.StartIntoCompanyLeaderTime[1] = Ago(121);
        Run(1.1f);
        Assert.Equal(3, W.CompanyRobotState[1]);
        Assert.Equal(1f, W.CompanyBuyProgress[1]);
        ui.IntoLeader(agent);
        // Finishing at once costs 60 gems (1300 to 1240). After the tick it brings the second
        // share gain.
        ui.RobotFinishRightNow();
        Assert.Equal(1240, P.Gem);
        Run(1.1f);
        Assert.Equal(3, W.CompanyRobotState[1]);
        Assert.Equal(2, W.CompanyRobotGetSharesCount[1]);
        ui.IntoLeader(agent);
        // The ad speed-up records one cut, resets viewAD_Company to -1 and leaves about 83 s of
        // the climb.
        ui.ReduceTimeByAd();
        Assert.Equal(1, W.CompanyReduceTime[1]);
        Assert.Equal(-1, GameLogic2.viewAD_Company);
        Assert.InRange(GameLogic.GetCompanyRobotLeftTime(1, 1), 82f, 84f);
    }

    [Fact]
    public void RankListsByValueWithThePlayerAndOpensACompany()
    {
        UI_Company ui = Start();
        // Player money 30000000 is the player's value in the rank, and company 1 shows 40% owned.
        P.Money = 30000000;
        W.CompanyBuyProgress[1] = 40;
        Game<UI_CompanyRank>().OpenWindow();
        Transform grid = Node("Canvas/UI/UI_CompanyRank/window/list/scroll/grid").transform;
        // The template, then 5, 4, 3, the player, 2, 1, 0.
        Assert.Equal(-1, grid.GetChild(4).GetComponent<OptionData>().ID);
        Assert.Equal("Owned 100%", grid.GetChild(4).Find("own").GetComponent<Text>().text);
        Assert.Equal(5, grid.GetChild(1).GetComponent<OptionData>().ID);
        Assert.Equal("Owned 40%", grid.GetChild(6).Find("own").GetComponent<Text>().text);
        // Row 6 is company 1, whose default name is string 1051.
        Game<UI_CompanyRank>().OpenCompanyUI(grid.GetChild(6).gameObject);
        Assert.Equal(LanguageBase.GetString(1051), TextOf(C + "company/name"));
    }

    [Fact]
    public void MyCompanyShowsValueShareRecordAndRenamesAndRebuys()
    {
        UI_Company ui = Start();
        // From 90% one purchase buys the last 10%.
        W.CompanyBuyProgress[1] = 90;
        ui.OpenWindow(1);
        ui.BuyShare();
        Do("call Game SystemTip CloseTip @Canvas/UI/tips/systemTip(Clone)");
        // The new year keeps the money as last year's value.
        P.Money = 2000000;
        // In this calendar, 23:59 on day 30 of month 12 rolls into 2031 within one tick. That
        // makes the 2000000 money last year's value.
        W.Time = new[] { 2030, 12, 30, 23, 59 };
        Run(1.1f);
        Assert.Equal(2031, W.Time[0]);
        P.CurShare = 80;
        UI_MyCompany my = Game<UI_MyCompany>();
        my.OpenWindow();
        const string M = "Canvas/UI/UI_MyCompany/window/";
        Assert.Equal("2000000", TextOf(M + "company/state/price/num"));
        Assert.Equal("80%", TextOf(M + "company/state/share/num"));
        Assert.Contains(GameData.GetCompanyName(1), TextOf(M + "record/scroll/grid/child(Clone)/txt"));
        my.OpenChangeName();
        Text name = Node(M + "changename/img_back/InputField/Text").GetComponent<Text>();
        // The name field as opened is refused, so the rename window stays.
        my.ChangeName(name);
        Assert.True(Active(M + "changename"));
        name.text = "Mine";
        my.ChangeName(name);
        Assert.Equal("Mine", TextOf(M + "company/name"));
        long money = P.Money;
        my.ReBuyShare();
        // A rebuy of 10 points costs three times 10% of last year's value: 2000000 * 10 / 100 * 3
        // = 600000. It raises the share from 80 to 90.
        Assert.Equal(money - 2000000 * 10 / 100 * 3, P.Money);
        Assert.Equal(90f, P.CurShare);
    }

    [Fact]
    public void BuyCostLastStepHalfAndFullEffectsAndTheLeadershipCondition()
    {
        UI_Company ui = Start();
        // Type 0 half way: the agent starts and the reward opens, but a claimed one stays claimed.
        W.CompanyBuyProgress[0] = 50;
        ui.OpenWindow(0);
        ui.BuyShare();
        Assert.Equal(1, W.CompanyRobotState[0]);
        Assert.Equal(2, W.GetCompanyBlackAward[0]);
        Assert.True(Active(C + "company/blacktech/btn_getgem"));
        W.CompanyBuyProgress[3] = 50;
        W.GetCompanyBlackAward[3] = 1;
        ui.OpenWindow(3);
        // On company 3 a reward already claimed (1) stays 1. The half effect sets TechUnlock[11]
        // to 2 and leaves EarnUnlock[2] closed.
        ui.BuyShare();
        Assert.Equal(1, W.GetCompanyBlackAward[3]);
        Assert.Equal(2, P.TechUnlock[11]);
        Assert.Equal(0, P.EarnUnlock[2]);

        // The last step buys only what is left, at its price; then the technology is gained.
        W.CompanyBuyProgress[3] = 95;
        W.CompanyRobotState[3] = 4;
        long money = P.Money;
        ui.BuyShare();
        // At 95% only 5% is left, so the price is 50000000 * 5 / 100 = 2500000. Reaching 100%
        // grants the technology and the earning, counts one tech and one company, and sets the
        // agent state to 5.
        Assert.Equal(money - 50000000 * 5 / 100, P.Money);
        Assert.Equal(100f, W.CompanyBuyProgress[3]);
        Assert.Equal(1, P.TechUnlock[11]);
        Assert.Equal(1, P.EarnUnlock[2]);
        Assert.Equal(1, P.UnlockTechNum);
        Assert.Equal(1, P.BuyCompanyNum);
        Assert.Equal(5, W.CompanyRobotState[3]);
        // At 100% a further purchase charges nothing.
        ui.BuyShare();
        Assert.Equal(money - 2500000, P.Money);

        // Short of money nothing is bought.
        P.Money = 100;
        ui.OpenWindow(1);
        ui.BuyShare();
        Assert.Equal(0f, W.CompanyBuyProgress[1]);

        // An agent in leadership adds price x IntoCompanyLeaderEffect to the money checked.
        MethodInfo check = typeof(UI_Company).GetMethod("CheckCondition", BindingFlags.NonPublic | BindingFlags.Instance);
        P.Money = 11000000;
        Assert.False((bool)check.Invoke(ui, null));
        W.CompanyRobotState[1] = 3;
        Assert.True((bool)check.Invoke(ui, null));
    }

    [Fact]
    public void FailedRobotIsRefusedAgainAndASuccessIsNotInherited()
    {
        UI_Company ui = Start();
        // Ability 1.05 can fail the interview, and seed 1 makes it fail.
        int weak = Outside(1.05f);
        ui.OpenWindow(1);
        Random.InitState(1);
        ui.Interview(Candidate(ui));
        Run(6.1f);
        // The interviewed robot is recorded even though it was not hired.
        Assert.Equal(weak, W.CompanyInterviewRobotId[1]);
        Assert.Equal(-1, W.CompanyRobotId[1]);
        Assert.False(GameLogic.InterviewSuccess);
        Do("call Game SystemTip CloseTip @Canvas/UI/tips/systemTip(Clone)");

        // The failed robot is turned away before any roll or scene.
        ui.Interview(Candidate(ui));
        // OtherCamera staying off shows that the interview scene never starts for a robot that
        // already failed here.
        Assert.False(Active("OtherCamera"));
        Run(6.1f);
        Assert.Equal(-1, W.CompanyRobotId[1]);
        ui.CloseRobotList();

        // Another company takes it on a good roll.
        ui.OpenWindow(2);
        // Seed 0 passes for company 2. The robot is hired at state -1, and the shared
        // InterviewSuccess flag reads false.
        Random.InitState(0);
        ui.Interview(Candidate(ui));
        Run(6.1f);
        Assert.Equal(weak, W.CompanyRobotId[2]);
        Assert.Equal(-1, W.CompanyRobotState[2]);
        Assert.False(GameLogic.InterviewSuccess);
    }

    [Fact]
    public void AgentMovesBringSharesUntilTheLastAndLeftTimeFollowsTheSpeedUps()
    {
        UI_Company ui = Start();
        int id = Outside(2f);
        ui.OpenWindow(4);
        ui.Interview(Candidate(ui));
        Run(6.1f);

        // Left time: the search, cut by the ad, none after the gems; the climb has its own time.
        ui.LookingForBlackTech();
        W.StartGetCompanyBlackTechTime[4] = Ago(50);
        // The search for company 4 takes 200 s, so 150 s are left after 50 s. One ad cut removes
        // 60 s and leaves 90 s. A gem finish (2) leaves none.
        Assert.InRange(GameLogic.GetCompanyRobotLeftTime(0, 4), 149f, 150f);
        W.CompanyReduceTime[4] = 1;
        Assert.InRange(GameLogic.GetCompanyRobotLeftTime(0, 4), 89f, 90f);
        W.CompanyReduceTime[4] = 2;
        Assert.Equal(0f, GameLogic.GetCompanyRobotLeftTime(0, 4));
        // The tick ends the search (state 1) and clears the cut count.
        Run(1.1f);
        Assert.Equal(1, W.CompanyRobotState[4]);
        Assert.Equal(0, W.CompanyReduceTime[4]);
        ui.CloseWindow();
        Do("call Game SystemTip ViewConpany @Canvas/UI/tips/systemTip_blacktech(Clone)");
        W.StartIntoCompanyLeaderTime[4] = Ago(50);
        // Company 4's climb takes 250 s, so 200 s are left after 50 s.
        Assert.InRange(GameLogic.GetCompanyRobotLeftTime(1, 4), 199f, 200f);

        // Each climb (2 from 1, else 4) ends in leadership with the next shares, capped at 100;
        // after the last share the agent leaves.
        for (int n = 1; n <= 5; n++)
        {
            // Before the last climb the progress is 99.5, so the share gain must stop at exactly
            // 100.
            if (n == 5) W.CompanyBuyProgress[4] = 99.5f;
            ui.IntoLeader(Node(C + "robot/haverobot"));
            Assert.Equal(n == 1 ? 2 : 4, W.CompanyRobotState[4]);
            // 251 s passes the 250 s climb, so each tick ends one climb.
            W.StartIntoCompanyLeaderTime[4] = Ago(251);
            Run(1.1f);
            Assert.Equal(n, W.CompanyRobotGetSharesCount[4]);
        }
        Assert.Equal(100f, W.CompanyBuyProgress[4]);
        // After the last share the state is 5, yet the robot stays recorded as the company's
        // agent.
        Assert.Equal(5, W.CompanyRobotState[4]);
        Assert.Equal(id, W.CompanyRobotId[4]);
    }

    [Fact]
    public void RankTiesKeepTheEarlierAndRebuyTakesWhatIsLeft()
    {
        StartPlanet();
        // The player and company 0 are tied at 10000000. The tie keeps the player (-1) ahead of
        // company 0.
        P.Money = 10000000;
        W.CompanyPrice[0] = 10000000;
        Game<UI_CompanyRank>().OpenWindow();
        Transform grid = Node("Canvas/UI/UI_CompanyRank/window/list/scroll/grid").transform;
        int[] order = { 5, 4, 3, 2, -1, 0, 1 };
        for (int i = 0; i < order.Length; i++)
            Assert.Equal(order[i], grid.GetChild(i + 1).GetComponent<OptionData>().ID);

        UI_MyCompany my = Game<UI_MyCompany>();
        my.OpenWindow();
        P.LastYearMoney = 1000;
        P.CurShare = 95;
        P.Money = 149;
        // With last year's value 1000 and 95% owned, the 5 points left cost 1000 * 5 / 100 * 3 =
        // 150. 149 is refused, and exactly 150 spends all the money.
        my.ReBuyShare();
        Assert.Equal(95f, P.CurShare);
        P.Money = 150;
        my.ReBuyShare();
        Assert.Equal(0, P.Money);
        Assert.Equal(100f, P.CurShare);
        // At 100% the rebuy button is hidden.
        Assert.False(Active("Canvas/UI/UI_MyCompany/window/company/btn_rebuyshare"));
    }
}
