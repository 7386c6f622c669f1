using System;
using System.Collections.Generic;
using System.Globalization;
using Data;
using UnityEngine;

/// <summary>
/// The save: every value the game keeps between runs, with the helpers that change them within
/// their limits. Load() runs before any other script reads it.
/// </summary>
public class GameData
{
    public static PlayerData Player;
    public static WorldData World;
    public static NpcData Npc;
    public static LabData Lab;
    public static NewsData News;
    //robot ids; -1 is an empty slot
    public static List<int> Npcs;

    //time stamps are written and read in this format everywhere
    private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
    // Separator of saved string lists: player names and news texts may hold a newline, the
    // PlayerPrefsX default.
    private const char StringSeparator = '\u001F';

    /// <summary>
    /// Reads the save, or makes and saves a new game when there is none.
    /// </summary>
    public static void Load()
    {
        if (PlayerPrefs.GetString("DearPlayer") != "yes")
        {
            NewSave();
            Save();
            return;
        }
        Player = new PlayerData();
        World = new WorldData();
        Npc = new NpcData();
        Lab = new LabData();
        News = new NewsData();
        Sync(false);
    }

    /// <summary>
    /// Writes every field, then marks the save as present.
    /// </summary>
    public static void Save()
    {
        Sync(true);
        PlayerPrefs.SetString("DearPlayer", "yes");
    }

    private static void NewSave()
    {
        int races = GameConfig.Race.NameId.Length;
        int zones = GameConfig.Work.TypeNameId.Length;
        int labs = GameConfig.Lab.NameId.Length;
        int companies = GameConfig.Company.Price.Length;

        Player = new PlayerData();
        Player.Money = GameDefine.startMoney;
        Player.Gem = GameDefine.startGem;
        Player.CurShare = 100;
        Player.TaxFactor = 0.1f;
        Player.AllDone = 2;
        Player.AwardLeftTime = -1;
        Player.IsViewAD_ReduceProduceTime = -1;
        Player.IsViewAD_ReduceResearchTime = -1;
        Player.PartnerRace = -1;
        Player.PlayerRace = -1;
        Player.Name = LanguageBase.GetString(GameConfig.Player.NameId);
        Player.Chou_Time = "";
        Player.LeaveGame_Time = "";
        Player.ProduceNpc_Time = "";
        Player.RobotNoError = "";
        Player.BattleRecord = new int[races];
        Player.RaceRelationship = (int[])GameConfig.Race.Relationship.Clone();
        Player.LabBuildId = Filled(labs, -1);
        Player.LabBuild_Time = Filled(GameConfig.LabDevice.Cost.Length, "");
        Player.EarnUnlock = new List<int>(new int[GameConfig.Earn.Cost.Length]);
        Player.EarnUnlock[0] = 1;
        Player.TechUnlock = new List<int>(new int[GameConfig.Technology.EffectType.Length]);
        Player.Goal = new List<int>(new int[GameConfig.Goal.Type.Length]);
        Player.EventRecord = new List<string>();

        World = new WorldData();
        World.Time = (int[])GameDefine.worldStartTime.Clone();
        // The planet game sets its start year when it begins; until then it is the world's first year.
        World.Game2StartYear = World.Time[0];
        World.RaceArmy = (int[])GameConfig.Race.Army.Clone();
        World.RaceFighting = (int[])GameConfig.Race.Fighting.Clone();
        World.OtherRaceID = new List<int>();
        World.CompanyPrice = new List<long>(GameConfig.Company.Price);
        World.CompanyBonus = new int[companies];
        World.CompanyBuyProgress = new float[companies];
        World.CompanyRobotState = new int[companies];
        World.CompanyRobotId = Filled(companies, -1);
        World.CompanyRobotGetSharesCount = new int[companies];
        World.CompanyReduceTime = new int[companies];
        World.GetCompanyBlackAward = new int[companies];
        World.CompanyInterviewRobotId = Filled(companies, -1);
        World.CompanyName = Filled(companies, "");
        World.StartGetCompanyBlackTechTime = Filled(companies, "");
        World.StartIntoCompanyLeaderTime = Filled(companies, "");
        World.WorkIncome = new int[zones];
        World.HumanReplyLevel = new int[zones];
        World.HumanReplyExp = new float[zones];
        World.HumanDealCostFactor = Filled(zones, 1f);
        World.HumanDealTime = Filled(zones, "");

        Npc = new NpcData();
        Npc.Name = new List<string>();
        Npc.StartWork_Time = new List<string>();
        Npc.PrefabId = new List<int>();
        Npc.State = new List<int>();
        Npc.WorkState = new List<int>();
        Npc.WorkId = new List<int>();
        Npc.WorkPlaceId = new List<int>();
        Npc.Lab = new List<int>();
        Npc.ErrorState = new List<int>();
        Npc.CompanyId = new List<int>();
        Npc.CompanyPostId = new List<int>();
        Npc.CompanySalary = new List<int>();
        Npc.curEnergy = new List<int>();
        Npc.maxEnergy = new List<int>();
        Npc.Lab0Studied = new List<int>();
        Npc.Lab1Studied = new List<int>();
        Npc.Lab2Studied = new List<int>();
        Npc.WorkIncome = new List<int>();
        Npc.Ability = new List<float>();
        Npc.Consciousness = new List<float>();
        Npc.Talent = new List<List<int>>();
        Npc.TalentExp = new List<List<int>>();
        for (int type = 0; type < zones; type++)
        {
            Npc.Talent.Add(new List<int>());
            Npc.TalentExp.Add(new List<int>());
        }

        Lab = new LabData();
        Lab.NpcId = Filled(labs, -1);
        Lab.Ashcan = new int[labs];

        News = new NewsData();
        News.Info = new List<string>();
        News.CreateTime = new List<string>();
        News.State = new List<int>();
        News.EffectType = new List<int>();
        News.Effect = new List<int>();
        News.EffectiveTime = new List<float>();

        Npcs = new List<int>();
    }

