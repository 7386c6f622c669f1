/*
 * Tests robot production, the mystery draw, the robot detail window, lab earning, device building,
 * lab ashcans and talent levels with the same GameTest driver. Small helpers wrap the common
 * steps: Call adds the "call Game" prefix, Press targets the n-th cloned row of a window's list,
 * Toast reads the newest system message and Robot takes the first child under a parent node. Tests
 * set GameData fields and timestamps (Ago) directly to jump ahead. Some tests seed Unity's Random
 * so that a random outcome, such as a big earning, repeats on every run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Robots and labs.</summary>
public class RobotTests : GameTest
{
    private const string Ui = "Canvas/UI/";

    private static string S(int id) => LanguageBase.GetString(id);

    private static string Call(string command) => Do("call Game " + command);

    // Row n of a window's list (rows are all "child(Clone)") pressed.
    private static string Press(string window, string method, int n) => Call(window + " " + method + " @" + Ui + window + "/window/list/scroll/grid/child(Clone)#" + n);

    private static string UiText(string path) => TextOf(Ui + path);

    private static bool UiActive(string path) => Active(Ui + path);

    /// <summary>
    /// Takes the last child of sysmsg/msgs, so when several messages are stacked it reads the most
    /// recent one.
    /// </summary>
    private static string Toast() { Transform m = Node("sysmsg/msgs").transform; return m.GetChild(m.childCount - 1).Find("msg").GetComponent<Text>().text; }

    /// <summary>
    /// Each test that uses it has created one robot, so child 0 of the parent is that robot.
    /// </summary>
    private static Transform Robot(string parent = "Npc") => Node(parent).transform.GetChild(0);

    [Fact]
    public void Production_Refusals_Progress_GemSpeedUp_Tip_IdleCount_Countdown()
    {
        StartPlanet();
        Call("UI_Npc OpenWindow");
        GameData.Player.Money = 49999;
        // 49999 money is refused with message 294. From 60000 the production leaves 10000, so a
        // robot costs 50000. A second order while one is running is refused with 469.
        Call("UI_Npc ProduceNpc");
        Assert.Equal(S(294), Toast());
        GameData.Player.Money = 60000;
        Call("UI_Npc ProduceNpc");
        Assert.Equal(10000, GameData.Player.Money);
        Call("UI_Npc ProduceNpc");
        Assert.Equal(S(469), Toast());

        // Started 720 s ago, the slider reads 0.5, so a production takes 1440 s. The 720 s left
        // show as "00:12:00", which starts with "00:1".
        GameData.Player.ProduceNpc_Time = Ago(720);
        Run(1.1f);
        Assert.Equal(0.5f, Node(Ui + "UI_Npc/window/Slider").GetComponent<Slider>().value, 2);
        Assert.StartsWith("00:1", UiText("UI_Npc/window/Slider/lefttime"));
        int gem = GameData.Player.Gem;
        Call("UI_Npc OpenReduce");
        Call("UI_Npc ProduceNow");
        // Finishing at once with about 720 s left costs 24 or 25 gems, and tip 601 names the new
        // robot.
        Assert.InRange(gem - GameData.Player.Gem, 24, 25);
        Assert.Equal(string.Format(S(601), GameData.Npc.Name[0]), UiText("tips/systemTip_npc(Clone)/img_back/img_txtback/txt_tip"));

        for (int i = 0; i < 3; i++) GameLogic.CreateNpc(0);
        GameData.Player.Chou_Time = Ago(6);
        Call("UI_Npc OpenWindow");
        // The idle count reads 1 once three more robots have been added. The draw button counts
        // down about 30 s when the last draw was 6 s ago.
        Assert.Equal("1", UiText("UI_Npc/window/npcnum_idle/name/num"));
        Assert.Contains(UiText("UI_Npc/window/btn_chou/countdown"), new[] { "00:00:29", "00:00:30" });
        // The cap refuses at MaxProduceRobotCount, not one past it.
        while (GameData.Npcs.Count < GameDefine.MaxProduceRobotCount) GameData.Npcs.Add(-1);
        Call("UI_Npc ProduceNpc");
        Assert.Equal(S(565), Toast());
    }

    [Fact]
    public void ProductionTakesProduceNpcTime_TheGrantedAdCutsIt()
    {
        StartPlanet();
        Call("UI_Npc ProduceNpc");
        // Started 865 s ago, the production is still not done. ViewAdSuccess, with the ad flag at
        // 0, shortens the time by ReducedProduceNpcTimeFactor_AD and the next tick finishes it.
        // Once the robot exists, the time returns to the full ProduceNpcTime.
        GameData.Player.ProduceNpc_Time = Ago(865);
        Run(1.1f);
        Assert.Empty(GameData.Npcs);
        GameData.Player.IsViewAD_ReduceProduceTime = 0;
        GameLogic2.ViewAdSuccess();
        Assert.Equal(GameDefine.ProduceNpcTime * (1 - GameDefine.ReducedProduceNpcTimeFactor_AD), GameLogic.GetProduceNpcTime());
        Run(1.1f);
        Assert.Single(GameData.Npcs);
        Assert.Equal(GameDefine.ProduceNpcTime, GameLogic.GetProduceNpcTime());
    }

    [Fact]
    public void Draw_SixSecondsThenDetail_CooldownAndShortGemsRefuse()
    {
        StartPlanet();
        Call("UI_Mystery OpenWindow");
        GameData.Player.Gem = 299;
        // 299 gems are refused with message 295. With 1000 the draw stops the clock and ends
        // between 5.8 s and 6.1 s, leaving 700 gems, so a draw costs 300. It then opens the new
        // robot's detail window, and reopening the draw at once is refused with 468.
        Call("UI_Mystery Produce");
        Assert.Equal(S(295), Toast());
        GameData.Player.Gem = 1000;
        Call("UI_Mystery Produce");
        Assert.False(GameLogic2.TimeGo);
        Run(5.8f);
        Assert.Empty(GameData.Npcs);
        Run(0.3f);
        Assert.Equal(700, GameData.Player.Gem);
        Assert.Equal(GameData.Npc.Name[0], UiText("UI_NpcDetail/window/name"));
        Call("UI_Mystery OpenWindow");
        Assert.Equal(S(468), Toast());
    }

    [Fact]
    public void DrawGivesThreeTopTalents_Tech39TheBetterHalf()
    {
        StartPlanet();
        GameData.Player.TechUnlock[39] = 1;
        Game<UI_Mystery>().ProduceFinish();
        int top = GameConfig.Work.UpgradeNeedExp.Length - 1, tops = 0;
        // With tech 39 unlocked, the drawn robot's prefab comes from the upper half of prefabPath.
        Assert.True(GameData.Npc.PrefabId[0] >= GameConfig.Npc.prefabPath.Length / 2);
        for (int t = 0; t < 5; t++)
        {
            // Every one of the five talents is level 2 or more, and exactly three are at the top
            // level. Each talent's experience equals UpgradeNeedExp[lv - 1], the amount at which
            // that level starts.
            int lv = GameData.Npc.Talent[t][0];
            tops += lv == top ? 1 : 0;
            Assert.InRange(lv, 2, top);
            Assert.Equal(GameConfig.Work.UpgradeNeedExp[lv - 1], GameData.Npc.TalentExp[t][0]);
            Assert.Equal(GameData.GetTalentLv(lv), UiText("UI_NpcDetail/window/talent/talent" + t + "/lv"));
        }
        Assert.Equal(3, tops);
    }

    [Fact]
    public void RobotDetail_ByTap_SendToZone_RepairForMoney()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        Run(0.1f);
        // Tapping the robot opens its detail, which shows state name 1 for a new robot.
        Do("tap Npc/npc0(Clone)");
        Run(0.2f);
        Assert.Equal(GameData.Npc.Name[0], UiText("UI_NpcDetail/window/name"));
        Assert.Equal(S(GameDefine.NpcStateNameId[1]), UiText("UI_NpcDetail/window/state"));

        // Sending the robot to work type 2 sets its state to 2 and frees lab 0's slot (NpcId -1).
        Call("UI_NpcDetail GotoWork 2");
        Assert.Equal(2, GameData.Npc.State[0]);
        Assert.Equal(-1, GameData.Lab.NpcId[0]);
        Assert.Equal(S(GameConfig.Work.TypeNameId[2]), UiText("UI_NpcDetail/window/workplace"));

        GameData.Npc.ErrorState[0] = 1;
        GameData.Npc.WorkState[0] = -1;
        Robot().GetComponent<RoleAni>().STATE_ERROR = 1;
        Game<UI_NpcDetail>().OpenWindow2(0);
        GameData.Player.Money = 1000;
        // 1000 money is refused. 2000 leaves 500, so a repair costs 1500. The repair clears the
        // error, sets WorkState to 0, clears the animator's STATE_ERROR and hides the error panel.
        Call("UI_NpcDetail RepairNpc");
        Assert.Equal(S(294), Toast());
        GameData.Player.Money = 2000;
        Call("UI_NpcDetail RepairNpc");
        Assert.Equal(500, GameData.Player.Money);
        Assert.Equal(0, GameData.Npc.ErrorState[0]);
        Assert.Equal(0, GameData.Npc.WorkState[0]);
        Assert.Equal(0, Robot().GetComponent<RoleAni>().STATE_ERROR);
        Assert.False(UiActive("UI_NpcDetail/window/error"));
    }

    [Fact]
    public void Earn_Lock_Energy_Repair_ThenPaysTenPercentAfterSixSeconds()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        GameData.Player.Money = 0;
        Call("UI_Earn OpenWindow @Lab/lab0");
        // Row 1 is locked, so pressing it opens UI_Technology instead. 99 energy is refused with
        // 444. A robot in error closes the earn window and shows the detail's error panel.
        Press("UI_Earn", "GotoEarn", 1);
        Assert.True(UiActive("UI_Technology"));
        GameData.Npc.curEnergy[0] = 99;
        Press("UI_Earn", "GotoEarn", 0);
        Assert.Equal(S(444), Toast());
        GameData.Npc.curEnergy[0] = 1500;
        GameData.Npc.ErrorState[0] = 1;
        Press("UI_Earn", "GotoEarn", 0);
        Assert.False(UiActive("UI_Earn"));
        Assert.True(UiActive("UI_NpcDetail/window/error"));

        GameData.Npc.ErrorState[0] = 0;
        Call("UI_Earn OpenWindow @Lab/lab0");
        // Seed 1 gives a normal earning. Nothing is paid before about 6 s, then 1800 to 2200 is
        // paid and 100 energy is spent (1500 to 1400).
        Random.InitState(1);
        Press("UI_Earn", "GotoEarn", 0);
        Run(5.8f);
        Assert.Equal(0, GameData.Player.Money);
        Run(0.3f);
        Assert.InRange(GameData.Player.Money, 1800, 2200);
        Assert.Equal(1400, GameData.Npc.curEnergy[0]);
    }

    [Fact]
    public void BigEarnPaysEarnBigFactorWithTheBigPopup()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        GameData.Player.Money = 0;
        Call("UI_Earn OpenWindow @Lab/lab0");
        // Seed 4 gives the big outcome: the normal 1800 to 2200 range times EarnBigFactor, with
        // the "big" trigger on the money popup.
        Random.InitState(4);
        Press("UI_Earn", "GotoEarn", 0);
        Run(6.1f);
        Assert.InRange(GameData.Player.Money, 1800 * GameDefine.EarnBigFactor, 2200 * GameDefine.EarnBigFactor);
        Assert.Equal("big", Node(Ui + "uiAni/getmoney(Clone)").GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void DeviceBuildsWithProgress_TheTickFinishesIt()
    {
        StartPlanet();
        GameData.Player.Money = 150000;
        Call("UI_LabDevice OpenWindow @Lab/lab0");
        string row = "UI_LabDevice/window/list/scroll/grid/child(Clone)";
        // 150000 money leaves 50000, so device 0 costs 100000. Started 30 s ago the slider reads
        // 0.5, so the build takes 60 s.
        Press("UI_LabDevice", "Build", 0);
        Assert.Equal(50000, GameData.Player.Money);
        GameData.Player.LabBuild_Time[0] = Ago(30);
        Run(1.1f);
        Assert.Equal(0.5f, Node(Ui + row + "/building").GetComponent<Slider>().value, 1);
        Assert.StartsWith("00:00:", UiText(row + "/building/time"));
        GameData.Player.LabBuild_Time[0] = Ago(61);
        Run(1.1f);
        // A build past its time is marked "finish", the lab's LabBuildId goes back to -1 and
        // message 600 names the device. On the next tick the row shows its finish node.
        Assert.Equal("finish", GameData.Player.LabBuild_Time[0]);
        Assert.Equal(-1, GameData.Player.LabBuildId[0]);
        Assert.Equal(string.Format(S(600), S(GameConfig.LabDevice.NameId[0])), Toast());
        Run(1.1f);
        Assert.True(UiActive(row + "/finish"));
    }

    [Fact]
    public void BuildRefuses_Device8_Prerequisite_Money_BusyLab_Finished()
    {
        StartPlanet();
        Call("UI_LabDevice OpenWindow @Lab/lab2");
        Press("UI_LabDevice", "Build", 2);
        // Row 2 of lab 2 first shows tip 464. With tech 30 unlocked it is refused with 466
        // instead.
        Assert.Equal(S(464), UiText("tips/systemTip(Clone)/img_back/img_txtback/txt_tip"));
        GameData.Player.TechUnlock[30] = 1;
        Press("UI_LabDevice", "Build", 2);
        Assert.Equal(S(466), Toast());
        GameData.Player.Money = 199999;
        Press("UI_LabDevice", "Build", 0);
        Assert.Equal(S(294), Toast());
        GameData.Player.Money = 200000;
        // 199999 money is refused. 200000 leaves 0, so this row costs 200000. Building again while
        // the lab is busy gives 465.
        Press("UI_LabDevice", "Build", 0);
        Assert.Equal(0, GameData.Player.Money);
        Press("UI_LabDevice", "Build", 1);
        Assert.Equal(S(465), Toast());
        // LabBuild_Time is indexed by device, here 6 for lab 2's row 0, and LabBuildId by lab.
        // Marking device 6 finished and freeing lab 2 makes row 0 refuse with 536.
        GameData.Player.LabBuild_Time[6] = "finish";
        GameData.Player.LabBuildId[2] = -1;
        Press("UI_LabDevice", "Build", 0);
        Assert.Equal(S(536), Toast());
    }

    [Fact]
    public void StaffedLabFillsItsAshcan_TapCleansFromThirty_RefusesBelow()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        Run(2.1f);
        // After about 2 s lab 0, which has a robot, has gathered rubbish, while lab 1 has none.
        // The clock is then paused so the counts hold still while they are set.
        Assert.True(GameData.Lab.Ashcan[0] >= 1);
        Assert.Equal(0, GameData.Lab.Ashcan[1]);
        GameLogic2.WorldTimePause();
        GameData.Lab.Ashcan[0] = 29;
        // 29 is refused with message 494. At 30 a tap empties the ashcan and pays 2000 to 3999.
        Do("tap Lab/lab0/rubbish");
        Run(0.2f);
        Assert.Equal(S(494), Toast());
        GameData.Lab.Ashcan[0] = 30;
        GameData.Player.Money = 0;
        Do("tap Lab/lab0/rubbish");
        Run(0.2f);
        Assert.Equal(0, GameData.Lab.Ashcan[0]);
        Assert.InRange(GameData.Player.Money, 2000, 3999);
    }

    [Fact]
    public void BuildingsOpenMyCompanyAndTechnologyAtAPage()
    {
        StartPlanet();
        Do("tap Building/mycompany");
        Run(0.2f);
        Assert.True(UiActive("UI_MyCompany"));
        foreach (string tech in new[] { "tech1", "tech2" })
        {
            // The technology window is closed before each tap so that the tap reopens it. Both
            // tech buildings open it at page 0, while OpenWindow2 1 shows page 1 alone.
            Call("UI_Technology CloseWindow");
            Do("tap Building/" + tech);
            Run(0.2f);
            Assert.True(UiActive("UI_Technology/window/pages/page0"));
        }
        Call("UI_Technology OpenWindow2 1");
        Assert.True(UiActive("UI_Technology/window/pages/page1"));
        Assert.False(UiActive("UI_Technology/window/pages/page0"));
        Call("UI_Technology CloseReduce");
        Assert.False(UiActive("UI_Technology/window/reduce"));
    }

    [Fact]
    public void RobotPaces_FreezesWithClock_ErrorPose_EarnRunRightAndBack()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        Random.InitState(2);
        Transform robot = Robot();
        float x = robot.localPosition.x;
        // Seed 2 fixes the pacing. The loop waits up to 300 s for the robot's first move.
        for (int i = 0; i < 3000 && robot.localPosition.x == x; i++) Run(0.1f);
        // A paused clock freezes both the position and the animator (speed 0). After resuming, 30
        // s of pacing keep the robot within lab 0's left and right bounds.
        GameLogic2.WorldTimePause();
        Run(0.1f);
        x = robot.localPosition.x;
        Run(1f);
        Assert.Equal(x, robot.localPosition.x);
        Assert.Equal(0f, robot.GetComponent<Animator>().speed);
        GameLogic2.WorldTimeContinue();
        Run(30f);
        Assert.NotEqual(x, robot.localPosition.x);
        Assert.InRange(robot.localPosition.x, GameConfig.Lab.Pos_leftX[0], GameConfig.Lab.Pos_rightX[0]);

        // STATE_ERROR 1 sets the "error" trigger and keeps the robot in place for the next 10 s.
        robot.GetComponent<RoleAni>().STATE_ERROR = 1;
        Run(0.1f);
        Assert.Equal("error", robot.GetComponent<Animator>().lastTrigger);
        x = robot.localPosition.x;
        Run(10f);
        Assert.Equal(x, robot.localPosition.x);

        Game<UI_Earn>().OpenWindow2(0);
        Press("UI_Earn", "GotoEarn", 0);
        // The earn run uses the copy under SmallScene/Npc. It is past x = 4 by 3.5 s, at 3.8 s it
        // turns with "runL" and the effect2 trigger, then moves left by more than 2 units within a
        // second.
        Transform runner = Robot("SmallScene/Npc");
        Run(3.5f);
        Assert.True(runner.localPosition.x > 4f);
        Run(0.3f);
        Assert.Equal("runL", runner.GetComponent<Animator>().lastTrigger);
        Assert.Equal("effect2", runner.Find("effect").GetComponent<Animator>().lastTrigger);
        x = runner.localPosition.x;
        Run(1f);
        Assert.True(runner.localPosition.x < x - 2f);
    }

    [Fact]
    public void TalentLevelsRiseAtUpgradeNeedExpUpToTheTop()
    {
        StartPlanet();
        GameLogic.CreateNpc(0);
        int[] need = GameConfig.Work.UpgradeNeedExp;
        // SetNpcTalentExp adds to the stored experience. need[1] - 1 keeps level 1, one more
        // reaches need[1] and level 2, and need[3] - need[1] - 1 more brings the total to need[3]
        // - 1, which is level 3. A further 10000 stops at the top level, need.Length - 1.
        GameLogic.SetNpcTalentExp(0, 2, need[1] - 1);
        Assert.Equal(1, GameData.Npc.Talent[2][0]);
        GameLogic.SetNpcTalentExp(0, 2, 1);
        Assert.Equal(2, GameData.Npc.Talent[2][0]);
        GameLogic.SetNpcTalentExp(0, 2, need[3] - need[1] - 1);
        Assert.Equal(3, GameData.Npc.Talent[2][0]);
        GameLogic.SetNpcTalentExp(0, 2, 10000);
        Assert.Equal(need.Length - 1, GameData.Npc.Talent[2][0]);
    }
}
