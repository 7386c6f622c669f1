/*
 * Drives the planet layer through the GameTest helpers and checks the shared GameData state and UI
 * nodes afterwards. Do sends text commands of the form "call Game Type Method args @path", Run
 * lets the game play on for a number of seconds, and Active and TextOf read scene nodes by their
 * hierarchy path. Each test first starts a game or a planet, then sets player fields directly
 * (energy, gems, timers, relations) before acting. Calls inside a test build on one another, so
 * the order of steps inside a test matters.
 */
using System.Linq;
using Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The planet layer (GameLogic2): new game, energy, cooperation, battle, events, the chest.</summary>
public class PlanetTests : GameTest
{
    private const string W2 = "Canvas/UI/UI_Award2/window/";
    private const string Tip = "Canvas/UI/tips/systemTip(Clone)/img_back/img_txtback/txt_tip";
    /// <summary>
    /// Reads GameData.Player on every access rather than caching it, so it still points at the
    /// current player after the scene is reloaded in the energy test.
    /// </summary>
    private static PlayerData P { get { return GameData.Player; } }

    /// <summary>The active relation markers of a main-screen race row, in order.</summary>
    private static string Markers(int row)
    {
        // Walks the relation grid's children, keeps only the active ones and joins their names
        // with spaces. One marker shows per relation point, so a relation of 3 gives "child1
        // child2 child3", and no active marker gives an empty string.
        return string.Join(" ", Node("Canvas/UI/mainUI/scroll/grid/race" + row + "/relation/grid").transform
            .Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }

    private static string Row(int row, string path) { return "Canvas/UI/mainUI/scroll/grid/race" + row + "/" + path; }

    [Fact]
    public void NewSaveOpensTheIntro_ChoosingARaceSetsTheOthersDrawsMarkersAndTells()
    {
        StartGame();
        Assert.True(Active("Canvas/UI/UI_NewGameStart"));
        Do("call Game GameLogic2 NewGameStart_ChooseRace");
        Assert.False(Active("Canvas/UI/UI_NewGameStart"));
        Assert.True(Active("Canvas/UI/UI_ChooseRace"));
        Do("call Game UI_ChooseRace Choose @Canvas/UI/UI_ChooseRace/window/race1");
        Assert.False(Active("Canvas/UI/UI_ChooseRace"));
        Assert.Equal(1, P.PlayerRace);
        // The races not chosen keep ascending order, and main-screen row n shows OtherRaceID[n],
        // so rows 0, 1 and 2 are races 0, 2 and 3.
        Assert.Equal(new[] { 0, 2, 3 }, GameData.World.OtherRaceID);
        // Relations 3, 4 and 3 with races 0, 2 and 3.
        Assert.Equal("child1 child2 child3", Markers(0));
        Assert.Equal("child1 child2 child3 child4", Markers(1));
        Assert.Equal("child1 child2 child3", Markers(2));
        // Tip 614 appears once a race has been chosen.
        Assert.Equal(LanguageBase.GetString(614), TextOf(Tip));
    }

    [Fact]
    public void EachTickAddsPendingEnergy_CollectMovesIt_TimeAwayPaysOnEntry()
    {
        StartPlanet();
        long temp = P.TempEnergy;
        // One second adds one Player_perAddEnergy to the pending energy, and three seconds in
        // total add three, so pending energy grows once per second while the clock runs.
        Run(1f);
        Assert.Equal(temp + GameDefine.Player_perAddEnergy, P.TempEnergy);
        Run(2f);
        Assert.Equal(temp + 3 * GameDefine.Player_perAddEnergy, P.TempEnergy);
        Assert.Equal(P.TempEnergy.ToString(), TextOf("Canvas/UI/mainUI/temp_energy/num"));
        temp = P.TempEnergy;
        Do("call Game GameLogic2 Collect");
        // Collect empties TempEnergy into Energy. Energy equals the collected amount here, so it
        // started at zero.
        Assert.Equal(temp, P.Energy);
        Assert.Equal(0, P.TempEnergy);
        Assert.Equal(temp.ToString(), TextOf("Canvas/UI/information/energy/num"));

        // The save says the player left 120 seconds ago, and the scene is reloaded. Nothing is
        // paid in the first 0.3 s. By 0.7 s the away time has been paid as 120 ticks, with 121
        // allowed for one live tick during the run. LeaveGame_Time is then emptied.
        P.LeaveGame_Time = Ago(120);
        GameData.Save();
        SceneManager.LoadScene("game");
        Run(0.3f);
        Assert.Equal(0, P.TempEnergy);
        Run(0.4f);
        Assert.InRange(P.TempEnergy, 120L * GameDefine.Player_perAddEnergy, 121L * GameDefine.Player_perAddEnergy);
        Assert.Equal("", P.LeaveGame_Time);
    }

    [Fact]
    public void CooperationIsRefusedShortOfEnergy_ASwitchPaysThePenalty_ThePartnerEndsAfterItsRounds()
    {
        StartPlanet();
        P.Energy = GameConfig.Race.CooperationCost[0] - 1;
        // With one energy short of race 0's cooperation cost, the request is refused: PartnerRace
        // stays -1 and message 294 shows.
        Do("call Game GameLogic2 ApplyCooperation 0");
        Assert.Equal(-1, P.PartnerRace);
        Assert.Equal(LanguageBase.GetString(294), TextOf("sysmsg/msgs/msg(Clone)/msg"));

        P.Energy = 2000000;
        Do("call Game GameLogic2 ApplyCooperation 0");
        Assert.Equal(2000000 - GameConfig.Race.CooperationCost[0], P.Energy);
        Assert.Equal(0, P.PartnerRace);
        // While a race is the partner, its row shows the img_coo badge in place of the btn_coo
        // button.
        Assert.True(Active(Row(0, "img_coo")));
        Assert.False(Active(Row(0, "btn_coo")));
        // Row 1 is race 2: three rounds left of race 0's deal, 500000 each.
        Do("call Game GameLogic2 ApplyCooperation 1");
        Assert.Equal(2000000 - GameConfig.Race.CooperationCost[0] - GameConfig.Race.CooperationCost[2] - 3 * GameDefine.perYearCooperationPunishment, P.Energy);
        Assert.Equal(2, P.PartnerRace);
        // The new deal starts with 4 rounds. Race 0's row gets its button back because race 0 is
        // no longer the partner.
        Assert.Equal(4, P.PartnerLeftTime);
        Assert.True(Active(Row(0, "btn_coo")));
        // Four RoundGo calls use up the deal. PartnerRace returns to -1 and row 1 (race 2) offers
        // cooperation again.
        for (int i = 0; i < 4; i++) Do("call Game GameLogic2 RoundGo");
        Assert.Equal(-1, P.PartnerRace);
        Assert.True(Active(Row(1, "btn_coo")));
    }

    [Fact]
    public void BattlePausesTheClock_TheResultComesAfterFiveSeconds_ASecondOneIsRefused()
    {
        StartPlanet();
        Do("call Game GameLogic2 ApplyBattle 0");
        Assert.True(Active("Canvas/UI/UI_Battle"));
        // A battle stops TimeGo, so pending energy does not move while the battle window is open.
        Assert.False(GameLogic2.TimeGo);
        long temp = P.TempEnergy;
        // The result lands between 4.8 s and 5.1 s: BattleRecord[0] goes from 0 to 1 and tip 613
        // shows. Closing the battle window starts the clock again.
        Run(4.8f);
        Assert.Equal(temp, P.TempEnergy);
        Assert.Equal(0, P.BattleRecord[0]);
        Run(0.3f);
        Assert.Equal(1, P.BattleRecord[0]);
        Assert.Equal(LanguageBase.GetString(613), TextOf(Tip));
        Do("call Game SystemTip CloseTip @Canvas/UI/tips/systemTip(Clone)");
        Do("call Game UI_Battle CloseWindow");
        Assert.True(GameLogic2.TimeGo);

        // A second battle against the same race in the same round is refused with message 612, and
        // no battle window opens.
        Do("call Game GameLogic2 ApplyBattle 0");
        Assert.False(Active("Canvas/UI/UI_Battle"));
        Assert.Equal(LanguageBase.GetString(612), TextOf("sysmsg/msgs/msg(Clone)/msg"));
    }

    [Fact]
    public void AnEventChoiceMovesRelationsAndMarkers_PaysGems_MovesTheYearAndRunsTheRound()
    {
        StartPlanet();
        // Gems start at 1000, so the 20-gem reward of option 1 shows as 1020. BattleRecord[0] is
        // set to 1 so the test can check that the round resets it.
        P.Gem = 1000;
        P.BattleRecord[0] = 1;
        Do("call Game UI_Event NextEvent");
        Assert.True(Active("Canvas/UI/UI_Event"));
        Assert.False(GameLogic2.TimeGo);
        // The event window shows event 0's text. Option 1 shows a 20-gem reward and option 2 shows
        // none.
        Assert.Equal(LanguageBase.GetString(GameConfig.Event.InfoId[0]), TextOf("Canvas/UI/UI_Event/window/ask/img_tip/tip"));
        Assert.Equal("20", TextOf("Canvas/UI/UI_Event/window/ask/option1/reward/num"));
        Assert.False(Active("Canvas/UI/UI_Event/window/ask/option2/reward"));

        // Event 0, option 1: race 0 up one (3 -> 4), race 2 down one (4 -> 3).
        Do("call Game UI_Event Choose 0");
        Assert.Equal(new[] { 4, 2, 3, 3 }, P.RaceRelationship);
        Assert.Equal("child1 child2 child3 child4", Markers(0));
        // The marker lost by row 1 (race 2) gets the "reduce" trigger and stays in the scene until
        // it is destroyed at about 3 s. Assert.True on a Unity object is false once that object is
        // destroyed.
        Transform old = Node(Row(1, "relation/grid/child4")).transform;
        Assert.Equal("reduce", old.GetComponent<Animator>().lastTrigger);
        Assert.Equal(1020, P.Gem);
        // The choice also plays a round: the year goes up by one, CurEvnetId moves to the next
        // event, battle records clear, and race 0's fighting doubles.
        Assert.Equal(GameDefine.worldStartTime[0] + 1, GameData.World.Time[0]);
        Assert.Equal(1, P.CurEvnetId);
        Assert.Equal(0, P.BattleRecord[0]);
        Assert.Equal((GameConfig.Race.Fighting[0] * 2).ToString(), TextOf(Row(0, "fighting/num")));
        Run(2.9f);
        Assert.True(old);
        Run(0.2f);
        Assert.Equal("child1 child2 child3", Markers(1));
        Do("call Game UI_Event CloseWindow");
        Assert.True(GameLogic2.TimeGo);
    }

    [Fact]
    public void ChestCountsDown_AtZeroTheAdIsWatchedAndTheClaimPaysAndRestarts_AdsRemovedShowsAClaimButton()
    {
        StartPlanet();
        P.Gem = 1000;
        // An AwardLeftTime of -1 restarts the countdown at awardTime2 on the next tick. The label
        // reads "00:02:30" and one second later the value is 149, so awardTime2 is 150 seconds.
        P.AwardLeftTime = -1;
        Run(1f);
        Assert.Equal(GameDefine.awardTime2, P.AwardLeftTime);
        Assert.Equal("00:02:30", TextOf("Canvas/UI/mainUI/btn_award/time"));
        Run(1f);
        Assert.Equal(149, P.AwardLeftTime);
        Do("call Game UI_Award OpenWindow");
        Assert.True(Active("Canvas/UI/UI_Award/window/btn_view"));
        Assert.False(Active("Canvas/UI/UI_Award/window/btn_get"));
        // At zero the time label hides and the award button's animator gets "canget".
        Run(149f);
        Assert.Equal(0, P.AwardLeftTime);
        Assert.False(Active("Canvas/UI/mainUI/btn_award/time"));
        Assert.True(Node("Canvas/UI/mainUI/btn_award").GetComponent<Animator>().GetBool("canget"));

        // Watching the ad at zero marks the chest as credited (viewAD_Award 1) and shows the claim
        // button. GetADAward pays awardGem2, restarts the countdown and sets the flag back to -1.
        Do("call Game GameLogic2 ViewAd 0");
        Assert.Equal(1, GameLogic2.viewAD_Award);
        Assert.True(Active("Canvas/UI/UI_Award/window/btn_get"));
        Do("call Game GameLogic2 GetADAward");
        Assert.Equal(1000 + GameDefine.awardGem2, P.Gem);
        Assert.Equal(GameDefine.awardTime2, P.AwardLeftTime);
        Assert.Equal(-1, GameLogic2.viewAD_Award);
        Do("call Game UI_Award CloseWindow");

        Do("call Game UI_Award2 OpenWindow");
        Assert.True(Active(W2 + "btn_removeAD"));
        // Once ads are removed, the second award window hides the remove-ads button. While the
        // countdown runs, the claim button stays hidden and tip 166 shows the seconds left.
        GameLogic2.RemoveAD();
        Game<UI_Award2>().RefreshUI();
        Assert.False(Active(W2 + "btn_removeAD"));
        Assert.False(Active(W2 + "btn_get"));
        Assert.Equal(string.Format(LanguageBase.GetString(166), P.AwardLeftTime), TextOf(W2 + "txt_tip1"));
        // With 1 second left, a single tick reaches zero: the claim button appears and the tip
        // hides.
        P.AwardLeftTime = 1;
        Run(1f);
        Assert.True(Active(W2 + "btn_get"));
        Assert.False(Active(W2 + "txt_tip1"));
    }

    [Fact]
    public void SwitchPenaltyStopsAtZeroEnergy_ThePartnerHoldsUntilItsLastRound()
    {
        StartPlanet();
        P.Energy = 5000;
        // Row 2 is race 3. The deal goes through and energy ends at exactly 0, not below.
        Do("call Game GameLogic2 ApplyCooperation 2");
        Assert.Equal(3, P.PartnerRace);
        Assert.Equal(0, P.Energy);
        // The penalty is past the energy left.
        P.Energy = 5000;
        Do("call Game GameLogic2 ApplyCooperation 0");
        Assert.Equal(0, P.Energy);
        Assert.Equal(0, P.PartnerRace);
        // The new deal gets CooperationRound[0] rounds, and each RoundGo takes one away. The
        // partner is still held with 1 round left and only ends on the last round, which leaves
        // PartnerRace at -1 and PartnerLeftTime at 0.
        Assert.Equal(GameConfig.Race.CooperationRound[0], P.PartnerLeftTime);
        for (int i = 1; i < GameConfig.Race.CooperationRound[0]; i++) Do("call Game GameLogic2 RoundGo");
        Assert.Equal(0, P.PartnerRace);
        Assert.Equal(1, P.PartnerLeftTime);
        Do("call Game GameLogic2 RoundGo");
        Assert.Equal(-1, P.PartnerRace);
        Assert.Equal(0, P.PartnerLeftTime);
    }

    [Fact]
    public void OneBattlePerRacePerRound_ALostBattleCountsToo()
    {
        StartPlanet();
        // With RaceArmy[1] zeroed, CalculateFighting(0) is called directly and records a battle
        // against row 0 even though the battle is lost. That recorded battle blocks ApplyBattle 0
        // until the next round.
        GameData.World.RaceArmy[1] = 0;
        Game<GameLogic2>().CalculateFighting(0);
        Assert.Equal(1, P.BattleRecord[0]);
        Do("call Game GameLogic2 ApplyBattle 0");
        Assert.False(Active("Canvas/UI/UI_Battle"));
        Do("call Game GameLogic2 ApplyBattle 1");
        Assert.True(Active("Canvas/UI/UI_Battle"));
        Do("call Game UI_Battle CloseWindow");
        // RoundGo clears the battle records, so row 0 can be fought again.
        Do("call Game GameLogic2 RoundGo");
        Do("call Game GameLogic2 ApplyBattle 0");
        Assert.True(Active("Canvas/UI/UI_Battle"));
    }

    [Fact]
    public void RelationsStayWithinZeroAndTheMax_MarkersFollowFromTheEnds()
    {
        StartGame();
        // Relations are set before the race is chosen, so the markers are drawn from them. The max
        // draws six markers, and a relation of zero shows the row's "zero" node.
        P.RaceRelationship = new[] { GameDefine.maxRaceRelationship, 2, 0, 3 };
        Do("call Game UI_ChooseRace Choose @Canvas/UI/UI_ChooseRace/window/race1");
        Assert.Equal("child1 child2 child3 child4 child5 child6", Markers(0));
        Assert.True(Active(Row(1, "relation/zero")));
        // Event 0, option 1 pushes race 0 past the max and race 2 below zero: nothing moves.
        Do("call Game UI_Event NextEvent");
        Do("call Game UI_Event Choose 0");
        Assert.Equal(new[] { 6, 2, 0, 3 }, P.RaceRelationship);
        Assert.Equal("child1 child2 child3 child4 child5 child6", Markers(0));
        Assert.Equal("", Markers(1));
        // Option 2 of the same event: race 0 down to 5, race 2 up to 1.
        P.CurEvnetId = 0;
        Do("call Game UI_Event NextEvent");
        Do("call Game UI_Event Choose 1");
        Run(3.1f);
        Assert.Equal("child1 child2 child3 child4 child5", Markers(0));
        Assert.Equal("child1", Markers(1));
        Assert.False(Active(Row(1, "relation/zero")));
    }

    [Fact]
    public void RivalsGrowEachRoundByTheDevelopScaleOfTheYearsPlayed()
    {
        StartPlanet();
        // These are race 0's expected values per year played, starting from 500 and 20000. Each
        // round multiplies them by 2, then 4, then 6 (500, 1000, 4000, 24000), and army stays 40
        // times fighting.
        int[] fighting = { 500, 1000, 4000, 24000 }, army = { 20000, 40000, 160000, 960000 };
        for (int year = 1; year <= 3; year++)
        {
            // WorldTimeGo2 moves the year on before each RoundGo, and the growth follows the years
            // played.
            GameData.WorldTimeGo2();
            Do("call Game GameLogic2 RoundGo");
            Assert.Equal(fighting[year], GameData.World.RaceFighting[0]);
            Assert.Equal(army[year], GameData.World.RaceArmy[0]);
            // Race 3 grows by the same total factor as race 0 over race 0's starting 500. Race 1
            // keeps its config values.
            Assert.Equal(GameConfig.Race.Fighting[3] * fighting[year] / 500, GameData.World.RaceFighting[3]);
        }
        Assert.Equal(GameConfig.Race.Fighting[1], GameData.World.RaceFighting[1]);
        Assert.Equal(GameConfig.Race.Army[1], GameData.World.RaceArmy[1]);
        Assert.Equal("24000", TextOf(Row(0, "fighting/num")));
    }

    [Fact]
    public void ChestAdIsRefusedBeforeZero_TheCountdownWaitsWhileTheClockIsPaused_AClaimNeedsANewWait()
    {
        StartPlanet();
        P.AwardLeftTime = 3;
        // With 3 seconds left, the chest ad is refused: viewAD_Award stays -1 and message 373
        // shows the seconds left.
        Do("call Game GameLogic2 ViewAd 0");
        Assert.Equal(-1, GameLogic2.viewAD_Award);
        Assert.Equal(string.Format(LanguageBase.GetString(373), 3), TextOf("sysmsg/msgs/msg(Clone)/msg"));
        // While the world clock is paused the countdown holds at 3. After it resumes, 3 seconds
        // bring it to 0, and it then stays at 0 rather than restarting by itself.
        GameLogic2.WorldTimePause();
        Run(2f);
        Assert.Equal(3, P.AwardLeftTime);
        GameLogic2.WorldTimeContinue();
        Run(3f);
        Assert.Equal(0, P.AwardLeftTime);
        Run(2f);
        Assert.Equal(0, P.AwardLeftTime);
        // A production ad is not under way (-1), so the chest gets the credit.
        Do("call Game GameLogic2 ViewAd 0");
        Assert.Equal(1, GameLogic2.viewAD_Award);
        Assert.Equal(-1, P.IsViewAD_ReduceProduceTime);
        Do("call Game GameLogic2 GetADAward");
        // The claim restarted the countdown, so a further ad is refused until the new wait ends.
        // One second later the timer is awardTime2 - 1 and the label shows again.
        Do("call Game GameLogic2 ViewAd 0");
        Assert.Equal(-1, GameLogic2.viewAD_Award);
        Run(1f);
        Assert.Equal(GameDefine.awardTime2 - 1, P.AwardLeftTime);
        Assert.True(Active("Canvas/UI/mainUI/btn_award/time"));
    }
}