    /// <summary>
    /// One line per field, used both ways so that Save and Load cannot drift apart: save = true
    /// writes each field under its key, false reads it back. Keys are "Class.Field".
    /// </summary>
    private static void Sync(bool save)
    {
        PlayerData p = Player;
        Sync(save, "Player.Money", ref p.Money);
        Sync(save, "Player.LastYearMoney", ref p.LastYearMoney);
        Sync(save, "Player.MonthMoney", ref p.MonthMoney);
        Sync(save, "Player.Energy", ref p.Energy);
        Sync(save, "Player.TempEnergy", ref p.TempEnergy);
        Sync(save, "Player.Gem", ref p.Gem);
        Sync(save, "Player.AllGem", ref p.AllGem);
        Sync(save, "Player.KillArmy", ref p.KillArmy);
        Sync(save, "Player.CurShare", ref p.CurShare);
        Sync(save, "Player.TaxFactor", ref p.TaxFactor);
        Sync(save, "Player.AllDone", ref p.AllDone);
        Sync(save, "Player.AwardLeftTime", ref p.AwardLeftTime);
        Sync(save, "Player.IsViewAD_ReduceProduceTime", ref p.IsViewAD_ReduceProduceTime);
        Sync(save, "Player.IsViewAD_ReduceResearchTime", ref p.IsViewAD_ReduceResearchTime);
        Sync(save, "Player.PartnerRace", ref p.PartnerRace);
        Sync(save, "Player.PartnerLeftTime", ref p.PartnerLeftTime);
        Sync(save, "Player.PlayerRace", ref p.PlayerRace);
        Sync(save, "Player.CurEvnetId", ref p.CurEvnetId);
        Sync(save, "Player.GuideTipIndex", ref p.GuideTipIndex);
        Sync(save, "Player.IsFirstRobotGotoWork", ref p.IsFirstRobotGotoWork);
        Sync(save, "Player.IsProduceNpc", ref p.IsProduceNpc);
        Sync(save, "Player.GetFocusAward", ref p.GetFocusAward);
        Sync(save, "Player.BuyCompanyNum", ref p.BuyCompanyNum);
        Sync(save, "Player.UnlockTechNum", ref p.UnlockTechNum);
        Sync(save, "Player.NotPayTaxCount", ref p.NotPayTaxCount);
        Sync(save, "Player.PayTaxCount", ref p.PayTaxCount);
        Sync(save, "Player.Name", ref p.Name);
        Sync(save, "Player.Chou_Time", ref p.Chou_Time);
        Sync(save, "Player.LeaveGame_Time", ref p.LeaveGame_Time);
        Sync(save, "Player.ProduceNpc_Time", ref p.ProduceNpc_Time);
        Sync(save, "Player.RobotNoError", ref p.RobotNoError);
        Sync(save, "Player.BattleRecord", ref p.BattleRecord);
        Sync(save, "Player.RaceRelationship", ref p.RaceRelationship);
        Sync(save, "Player.LabBuildId", ref p.LabBuildId);
        Sync(save, "Player.LabBuild_Time", ref p.LabBuild_Time);
        Sync(save, "Player.EarnUnlock", ref p.EarnUnlock);
        Sync(save, "Player.TechUnlock", ref p.TechUnlock);
        Sync(save, "Player.Goal", ref p.Goal);
        Sync(save, "Player.EventRecord", ref p.EventRecord);

        WorldData w = World;
        Sync(save, "World.Time", ref w.Time);
        Sync(save, "World.Game2StartYear", ref w.Game2StartYear);
        Sync(save, "World.RaceArmy", ref w.RaceArmy);
        Sync(save, "World.RaceFighting", ref w.RaceFighting);
        Sync(save, "World.OtherRaceID", ref w.OtherRaceID);
        Sync(save, "World.CompanyPrice", ref w.CompanyPrice);
        Sync(save, "World.CompanyBonus", ref w.CompanyBonus);
        Sync(save, "World.CompanyBuyProgress", ref w.CompanyBuyProgress);
        Sync(save, "World.CompanyRobotState", ref w.CompanyRobotState);
        Sync(save, "World.CompanyRobotId", ref w.CompanyRobotId);
        Sync(save, "World.CompanyRobotGetSharesCount", ref w.CompanyRobotGetSharesCount);
        Sync(save, "World.CompanyReduceTime", ref w.CompanyReduceTime);
        Sync(save, "World.GetCompanyBlackAward", ref w.GetCompanyBlackAward);
        Sync(save, "World.CompanyInterviewRobotId", ref w.CompanyInterviewRobotId);
        Sync(save, "World.CompanyName", ref w.CompanyName);
        Sync(save, "World.StartGetCompanyBlackTechTime", ref w.StartGetCompanyBlackTechTime);
        Sync(save, "World.StartIntoCompanyLeaderTime", ref w.StartIntoCompanyLeaderTime);
        Sync(save, "World.WorkIncome", ref w.WorkIncome);
        Sync(save, "World.HumanReplyLevel", ref w.HumanReplyLevel);
        Sync(save, "World.HumanReplyExp", ref w.HumanReplyExp);
        Sync(save, "World.HumanDealCostFactor", ref w.HumanDealCostFactor);
        Sync(save, "World.HumanDealTime", ref w.HumanDealTime);

        NpcData n = Npc;
        Sync(save, "Npc.Name", ref n.Name);
        Sync(save, "Npc.StartWork_Time", ref n.StartWork_Time);
        Sync(save, "Npc.PrefabId", ref n.PrefabId);
        Sync(save, "Npc.State", ref n.State);
        Sync(save, "Npc.WorkState", ref n.WorkState);
        Sync(save, "Npc.WorkId", ref n.WorkId);
        Sync(save, "Npc.WorkPlaceId", ref n.WorkPlaceId);
        Sync(save, "Npc.Lab", ref n.Lab);
        Sync(save, "Npc.ErrorState", ref n.ErrorState);
        Sync(save, "Npc.CompanyId", ref n.CompanyId);
        Sync(save, "Npc.CompanyPostId", ref n.CompanyPostId);
        Sync(save, "Npc.CompanySalary", ref n.CompanySalary);
        Sync(save, "Npc.curEnergy", ref n.curEnergy);
        Sync(save, "Npc.maxEnergy", ref n.maxEnergy);
        Sync(save, "Npc.Lab0Studied", ref n.Lab0Studied);
        Sync(save, "Npc.Lab1Studied", ref n.Lab1Studied);
        Sync(save, "Npc.Lab2Studied", ref n.Lab2Studied);
        Sync(save, "Npc.WorkIncome", ref n.WorkIncome);
        Sync(save, "Npc.Ability", ref n.Ability);
        Sync(save, "Npc.Consciousness", ref n.Consciousness);
        Sync(save, "Npc.Talent", ref n.Talent);
        Sync(save, "Npc.TalentExp", ref n.TalentExp);

        LabData l = Lab;
        Sync(save, "Lab.NpcId", ref l.NpcId);
        Sync(save, "Lab.Ashcan", ref l.Ashcan);

        NewsData s = News;
        Sync(save, "News.Info", ref s.Info);
        Sync(save, "News.CreateTime", ref s.CreateTime);
        Sync(save, "News.State", ref s.State);
        Sync(save, "News.EffectType", ref s.EffectType);
        Sync(save, "News.Effect", ref s.Effect);
        Sync(save, "News.EffectiveTime", ref s.EffectiveTime);

        Sync(save, "Npcs", ref Npcs);
    }

