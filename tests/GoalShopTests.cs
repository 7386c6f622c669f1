/*
 * Drives goals, guide tips, the gem shop, the focus code, gain popups and screen covers through
 * commands and frames, then checks saved player data and which scene nodes are active. Each test
 * begins with StartPlanet, so race 1 is chosen and the clock is running. Money or gems are then
 * set directly, so every asserted amount starts from a known value. Window actions go through Do,
 * which adds one frame after each. Timed behaviour is checked by running frames to just short of a
 * boundary and then just past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Goals, guide tips, the shop, the focus code, popups and covers.</summary>
public class GoalShopTests : GameTest
{
    /// <summary>
    /// Grid of goal rows that LoadGoals fills for the chosen type; later asserts pick rows by
    /// OptionData ID and active state, not by position alone.
    /// </summary>
    private const string Goals = "Canvas/UI/UI_Goal/window/content/list/scroll/grid";
    private const string Ex = "Canvas/UI/UI_Pay/window/exchange/img_back/";
    private const string Pay = "Canvas/UI/UI_Pay/window/list/";
    /// <summary>
    /// Text node of the focus window's input; "type" commands write the code into it, and GetAward
    /// is also sent with it as the sender.
    /// </summary>
    private const string Code = "Canvas/UI/UI_Focus/window/input/Text";

    /// <summary>
    /// Text of the newest toast, the last child under sysmsg/msgs, so a toast must already have
    /// been shown.
    /// </summary>
    private static string LastMsg()
    {
        Transform msgs = Node("sysmsg/msgs").transform;
        return msgs.GetChild(msgs.childCount - 1).Find("msg").GetComponent<Text>().text;
    }

    /// <summary>
    /// Gem-to-money rate the shop should show: the start rate times the world's money scale,
    /// truncated to int.
    /// </summary>
    private static int Rate() { return (int)(GameDefine.StartGemExchangeMoney * GameData.GetMoneyScale()); }

    /// <summary>
    /// Money is zeroed first, so the 20000 asserted later is goal 0's award alone, paid once.
    /// </summary>
    [Fact]
    public void GoalWindowListsTypesAndClaimingPaysOnce()
    {
        StartPlanet();
        GameData.Player.Money = 0;
        GameLogic.CreateNpc(0);
        Run(1f);
        Do("call Game UI_Goal OpenWindow");
        // One robot already counts toward type 0, so its progress is above zero and its tip is
        // lit.
        Assert.NotEqual("0.00%", TextOf("Canvas/UI/UI_Goal/window/list/scroll/grid/type0/progress"));
        Assert.True(Active("Canvas/UI/UI_Goal/window/list/scroll/grid/type0/tip"));
        Do("call Game UI_Goal LoadGoals @Canvas/UI/UI_Goal/window/list/scroll/grid/type0");
        Transform row = Node(Goals).transform.GetChild(1);
        Assert.Equal(0, row.GetComponent<OptionData>().ID);
        Assert.True(row.Find("processing/award/btn_get").gameObject.activeSelf);

        // GetAward is called directly with the row, and money is read after half a second of
        // frames.
        Game<UI_Goal>().GetAward(row.gameObject);
        Run(0.5f);
        Assert.Equal(20000, GameData.Player.Money);
        // The row is looked up again by ID and active state, because the list shows goal 0 in its
        // finished form after the claim.
        row = Node(Goals).transform.Cast<Transform>().First(t => t.GetComponent<OptionData>().ID == 0 && t.gameObject.activeSelf);
        Assert.True(row.Find("finish").gameObject.activeSelf);
        Assert.False(row.Find("processing").gameObject.activeSelf);
        Do("call Game UI_Goal CloseWindow");
        Do("call Game UI_Goal OpenWindow");
        // After reopening, the skynet slider shows one claimed goal out of the 29 that count.
        Assert.Equal(1f / 29, Node("Canvas/UI/UI_Goal/window/list/skynet/Slider").GetComponent<Slider>().value, 4);
    }

    [Fact]
    public void GoalRules_ClaimableThenClaimed_TypeProgress_NeedRepairLeftOut()
    {
        StartPlanet();
        // With no robot, goal 0 stays 0; after one robot it becomes 1 (claimable), and a goal
        // already at 2 (claimed) is left at 2.
        GameLogic.CheckGoal();
        Assert.Equal(0, GameData.Player.Goal[0]);
        GameLogic.CreateNpc(0);
        GameLogic.CheckGoal();
        Assert.Equal(1, GameData.Player.Goal[0]);
        // Goal 27 (one robot) is reached too, but a NeedRepair goal never becomes claimable.
        Assert.Equal(0, GameData.Player.Goal[GameDefine.NeedRepair_GoalIndex01]);
        Assert.True(Active("Canvas/UI/function/btn_goal/tip"));
        GameData.Player.Goal[0] = 2;
        GameLogic.CheckGoal();
        Assert.Equal(2, GameData.Player.Goal[0]);

        // Type 0 without 27 and 30: targets 1, 2, 3, 5, 8, 12, 20, 30 and 50 with one robot.
        float expected = (1f + 1f / 2 + 1f / 3 + 1f / 5 + 1f / 8 + 1f / 12 + 1f / 20 + 1f / 30 + 1f / 50) / 9;
        Assert.Equal(expected, GameLogic.GetGoalsProgress(0), 4);
        GameData.Player.Goal[GameDefine.NeedRepair_GoalIndex01] = 2;
        GameData.Player.Goal[GameDefine.NeedRepair_GoalIndex02] = 2;
        // Marking both NeedRepair goals as claimed leaves overall progress at 1/29, so they are
        // left out of both the claimed count and the total.
        Assert.Equal(1f / 29, GameData.GetAllGoalProgress(), 4);

        Do("call Game UI_Goal OpenWindow");
        Do("call Game UI_Goal LoadGoals @Canvas/UI/UI_Goal/window/list/scroll/grid/type0");
        int[] listed = Node(Goals).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<OptionData>().ID).ToArray();
        // The listed IDs are exactly the nine goals averaged above; the NeedRepair goals get no
        // row.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 28 }, listed);
    }

    [Fact]
    public void GuideHintShowsAndOpeningTheRobotWindowMovesItOn()
    {
        StartPlanet();
        GameObject tip0 = Node("Canvas/" + GameConfig.Guide.Path[0]), tip1 = Node("Canvas/" + GameConfig.Guide.Path[1]);
        // The hint is hidden by hand, and 0.6 s of frames shows it again, so the guide tick
        // re-shows the current tip.
        tip0.SetActive(false);
        Run(0.6f);
        Assert.True(tip0.activeSelf);
        Do("call Game UI_Npc OpenWindow");
        Assert.False(tip0.activeSelf);
        Assert.Equal(1, GameData.Player.GuideTipIndex);
        Run(0.6f);
        Assert.True(tip1.activeSelf);
        // -99 matches no step: the current tip closes, the index returns to the start of its
        // group, and the first tip shows again.
        GuideTip.CloseGuideTip(-99);
        Assert.False(tip1.activeSelf);
        Assert.True(tip0.activeSelf);
        Assert.Equal(GameConfig.Guide.StartId[1], GameData.Player.GuideTipIndex);
    }

    [Fact]
    public void GuideRules_OtherIndexIgnored_RestartToGroupStart_Step13Tip_EndStops()
    {
        StartPlanet();
        GameData.Player.GuideTipIndex = 7;
        // Closing an index other than the current one changes nothing.
        GuideTip.CloseGuideTip(6);
        Assert.Equal(7, GameData.Player.GuideTipIndex);
        GuideTip.CloseGuideTip(-99);
        Assert.Equal(5, GameData.Player.GuideTipIndex);
        Assert.True(Active("Canvas/" + GameConfig.Guide.Path[5]));
        Assert.False(Active("Canvas/" + GameConfig.Guide.Path[7]));

        GameData.Player.GuideTipIndex = GameDefine.GuideIndex_03;
        // Closing step GuideIndex_03 moves the guide to 14 and opens exactly one system tip.
        GuideTip.CloseGuideTip(GameDefine.GuideIndex_03);
        Assert.Equal(14, GameData.Player.GuideTipIndex);
        Assert.Equal(1, Node("Canvas/UI/tips").transform.childCount);

        // Past MaxGuideTipNum, neither a close nor the tick moves the index.
        GameData.Player.GuideTipIndex = GameDefine.MaxGuideTipNum + 1;
        GuideTip.CloseGuideTip(-99);
        Run(0.6f);
        Assert.Equal(GameDefine.MaxGuideTipNum + 1, GameData.Player.GuideTipIndex);
    }

    [Fact]
    public void ShopListsOffers_ExchangesGems_MaskClosesItself_StoreRefused()
    {
        StartPlanet();
        GameData.Player.Gem = 1000;
        GameData.Player.Money = 0;
        Do("call Game UI_Pay OpenWindow");
        Assert.True(Active(Pay + "offer0/cost"));
        Assert.False(Active(Pay + "offer0/bought"));
        Assert.Equal(LanguageBase.GetString(1250), TextOf(Pay + "offer1/discount/num"));
        Assert.False(Active(Pay + "offer2/limit"));
        // The scale tip text embeds the same scaled rate that Rate computes.
        Assert.Equal(string.Format(LanguageBase.GetString(447), Rate()), TextOf(Ex + "scaletip"));

        Do("call Game UI_Pay OpenExchangeUI");
        // The slider is set to 5 gems; OnExchange only previews the money, and Exchange commits 5
        // gems for 5 × rate.
        Do("type " + Ex + "Slider 5");
        Do("call Game UI_Pay OnExchange");
        Assert.Equal((5 * Rate()).ToString(), TextOf(Ex + "money/change"));
        Do("call Game UI_Pay Exchange");
        Assert.Equal(995, GameData.Player.Gem);
        Assert.Equal(5L * Rate(), GameData.Player.Money);

        // The command layer refuses every call that grants a purchase, writes or deletes prefs, or
        // sets gems; the reads below still answer, and gems stay at 995.
        Assert.StartsWith("refused", Do("call Game GameLogic2 BuySuccess 1"));
        foreach (string write in new[] { "SetString removedAD buy", "SetInt Gem 1", "SetFloat Gem 1", "DeleteKey removedAD", "DeleteAll" })
            Assert.StartsWith("refused", Do("call - PlayerPrefs " + write));
        Assert.StartsWith("refused", Do("call - GameData SetGem 1000"));
        Assert.Equal("=> False", Do("call - GameLogic2 IsADRemoved"));
        Assert.Equal("=> yes", Do("call - PlayerPrefs GetString DearPlayer x"));
        Assert.Equal(995, GameData.Player.Gem);

        // The mask shows the restore cover and stops the clock. With argument 0 it closes itself
        // between 7.8 and 8.1 s; with 1, between 8.8 and 9.1 s.
        Do("call Game GameLogic2 ShowBuyMask 0");
        Assert.True(Active("Canvas/UI/UI_Restore"));
        Assert.False(GameLogic2.TimeGo);
        Run(7.8f);
        Assert.True(Active("Canvas/UI/UI_Restore"));
        Run(0.3f);
        Assert.False(Active("Canvas/UI/UI_Restore"));
        Assert.True(GameLogic2.TimeGo);
        Do("call Game GameLogic2 ShowBuyMask 1");
        Run(8.8f);
        Assert.True(Active("Canvas/UI/UI_Restore"));
        Run(0.3f);
        Assert.False(Active("Canvas/UI/UI_Restore"));

        Do("call Game GameLogic2 ShowBuyMask 0");
        // A failed purchase closes the mask at once, restarts the clock and shows toast 546.
        Do("call Game GameLogic2 BuyFaild");
        Assert.False(Active("Canvas/UI/UI_Restore"));
        Assert.True(GameLogic2.TimeGo);
        Assert.Equal(LanguageBase.GetString(546), LastMsg());
    }

    [Fact]
    public void ExchangeRules_ScaledRateAndNoOps()
    {
        StartPlanet();
        // The world year is moved two past its start, which makes the rate 40000, as the next
        // assert shows.
        GameData.World.Time[0] = GameDefine.worldStartTime[0] + 2;
        GameData.Player.Gem = 10;
        GameData.Player.Money = 0;
        Do("call Game UI_Pay OpenWindow");
        Assert.Equal(40000, Rate());
        Do("type " + Ex + "Slider 3");
        Do("call Game UI_Pay Exchange");
        Assert.Equal(120000, GameData.Player.Money);
        // The toast count is kept so the no-op exchanges below can be shown to add none.
        int toasts = Node("sysmsg/msgs").transform.childCount;
        // Zero gems, or more than owned, does nothing and says nothing.
        Do("call Game UI_Pay Exchange");
        Do("type " + Ex + "Slider 7");
        GameData.Player.Gem = 6;
        Do("call Game UI_Pay Exchange");
        Assert.Equal(6, GameData.Player.Gem);
        Assert.Equal(120000, GameData.Player.Money);
        Assert.Equal(toasts, Node("sysmsg/msgs").transform.childCount);
    }

    [Fact]
    public void BuySuccessGrantsOncePerOneTimeProduct()
    {
        StartPlanet();
        GameData.Player.Gem = 0;
        GameLogic2 shop = Game<GameLogic2>();
        // BuySuccess is called directly because the command route refuses it. Product 1 pays 500
        // gems and product 2 pays 2400 more, each only the first time. Product 0 removes ads and
        // pays no gems.
        shop.BuySuccess(1);
        shop.BuySuccess(1);
        Assert.Equal(500, GameData.Player.Gem);
        Assert.Equal(LanguageBase.GetString(446), LastMsg());
        shop.BuySuccess(2);
        shop.BuySuccess(2);
        Assert.Equal(2900, GameData.Player.Gem);
        Assert.False(GameLogic2.IsADRemoved());
        shop.BuySuccess(0);
        Assert.True(GameLogic2.IsADRemoved());
        Assert.Equal(2900, GameData.Player.Gem);
        Do("call Game UI_Pay OpenWindow");
        Assert.True(Active(Pay + "offer0/bought"));
        Assert.True(Active(Pay + "offer1/bought"));
        // Offer 2 is not marked bought, unlike the two one-time offers.
        Assert.False(Active(Pay + "offer2/bought"));
    }

    [Fact]
    public void FocusCodeRefusesAWrongCodeAndPaysTheRightOneOnce()
    {
        StartPlanet();
        GameData.Player.Gem = 0;
        Do("call Game UI_Focus OpenWindow");
        // A wrong code pays nothing. The right one pays 300 gems, closes the window and hides the
        // focus button, and a later attempt pays nothing.
        Do("type " + Code + " WRONG");
        Do("call Game UI_Focus GetAward @" + Code);
        Assert.Equal(0, GameData.Player.Gem);
        Do("type " + Code + " DEAX2950AQ");
        Do("call Game UI_Focus GetAward @" + Code);
        Assert.Equal(300, GameData.Player.Gem);
        Assert.False(Active("Canvas/UI/UI_Focus"));
        Assert.False(Active("Canvas/UI/function/btn_focus"));
        Do("call Game UI_Focus OpenWindow");
        Do("call Game UI_Focus GetAward @" + Code);
        Assert.Equal(300, GameData.Player.Gem);
    }

    [Fact]
    public void GainsPopUp_BlurFollowsWindows_CoversLift()
    {
        StartPlanet();
        GameData.Player.Money = 0;
        GameData.Player.Gem = 0;
        Transform popups = Node("Canvas/UI/uiAni").transform;
        // Each gain adds one popup under uiAni, in call order, showing the amount gained.
        GameData.SetMoney(500);
        GameData.SetGem(7);
        Assert.Equal(2, popups.childCount);
        Assert.Equal("500", popups.GetChild(0).Find("back/num").GetComponent<Text>().text);
        Assert.Equal("7", popups.GetChild(1).Find("back/num").GetComponent<Text>().text);
        Run(0.2f);
        // The first popup plays "normal" within 0.2 s, and the second waits until about 0.6 s.
        Assert.Equal("normal", popups.GetChild(0).GetComponent<Animator>().lastTrigger);
        Assert.Equal("", popups.GetChild(1).GetComponent<Animator>().lastTrigger);
        Run(0.4f);
        Assert.Equal("normal", popups.GetChild(1).GetComponent<Animator>().lastTrigger);

        // StartPlanet leaves the intro window open.
        Do("call Game UI_NewGameStart CloseWindow");
        BlurScript blur = Node("Main Camera").GetComponent<BlurScript>();
        Do("call Game UI_Npc OpenWindow");
        // Blur turns on with a window and stays one frame after it closes.
        Assert.True(blur.enabled);
        Do("call Game UI_Npc CloseWindow");
        Assert.True(blur.enabled);
        Run(0.1f);
        Assert.False(blur.enabled);

        Assert.False(Active("Canvas/UI/changescene"));
        // The cover (1 s) and the scene-change effect (0.5 s) time out on their own: the effect is
        // gone by 0.6 s while the cover lasts until 1.1 s.
        Game<GameLogic2>().ShowUICover(1f);
        Game<GameLogic>().ChangeSceneEffect(0.5f);
        Assert.True(Active("Canvas/UI/ui_cover"));
        Assert.True(Active("Canvas/UI/changescene"));
        Run(0.6f);
        Assert.False(Active("Canvas/UI/changescene"));
        Assert.True(Active("Canvas/UI/ui_cover"));
        Run(0.5f);
        Assert.False(Active("Canvas/UI/ui_cover"));
    }

    [Fact]
    public void PopupQueueDelays_BigFlag_NoGainNoPopup_BlurStaysForASecondWindow()
    {
        StartPlanet();
        GameData.Player.Money = 0;
        Transform popups = Node("Canvas/UI/uiAni").transform;
        // A negative change makes no popup.
        GameData.SetMoney(-5);
        Assert.Equal(0, popups.childCount);
        GameLogic.IsGetBigMoney = true;
        // The big flag is used up by the next popup, which plays "big" instead of "normal".
        GameData.SetMoney(1);
        Assert.False(GameLogic.IsGetBigMoney);
        GameData.SetMoney(2);
        GameData.SetMoney(3);
        // Each waiting popup adds its time left, at most 0.5 s: delays 0, 0.5 and 1.0.
        float[] left = popups.Cast<Transform>().Select(t => t.GetComponent<Ani_GetMoney>().lefttime).ToArray();
        Assert.Equal(0.5f, left[1] - left[0], 3);
        Assert.Equal(0.5f, left[2] - left[1], 3);
        Run(0.1f);
        Assert.Equal("big", popups.GetChild(0).GetComponent<Animator>().lastTrigger);
        Run(0.5f);
        Assert.Equal("normal", popups.GetChild(1).GetComponent<Animator>().lastTrigger);
        Assert.Equal("", popups.GetChild(2).GetComponent<Animator>().lastTrigger);

        // StartPlanet leaves the intro window open.
        Do("call Game UI_NewGameStart CloseWindow");
        BlurScript blur = Node("Main Camera").GetComponent<BlurScript>();
        Do("call Game UI_Npc OpenWindow");
        // With a second window still open, closing the first keeps the blur on and the function
        // bar hidden until the last one closes.
        Do("call Game UI_Pay OpenWindow");
        Do("call Game UI_Npc CloseWindow");
        Run(0.3f);
        Assert.True(blur.enabled);
        Assert.False(Active("Canvas/UI/function"));
        Do("call Game UI_Pay CloseWindow");
        Run(0.2f);
        Assert.False(blur.enabled);
        Assert.True(Active("Canvas/UI/function"));
    }
}
