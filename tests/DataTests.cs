/*
 * Checks language, saving and GameData's rules. Some tests play through scenes and stored prefs.
 * One compares the whole save before and after a save and load. One scans the source and config
 * tables for string ids, and others call GameData's setters at their limits. The round trip
 * serializes the save objects with System.Text.Json, fields included, so any value that Save or
 * Load loses changes the snapshot. The string-id test fails unless it finds more than 200 ids, so
 * an empty scan cannot pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Languages, game start and saving, PlayerPrefsX; the string table and GameData's rules.</summary>
public class DataTests : GameTest
{
    [Fact]
    public void TheChosenLanguageShowsInTheMenuAndSurvivesARestart()
    {
        Scenes.Boot();
        Run(2.8f);
        Assert.Equal("Robot Company", TextOf("Canvas/title"));
        Do("call Menu UI_Language OpenWindow");
        Transform grid = Node("Canvas/UI_Language/window/scroll/grid").transform;
        // Only active rows count; inactive rows such as the template are left out.
        string[] names = grid.Cast<Transform>().Where(row => row.gameObject.activeSelf).Select(row => row.Find("name").GetComponent<Text>().text).ToArray();
        Assert.Equal(new[] { "English", "简体中文", "Español" }, names);

        Do("call - LanguageBase SetLanguage 2");
        // Language 2 is Spanish, as the state name shows.
        Assert.Equal("Inactivo", LanguageBase.GetString(GameDefine.NpcStateNameId[0]));
        // A restart wipes the save (six presses) and comes back to the menu in Spanish.
        for (int i = 0; i < 6; i++) Do("call Menu Menu Restart");
        Run(2.8f);
        Assert.Equal("menu", Scene);
        Assert.Equal("Compañía de Robots", TextOf("Canvas/title"));
    }

    [Fact]
    public void AProducedRobotAndTheMoneySpentSurviveTheMenuAndBack()
    {
        StartPlanet();
        Do("call Game UI_Npc OpenWindow");
        Do("call Game UI_Npc ProduceNpc");
        // A new save starts at startMoney; production charged its cost.
        long money = GameDefine.startMoney - GameDefine.ProduceNpcCost;
        Assert.Equal(money, GameData.Player.Money);
        // Moving the start back by ProduceNpcTime lets the next tick finish production, and the
        // robot gets id 0.
        GameData.Player.ProduceNpc_Time = Ago(GameDefine.ProduceNpcTime);
        Run(1.1f);
        Assert.Equal(new List<int> { 0 }, GameData.Npcs);
        string name = GameData.Npc.Name[0];

        Do("call Game GameLogic2 EnterMenu");
        // Going to the menu records the leave time, which must be within 2 s of now.
        Assert.InRange(GameLogic.GetRealTimeLong(GameData.Player.LeaveGame_Time), 0f, 2f);
        Assert.Equal(new List<int> { 0 }, new List<int>(PlayerPrefsX.GetIntArray("Npcs")));
        Run(GameDefine.loadingTime + 0.1f);
        Assert.Equal("menu", Scene);

        // Only the prefs file can bring them back.
        PlayerPrefs.Reload();
        GameData.Npcs.Clear();
        GameData.Player.Money = 0;
        Do("call Menu Menu EnterGame");
        Run(GameDefine.loadingTime + 0.6f);
        Assert.Equal("game", Scene);
        Assert.Equal(money, GameData.Player.Money);
        Assert.Equal(new List<int> { 0 }, GameData.Npcs);
        // The saved name must also appear on the robot's label in the rebuilt scene.
        Assert.Equal(name, Node("Npc").transform.GetChild(0).Find("info/name").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void AutoSaveWritesEveryPerAutoSaveTimeOnlyWhileItIsOn()
    {
        StartPlanet();
        PlayerPrefs.SetString("AutoSaveOn", "yes");
        GameData.Player.Gem = 1;
        float waited = 0;
        // Waits for the first autosave, failing if Gem 1 is not written within perAutoSaveTime +
        // 1.5 s.
        while (PlayerPrefs.GetInt("Player.Gem") != 1)
        {
            Run(0.1f);
            waited += 0.1f;
            Assert.True(waited < GameDefine.perAutoSaveTime + 1.5f);
        }
        GameData.Player.Gem = 2;
        // The next write comes one period later: 1 s before it the stored value is still 1, and 1
        // s after it is 2.
        Run(GameDefine.perAutoSaveTime - 1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Player.Gem"));
        Run(2f);
        Assert.Equal(2, PlayerPrefs.GetInt("Player.Gem"));

        // With autosave off, two whole periods pass without a write.
        PlayerPrefs.SetString("AutoSaveOn", "no");
        GameData.Player.Gem = 3;
        Run(GameDefine.perAutoSaveTime * 2 + 1f);
        Assert.Equal(2, PlayerPrefs.GetInt("Player.Gem"));
    }

    private static string Snapshot()
    {
        // Fields must be included, otherwise public fields of the save classes would not be
        // compared.
        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        return JsonSerializer.Serialize(new object[] { GameData.Player, GameData.World, GameData.Npc, GameData.Lab, GameData.News, GameData.Npcs }, options);
    }

    [Fact]
    public void EveryArrayOfTheSaveComesBackThroughPlayerPrefsX()
    {
        StartPlanet();
        GameData.Player.EventRecord.Add("gone");
        GameData.Save();
        // Emptied after a save: the old entries must not come back.
        GameData.Player.EventRecord.Clear();
        GameLogic.CreateNpc(0);
        GameLogic.CreateNpc(3);
        // An id of -1, strings with '|' and a newline, long.MaxValue and a fractional float must
        // all come back unchanged.
        GameData.Npcs.Add(-1);
        GameData.Npc.Talent[2][1] = 7;
        GameData.Npc.Ability[0] = 0.1f;
        GameData.Player.Name = "a|b\nc";
        GameData.Player.LabBuild_Time[3] = "finish";
        GameData.World.CompanyName[2] = "x|y\nz";
        GameData.World.CompanyPrice[1] = long.MaxValue;
        GameData.World.HumanReplyExp[4] = 2.5f;
        GameData.Player.BattleRecord[3] = 1;
        string before = Snapshot();

        GameData.Save();
        PlayerPrefs.Reload();
        GameData.Load();
        Assert.Equal(before, Snapshot());
    }

    [Fact]
    public void EveryStringIdOfTheCodeAndTablesHasTextInEveryLanguage()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "src", "LanguageBase.cs"))) dir = Path.GetDirectoryName(dir);
        HashSet<int> ids = new HashSet<int>();
        foreach (string file in Directory.GetFiles(Path.Combine(dir, "src"), "*.cs"))
        {
            string code = File.ReadAllText(file);
            // Only GetString calls with a literal number are matched; ids computed at run time
            // come from the table fields below.
            foreach (Match m in Regex.Matches(code, @"GetString\s*\(\s*(\d+)\s*\)")) ids.Add(int.Parse(m.Groups[1].Value));
            // A message written in the code is in one language only.
            Assert.DoesNotMatch(@"System(Msg|Tip)\w*\(""", code);
        }
        // Table columns of string ids; CompanyId and StartId are indexes, and 0 or below means none.
        List<FieldInfo> fields = typeof(GameConfig).GetNestedTypes().SelectMany(t => t.GetFields())
            .Where(f => f.Name.EndsWith("Id") && f.Name != "CompanyId" && f.Name != "StartId").ToList();
        fields.Add(typeof(GameDefine).GetField("NpcStateNameId"));
        fields.Add(typeof(GameDefine).GetField("CompanyPostInfoId"));
        foreach (FieldInfo f in fields)
        {
            object value = f.GetValue(null);
            if (value is int one) ids.Add(one);
            else if (value is int[] many) ids.UnionWith(many);
        }
        // Zero and negative values mean no string and are dropped.
        ids.RemoveWhere(id => id <= 0);
        Assert.True(ids.Count > 200);

        List<string> missing = new List<string>();
        for (int lang = 0; lang < 3; lang++)
        {
            LanguageBase.SetLanguage(lang);
            foreach (int id in ids)
            {
                string text = LanguageBase.GetString(id);
                // An empty text or the "#id" form counts as missing.
                if (string.IsNullOrEmpty(text) || text == "#" + id) missing.Add(lang + ":" + id);
            }
        }
        Assert.Empty(missing);
    }

    [Fact]
    public void MoneyAndGemsStayWithinTheirCapsAndTheMoneyScaleStopsAtItsLastYear()
    {
        StartPlanet();
        // A new save starts at the money cap, so adding 1 keeps maxMoney and subtracting 100 gives
        // maxMoney - 100.
        GameData.SetMoney(1);
        Assert.Equal(GameDefine.maxMoney, GameData.Player.Money);
        GameData.SetMoney(-100);
        Assert.Equal(GameDefine.maxMoney - 100, GameData.Player.Money);
        // A loss larger than the money stops at 0, and a gain past the cap stops at maxMoney.
        GameData.SetMoney_L(-2 * GameDefine.maxMoney);
        Assert.Equal(0, GameData.Player.Money);
        GameData.SetMoney_L(GameDefine.maxMoney + 5);
        Assert.Equal(GameDefine.maxMoney, GameData.Player.Money);

        // At the gem cap a huge gain must not wrap the int.
        GameData.SetGem(int.MaxValue);
        Assert.Equal(GameDefine.maxGem, GameData.Player.Gem);
        // Losing more than the cap stops at 0.
        GameData.SetGem(-GameDefine.maxGem - 5);
        Assert.Equal(0, GameData.Player.Gem);
        GameData.SetGem(7);
        Assert.Equal(7, GameData.Player.Gem);

        GameData.World.Time[0] = GameDefine.worldStartTime[0] + 2;
        // The money scale is indexed by years since the start year: 2 years gives index 2. 500
        // years stops at the last entry.
        Assert.Equal(GameDefine.MoneyScale[2], GameData.GetMoneyScale());
        GameData.World.Time[0] = GameDefine.worldStartTime[0] + 500;
        Assert.Equal(GameDefine.MoneyScale[GameDefine.MoneyScale.Length - 1], GameData.GetMoneyScale());
    }

    [Fact]
    public void ReplyLevelsFollowTheirLinesAndGoalProgressLeavesOutTheRepairGoals()
    {
        StartPlanet();
        float[] line = GameConfig.Human.HumanReplyLine;
        // Level L runs from line L-1 to line L, as UI_Outside's progress bar reads it.
        GameData.SetHumanReplyExp(1, line[0]);
        Assert.Equal(1, GameData.World.HumanReplyLevel[1]);
        GameData.SetHumanReplyExp(1, line[1] - line[0] - 0.1f);
        Assert.Equal(1, GameData.World.HumanReplyLevel[1]);
        GameData.SetHumanReplyExp(1, 0.1f);
        Assert.Equal(2, GameData.World.HumanReplyLevel[1]);
        GameData.SetHumanReplyExp(1, 1000f);
        // A large gain stops at the top level, the last index of the line table.
        Assert.Equal(line.Length - 1, GameData.World.HumanReplyLevel[1]);
        // Exp never goes below 0, so one line's worth raises it again.
        GameData.SetHumanReplyExp(1, -5000f);
        Assert.Equal(0, GameData.World.HumanReplyLevel[1]);
        GameData.SetHumanReplyExp(1, line[0]);
        Assert.Equal(1, GameData.World.HumanReplyLevel[1]);
        Assert.Equal(0, GameData.World.HumanReplyLevel[0]);

        List<int> goal = GameData.Player.Goal;
        int repair1 = GameDefine.NeedRepair_GoalIndex01, repair2 = GameDefine.NeedRepair_GoalIndex02;
        // Only the two repair goals are done, and they are not counted, so the progress is 0.
        goal[repair1] = 2;
        goal[repair2] = 2;
        Assert.Equal(0f, GameData.GetAllGoalProgress());
        for (int i = 0; i < goal.Count; i++) goal[i] = 2;
        goal[0] = 1;
        // All goals are done except goal 0. The counted goals are Count - 2, of which Count - 3
        // are done: with 12 goals that is 9/10.
        Assert.Equal((goal.Count - 3f) / (goal.Count - 2f), GameData.GetAllGoalProgress(), 5);
        goal[0] = 2;
        goal[repair1] = 0;
        goal[repair2] = 0;
        // Repair goals left at 0 do not lower the progress.
        Assert.Equal(1f, GameData.GetAllGoalProgress());
    }
}