    private static void Sync(bool save, string key, ref int value)
    {
        if (save) PlayerPrefs.SetInt(key, value);
        else value = PlayerPrefs.GetInt(key);
    }

    private static void Sync(bool save, string key, ref float value)
    {
        if (save) PlayerPrefs.SetFloat(key, value);
        else value = PlayerPrefs.GetFloat(key);
    }

    private static void Sync(bool save, string key, ref string value)
    {
        if (save) PlayerPrefs.SetString(key, value);
        else value = PlayerPrefs.GetString(key);
    }

    //longs do not fit PlayerPrefs' int, so they are kept as text
    private static void Sync(bool save, string key, ref long value)
    {
        if (save) PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
        else value = ParseLong(PlayerPrefs.GetString(key));
    }

    // The PlayerPrefsX setters write nothing for an empty array, so an empty one deletes its key
    // instead; the getters give an empty array for a missing key.
    private static void Sync(bool save, string key, ref int[] value)
    {
        if (save)
        {
            if (!PlayerPrefsX.SetIntArray(key, value)) PlayerPrefs.DeleteKey(key);
        }
        else value = PlayerPrefsX.GetIntArray(key);
    }

    private static void Sync(bool save, string key, ref float[] value)
    {
        if (save)
        {
            if (!PlayerPrefsX.SetFloatArray(key, value)) PlayerPrefs.DeleteKey(key);
        }
        else value = PlayerPrefsX.GetFloatArray(key);
    }

    private static void Sync(bool save, string key, ref string[] value)
    {
        if (save)
        {
            if (!PlayerPrefsX.SetStringArray(key, StringSeparator, value)) PlayerPrefs.DeleteKey(key);
        }
        else value = PlayerPrefsX.GetStringArray(key, StringSeparator);
    }

    private static void Sync(bool save, string key, ref List<int> value)
    {
        int[] array = save ? value.ToArray() : null;
        Sync(save, key, ref array);
        if (!save) value = new List<int>(array);
    }

    private static void Sync(bool save, string key, ref List<float> value)
    {
        float[] array = save ? value.ToArray() : null;
        Sync(save, key, ref array);
        if (!save) value = new List<float>(array);
    }

    private static void Sync(bool save, string key, ref List<string> value)
    {
        string[] array = save ? value.ToArray() : null;
        Sync(save, key, ref array);
        if (!save) value = new List<string>(array);
    }

    //a list of longs is kept as a list of texts
    private static void Sync(bool save, string key, ref List<long> value)
    {
        string[] array = null;
        if (save) array = value.ConvertAll(v => v.ToString(CultureInfo.InvariantCulture)).ToArray();
        Sync(save, key, ref array);
        if (!save) value = new List<string>(array).ConvertAll(ParseLong);
    }

    //one inner list per work type, each under "key<type>", with the number of types under "key"
    private static void Sync(bool save, string key, ref List<List<int>> value)
    {
        int count = save ? value.Count : 0;
        Sync(save, key, ref count);
        if (!save) value = new List<List<int>>();
        for (int i = 0; i < count; i++)
        {
            List<int> inner = save ? value[i] : null;
            Sync(save, key + i, ref inner);
            if (!save) value.Add(inner);
        }
    }

    private static long ParseLong(string text)
    {
        long value;
        long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    private static T[] Filled<T>(int length, T value)
    {
        T[] array = new T[length];
        for (int i = 0; i < length; i++) array[i] = value;
        return array;
    }

    public static void SetMoney(int num)
    {
        SetMoney_L(num);
    }

    /// <summary>
    /// Adds money (negative spends), kept within 0..maxMoney.
    /// </summary>
    public static void SetMoney_L(long num)
    {
        Player.Money = Math.Max(0, Math.Min(GameDefine.maxMoney, Player.Money + num));
        // The popup shows the amount earned, even when the cap keeps the balance from rising.
        if (num > 0)
        {
            GameLogic2.PlayUIAni(1, (int)Math.Min(num, int.MaxValue), GameLogic.IsGetBigMoney);
        }
    }

    /// <summary>
    /// Adds gems (negative spends), kept within 0..maxGem; summed as long so the cap cannot wrap.
    /// </summary>
    public static void SetGem(int num)
    {
        Player.Gem = (int)Math.Max(0L, Math.Min(GameDefine.maxGem, (long)Player.Gem + num));
        // As with money, the popup shows the amount granted.
        if (num > 0)
        {
            GameLogic2.PlayUIAni(2, num, false);
        }
    }

    //total gems ever granted
    public static void SetAllGem(int num)
    {
        Player.AllGem = (int)Math.Min(int.MaxValue, (long)Player.AllGem + num);
    }

    public static void SetEnergy(int num)
    {
        SetEnergy_L(num);
    }

    public static void SetEnergy_L(long num)
    {
        Player.Energy = Math.Max(0, Math.Min(GameDefine.Player_maxEnergy, Player.Energy + num));
    }

    public static void SetTempEnergy(int num)
    {
        Player.TempEnergy = Math.Max(0, Math.Min(GameDefine.Player_maxTempEnergy, Player.TempEnergy + num));
    }

    //the enemy army killed in the current battle
    public static void SetKillArmy(int num)
    {
        Player.KillArmy = num;
    }

    public static void SetMonthMoney(int num)
    {
        Player.MonthMoney += num;
    }

    public static float GetMoneyScale()
    {
        return ScaleByYears(GameDefine.MoneyScale, World.Time[0] - GameDefine.worldStartTime[0]);
    }

    public static float GetDevelopScale1()
    {
        return ScaleByYears(GameDefine.DevelopScale1, World.Time[0] - World.Game2StartYear);
    }

    public static float GetDevelopScale2()
    {
        return ScaleByYears(GameDefine.DevelopScale2, World.Time[0] - World.Game2StartYear);
    }

    //one entry per year, the last one holding for every later year
    private static float ScaleByYears(float[] scale, int years)
    {
        return scale[Math.Max(0, Math.Min(scale.Length - 1, years))];
    }

    /// <summary>
    /// The name the player gave the company, else its name from the table.
    /// </summary>
    public static string GetCompanyName(int company)
    {
        if (World.CompanyName[company] != "")
        {
            return World.CompanyName[company];
        }
        return LanguageBase.GetString(GameConfig.Company.NameId[company]);
    }

    /// <summary>
    /// True when at least count of the robot's talents are at level or above.
    /// </summary>
    public static bool IsNpcTalentLvEnough(int npc, int count, int level)
    {
        int enough = 0;
        foreach (List<int> talent in Npc.Talent)
        {
            if (talent[npc] >= level)
            {
                enough++;
            }
        }
        return enough >= count;
    }

    /// <summary>
    /// A company robot's salary: type 0 an engineer, 1 a leader, times a random factor.
    /// </summary>
    public static int GetNpcCompanyPay(int npc, int type)
    {
        int salary = type == 0 ? GameDefine.CompanyRobotSalary : GameDefine.CompanyRobotLeaderSalary;
        return (int)(salary * UnityEngine.Random.Range(GameDefine.NpcCompanyPayFactor[0], GameDefine.NpcCompanyPayFactor[1]));
    }

    /// <summary>
    /// Robots counted by State: [0] idle, [1] in a lab, [2] working outside, [3] at a company.
    /// </summary>
    public static int[] GetNpcNum()
    {
        int[] num = new int[GameDefine.NpcStateNameId.Length];
        foreach (int id in Npcs)
        {
            if (id > -1 && Npc.State[id] >= 0 && Npc.State[id] < num.Length)
            {
                num[Npc.State[id]]++;
            }
        }
        return num;
    }

    public static string GetTalentLv(int level)
    {
        return "Lv." + level;
    }

    public static void SetNpcCurEnergy(int npc, int num)
    {
        Npc.curEnergy[npc] = Math.Max(0, Math.Min(Npc.maxEnergy[npc], Npc.curEnergy[npc] + num));
    }

    public static void SetRaceRelationship(int race, int num)
    {
        Player.RaceRelationship[race] = Math.Max(0, Math.Min(GameDefine.maxRaceRelationship, Player.RaceRelationship[race] + num));
    }

    //one planet round is one world year
    public static void WorldTimeGo2()
    {
        World.Time[0]++;
    }

    /// <summary>
    /// Share of the goals claimed, 0..1; the two NeedRepair goals are left out.
    /// </summary>
    public static float GetAllGoalProgress()
    {
        int all = 0;
        int claimed = 0;
        for (int i = 0; i < Player.Goal.Count; i++)
        {
            if (i == GameDefine.NeedRepair_GoalIndex01 || i == GameDefine.NeedRepair_GoalIndex02)
            {
                continue;
            }
            all++;
            if (Player.Goal[i] == 2)
            {
                claimed++;
            }
        }
        return all == 0 ? 0f : (float)claimed / all;
    }

    //type 0 money, 1 gems, the order of AwardIconPath
    public static void GetAward(int type, int num)
    {
        if (type == 0)
        {
            SetMoney(num);
        }
        else if (type == 1)
        {
            SetGem(num);
        }
    }

    /// <summary>
    /// Adds to a zone's residents' reply exp (not below 0) and sets the level it has reached.
    /// </summary>
    public static void SetHumanReplyExp(int zone, float num)
    {
        World.HumanReplyExp[zone] = Math.Max(0f, World.HumanReplyExp[zone] + num);
        int level = 0;
        for (int k = 0; k < GameConfig.Human.HumanReplyLine.Length; k++)
        {
            // level L runs from line L-1 to line L, as UI_Outside's progress bar reads it
            if (World.HumanReplyExp[zone] >= GameConfig.Human.HumanReplyLine[k])
            {
                level = k + 1;
            }
        }
        World.HumanReplyLevel[zone] = Math.Min(level, GameConfig.Human.HumanReplyLine.Length - 1);
    }

    /// <summary>
    /// A deal within HumanDealAddCostTime of the zone's last one raises its cost factor, a later one
    /// resets it to 1; then stamps the deal time.
    /// </summary>
    public static void SetHumanDealTime(int zone)
    {
        if (World.HumanDealTime[zone] == "" || GameLogic.GetRealTimeLong(World.HumanDealTime[zone]) >= GameDefine.HumanDealAddCostTime)
        {
            World.HumanDealCostFactor[zone] = 1;
        }
        // every deal raises the factor, as UI_Outside tells "a recent deal raised prices"
        World.HumanDealCostFactor[zone] += GameDefine.HumanDealAddCostFactor;
        World.HumanDealTime[zone] = DateTime.Now.ToString(TimeFormat);
    }

    public static void SetLeaveGameTime()
    {
        Player.LeaveGame_Time = DateTime.Now.ToString(TimeFormat);
    }
}

namespace Data
{
    public class PlayerData
    {
        public long Money;
        public long LastYearMoney;
        //money earned this month, taxed at the month's end
        public long MonthMoney;
        public long Energy;
        //energy waiting to be collected
        public long TempEnergy;
        public int Gem;
        //total of gems granted (SetAllGem)
        public int AllGem;
        public int KillArmy;
        //the player's own share of the company, in percent
        public float CurShare;
        public float TaxFactor;
        //2 until the new-game flow has run, then 3
        public int AllDone;
        //reward chest countdown; -1 not started
        public int AwardLeftTime;
        //ad flags: -1 none, 0 ad under way, 1 granted
        public int IsViewAD_ReduceProduceTime;
        public int IsViewAD_ReduceResearchTime;
        //-1 no partner
        public int PartnerRace;
        public int PartnerLeftTime;
        //-1 until a race is chosen
        public int PlayerRace;
        public int CurEvnetId;
        public int GuideTipIndex;
        public int IsFirstRobotGotoWork;
        public int IsProduceNpc;
        public int GetFocusAward;
        public int BuyCompanyNum;
        public int UnlockTechNum;
        public int NotPayTaxCount;
        public int PayTaxCount;
        public string Name;
        //time stamps "yyyy-MM-dd HH:mm:ss", "" unset
        public string Chou_Time;
        public string LeaveGame_Time;
        public string ProduceNpc_Time;
        public string RobotNoError;
        //per race: 1 once fought this round
        public int[] BattleRecord;
        //per race
        public int[] RaceRelationship;
        //per lab: the device being built, -1 none
        public int[] LabBuildId;
        //per lab device: "" unset, "finish" built, else the build's start stamp
        public string[] LabBuild_Time;
        //per earn option: 1 unlocked
        public List<int> EarnUnlock;
        //per technology: 1 gained, 2 shown by a company bought half way
        public List<int> TechUnlock;
        //per goal: 0 open, 1 claimable, 2 claimed
        public List<int> Goal;
        public List<string> EventRecord;
    }

    public class WorldData
    {
        //year, month, day, hour, minute
        public int[] Time;
        public int Game2StartYear;
        //per race
        public int[] RaceArmy;
        public int[] RaceFighting;
        //the races other than the player's, in display order
        public List<int> OtherRaceID;
        //per company
        public List<long> CompanyPrice;
        public int[] CompanyBonus;
        public float[] CompanyBuyProgress;
        public int[] CompanyRobotState;
        //-1 no agent
        public int[] CompanyRobotId;
        public int[] CompanyRobotGetSharesCount;
        //0 none, 1 cut by an ad, 2 finished with gems
        public int[] CompanyReduceTime;
        //0 none, 2 claimable, 1 claimed
        public int[] GetCompanyBlackAward;
        //the robot that last failed the interview, -1 none
        public int[] CompanyInterviewRobotId;
        //"" keeps the table name
        public string[] CompanyName;
        public string[] StartGetCompanyBlackTechTime;
        public string[] StartIntoCompanyLeaderTime;
        //per outside zone
        public int[] WorkIncome;
        public int[] HumanReplyLevel;
        public float[] HumanReplyExp;
        public float[] HumanDealCostFactor;
        public string[] HumanDealTime;
    }

    /// <summary>
    /// Parallel lists indexed by robot id.
    /// </summary>
    public class NpcData
    {
        public List<string> Name;
        public List<string> StartWork_Time;
        public List<int> PrefabId;
        //0 idle, 1 in a lab, 2 working outside, 3 at a company
        public List<int> State;
        public List<int> WorkState;
        //the outside zone, -1 none
        public List<int> WorkId;
        public List<int> WorkPlaceId;
        public List<int> Lab;
        //0 none, 1 or 2 an error
        public List<int> ErrorState;
        public List<int> CompanyId;
        public List<int> CompanyPostId;
        public List<int> CompanySalary;
        public List<int> curEnergy;
        public List<int> maxEnergy;
        public List<int> Lab0Studied;
        public List<int> Lab1Studied;
        public List<int> Lab2Studied;
        public List<int> WorkIncome;
        public List<float> Ability;
        public List<float> Consciousness;
        //[work type][robot id]
        public List<List<int>> Talent;
        public List<List<int>> TalentExp;
    }

    public class LabData
    {
        //per lab: its robot, -1 none
        public int[] NpcId;
        //per lab: rubbish waiting to be cleaned
        public int[] Ashcan;
    }

    /// <summary>
    /// Parallel lists, one index per news item.
    /// </summary>
    public class NewsData
    {
        public List<string> Info;
        public List<string> CreateTime;
        public List<int> State;
        public List<int> EffectType;
        public List<int> Effect;
        public List<float> EffectiveTime;
    }
}
