using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏逻辑: the company layer's controller (robots, labs, outside work, companies, goals and the
/// world calendar). The clock, the UI root, the cover and the ads belong to GameLogic2.
/// </summary>
public class GameLogic : MonoBehaviour
{
    //机器人物体的父节点
    public static Transform Npc;
    //打开的界面数量(UI_Blur)
    public static int OpenUICount = 0;
    //面试结果
    public static bool InterviewSuccess = false;
    //赚钱暴击
    public static bool IsEarnBig = false;
    //金钱大动画
    public static bool IsGetBigMoney = false;

    //时间计时
    private float timekeeping;
    //npc精力计时
    private float npcEnergyTime;
    //自动保存计时
    private float autoSaveTime;
    //摄像机移动
    private float cameraTargetY;
    private float cameraSpeed;
    private bool cameraMoving = false;

    private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

    #region 消息
    /// <summary>
    /// 系统消息 (the "sysmsg" object, so it works in the menu too)
    /// </summary>
    public static void SystemMsg(string msg)
    {
        GameObject.Find("sysmsg").GetComponent<SystemMsg>().Msg(msg, false);
    }
    public static void SystemMsg_Big(string msg)
    {
        GameObject.Find("sysmsg").GetComponent<SystemMsg>().Msg(msg, true);
    }
    /// <summary>
    /// 系统提示
    /// </summary>
    public static void SystemTip(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().ShowTip(tip, false);
    }
    public static void SystemTip_News(string tip)
    {
        GameObject.Find("Game").GetComponent<SystemTip>().ShowTip(tip, true);
    }
    #endregion

    #region 时间和文字
    /// <summary>
    /// Seconds since a "yyyy-MM-dd HH:mm:ss" stamp; 0 for "" or any other text such as "finish".
    /// </summary>
    public static float GetRealTimeLong(string time)
    {
        DateTime start;
        // Parsed with the culture the stamps are written with (DateTime.Now.ToString).
        if (!DateTime.TryParseExact(time, TimeFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out start))
        {
            return 0f;
        }
        return (float)(DateTime.Now - start).TotalSeconds;
    }
    /// <summary>
    /// 倒计时 "HH:mm:ss"; a negative time shows as zero.
    /// </summary>
    public static string GetCountdown(float seconds)
    {
        int s = (int)Mathf.Max(0f, seconds);
        return string.Format("{0:00}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
    }
    /// <summary>
    /// 花费颜色: the cost is whichever of cost and costL is not -1; type 0 money, 1 gems.
    /// </summary>
    public static void ColorCost(int cost, long costL, int type, GameObject obj)
    {
        long need = cost != -1 ? cost : costL;
        long have = type == 0 ? GameData.Player.Money : GameData.Player.Gem;
        obj.GetComponent<Text>().color = have < need ? GameDefine.Text_CostNotEnough : GameDefine.Text_CostNormal;
    }
    /// <summary>
    /// 金钱颜色: the number in the text picks a Text_Money colour by its size.
    /// </summary>
    public static void ColorMoney(GameObject obj)
    {
        long money;
        if (!long.TryParse(obj.GetComponent<Text>().text, out money))
        {
            money = 0;
        }
        // one colour step per hundredfold from a million up (1e6, 1e8, 1e10, 1e12)
        int index = 0;
        for (long line = 1000000; index < GameDefine.Text_Money.Length - 1 && money >= line; line *= 100)
        {
            index++;
        }
        obj.GetComponent<Text>().color = GameDefine.Text_Money[index];
    }
    #endregion

    #region 界面
    /// <summary>
    /// 音乐开关
    /// </summary>
    public static void MusicInit()
    {
        GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute = PlayerPrefs.GetString("MusicOn") != "yes";
    }
    /// <summary>
    /// 显示主界面按钮
    /// </summary>
    public static void ShowMainUIBtns(bool show)
    {
        GameLogic2.GameUI.Find("function").gameObject.SetActive(show);
        GameLogic2.GameUI.Find("function2").gameObject.SetActive(show);
    }
    /// <summary>
    /// 显示资讯栏
    /// </summary>
    public static void ShowInformation(bool show)
    {
        GameLogic2.GameUI.Find("information").gameObject.SetActive(show);
    }
    /// <summary>
    /// 刷新主界面的公司: name, a bonus waiting, bought.
    /// </summary>
    public static void RefreshCompany()
    {
        for (int c = 0; c < GameData.World.CompanyPrice.Count; c++)
        {
            Transform entry = GameLogic2.GameUI.Find("companies/company" + c);
            entry.Find("name").GetComponent<Text>().text = GameData.GetCompanyName(c);
            entry.Find("bonus").gameObject.SetActive(GameData.World.CompanyBonus[c] > 0);
            entry.Find("bonus/num").GetComponent<Text>().text = GameData.World.CompanyBonus[c].ToString();
            entry.Find("bought").gameObject.SetActive(IsBoughtCompany(c));
        }
    }
    /// <summary>
    /// 初始化界面 (after GameLogic2.Start has set GameUI)
    /// </summary>
    private void InitUI()
    {
        RefreshCompany();
        CheckShare();
        CheckGoal();
        CheckCanChou();
        if (GameData.Npcs.Count > GameDefine.UnlockWorldNeedBotNum)
        {
            GameLogic2.GameUI.Find("function2/btn_backtoworld/lock").gameObject.SetActive(false);
        }
    }
    #endregion

    #region 公司
    public static bool IsBoughtCompany(int company)
    {
        return GameData.World.CompanyBuyProgress[company] >= GameDefine.CompanyProgress;
    }
    public static bool CanGetHalfBlackTechEffect(int company)
    {
        return GameData.World.CompanyBuyProgress[company] >= GameDefine.HalfBlackTechCondition;
    }
    /// <summary>
    /// Time left of a company agent: type 0 the black-tech search, 1 the climb to leadership.
    /// </summary>
    public static float GetCompanyRobotLeftTime(int type, int company)
    {
        if (GameData.World.CompanyReduceTime[company] == 2)
        {
            return 0f;
        }
        float needtime = GameConfig.Company.GetBlackTechTime[company];
        string starttime = GameData.World.StartGetCompanyBlackTechTime[company];
        if (type == 1)
        {
            needtime = GameConfig.Company.IntoLeaderTime[company];
            starttime = GameData.World.StartIntoCompanyLeaderTime[company];
        }
        // the ad cuts the whole time by the factor, as the production ad does
        if (GameData.World.CompanyReduceTime[company] == 1)
        {
            needtime *= 1 - GameDefine.ReducedCompanyRobotNeedTimeFactor_AD;
        }
        return needtime - GetRealTimeLong(starttime);
    }
    /// <summary>
    /// 解锁科技效果: type 1 unlocks an earn option; the others are read where they apply.
    /// </summary>
    public static void UnlockTechEffect(int tech)
    {
        if (GameConfig.Technology.EffectType[tech] == 1)
        {
            GameData.Player.EarnUnlock[(int)GameConfig.Technology.Effect[tech]] = 1;
        }
    }
    /// <summary>
    /// 记录事件: a line dated by the world calendar in the company's record.
    /// </summary>
    public static void RecordEvent(int type, int param)
    {
        int[] t = GameData.World.Time;
        string info = "";
        // The code records type 6 only (a company's technology gained, param the company).
        if (type == 6)
        {
            info = string.Format(LanguageBase.GetString(603), GameData.GetCompanyName(param));
        }
        GameData.Player.EventRecord.Add(string.Format("{0}-{1:00}-{2:00} {3}", t[0], t[1], t[2], info));
    }
    /// <summary>
    /// 可以卖出的股份
    /// </summary>
    public static float GetPlayerLeftShare()
    {
        return Mathf.Max(0f, GameData.Player.CurShare - GameDefine.MinCurShare);
    }
    #endregion

    #region 目标
    /// <summary>
    /// Open goals whose progress is full become claimable; the goal button's tip shows while a
    /// listed goal can be claimed.
    /// </summary>
    public static void CheckGoal()
    {
        bool canget = false;
        for (int i = 0; i < GameData.Player.Goal.Count; i++)
        {
            // The NeedRepair goals are never listed, so they never become claimable.
            if (i == GameDefine.NeedRepair_GoalIndex01 || i == GameDefine.NeedRepair_GoalIndex02)
            {
                continue;
            }
            if (GameData.Player.Goal[i] == 0 && GetOneGoalProgress(i) >= 1f)
            {
                GameData.Player.Goal[i] = 1;
            }
            if (GameData.Player.Goal[i] == 1)
            {
                canget = true;
            }
        }
        GameLogic2.GameUI.Find("function/btn_goal/tip").gameObject.SetActive(canget);
    }
    /// <summary>
    /// A goal's measure over its target, at most 1: type 0 robots owned, 1 money, 2 companies
    /// bought, 3 technologies gained.
    /// </summary>
    public static float GetOneGoalProgress(int goal)
    {
        long measure = 0;
        int type = GameConfig.Goal.Type[goal];
        if (type == 0)
        {
            foreach (int id in GameData.Npcs)
            {
                if (id > -1)
                {
                    measure++;
                }
            }
        }
        else if (type == 1)
        {
            measure = GameData.Player.Money;
        }
        else if (type == 2)
        {
            measure = GameData.Player.BuyCompanyNum;
        }
        else if (type == 3)
        {
            measure = GameData.Player.UnlockTechNum;
        }
        return (float)Math.Min(1.0, (double)measure / GameConfig.Goal.Target[goal]);
    }
    /// <summary>
    /// Mean progress of the listed goals of a type.
    /// </summary>
    public static float GetGoalsProgress(int type)
    {
        float sum = 0f;
        int count = 0;
        for (int i = 0; i < GameConfig.Goal.Type.Length; i++)
        {
            if (GameConfig.Goal.Type[i] == type && i != GameDefine.NeedRepair_GoalIndex01 && i != GameDefine.NeedRepair_GoalIndex02)
            {
                sum += GetOneGoalProgress(i);
                count++;
            }
        }
        return count == 0 ? 0f : sum / count;
    }
    #endregion

    #region 机器人
    /// <summary>
    /// 创建机器人: appends one robot to every Npc list, puts it in the first empty lab (else idle)
    /// and spawns its object.
    /// </summary>
    public static void CreateNpc(int prefab)
    {
        int id = GameData.Npc.Name.Count;
        GameData.Npc.Name.Add(string.Format(LanguageBase.GetString(GameConfig.Npc.NameId[prefab]), id + 1));
        GameData.Npc.StartWork_Time.Add("");
        GameData.Npc.PrefabId.Add(prefab);
        GameData.Npc.WorkState.Add(-1);
        GameData.Npc.WorkId.Add(-1);
        GameData.Npc.WorkPlaceId.Add(-1);
        GameData.Npc.ErrorState.Add(0);
        GameData.Npc.CompanyId.Add(-1);
        GameData.Npc.CompanyPostId.Add(-1);
        GameData.Npc.CompanySalary.Add(0);
        GameData.Npc.curEnergy.Add(GameDefine.maxEnergy);
        GameData.Npc.maxEnergy.Add(GameDefine.maxEnergy);
        GameData.Npc.Lab0Studied.Add(0);
        GameData.Npc.Lab1Studied.Add(0);
        GameData.Npc.Lab2Studied.Add(0);
        GameData.Npc.WorkIncome.Add(0);
        GameData.Npc.Ability.Add(UnityEngine.Random.Range(GameDefine.NpcStartAbility[0], GameDefine.NpcStartAbility[1]));
        GameData.Npc.Consciousness.Add(0f);
        for (int type = 0; type < GameData.Npc.Talent.Count; type++)
        {
            GameData.Npc.Talent[type].Add(1);
            GameData.Npc.TalentExp[type].Add(0);
        }

        int lab = Array.IndexOf(GameData.Lab.NpcId, -1);
        GameData.Npc.Lab.Add(lab);
        GameData.Npc.State.Add(lab > -1 ? 1 : 0);
        if (lab > -1)
        {
            GameData.Lab.NpcId[lab] = id;
        }
        GameData.Npcs.Add(id);

        SpawnNpc(id);
    }
    /// <summary>
    /// 机器人物体: instantiates the robot's prefab under Npc, in its lab or, without one, on the
    /// ground floor.
    /// </summary>
    private static void SpawnNpc(int id)
    {
        GameObject npc = Instantiate(Resources.Load<GameObject>(GameConfig.Npc.prefabPath[GameData.Npc.PrefabId[id]]));
        npc.transform.SetParent(Npc, false);
        npc.GetComponent<OptionData>().ID = id;
        npc.GetComponent<Touch2D>().index = 1000 + id;
        npc.GetComponent<Touch2D>().Game = GameObject.Find("Game").transform;
        PlaceNpc(npc.transform, GameData.Npc.Lab[id]);
        // A robot saved broken shows its error pose again.
        if (GameData.Npc.ErrorState[id] > 0)
        {
            npc.GetComponent<RoleAni>().STATE_ERROR = 1;
        }
        npc.SetActive(true);
    }
    /// <summary>
    /// Puts a robot object at a random x of the lab's range, at the lab's height; lab -1 is the
    /// ground floor, Npc's own height.
    /// </summary>
    private static void PlaceNpc(Transform npc, int lab)
    {
        int range = Mathf.Max(0, lab);
        float x = UnityEngine.Random.Range(GameConfig.Lab.Pos_leftX[range], GameConfig.Lab.Pos_rightX[range]);
        float y = 0f;
        if (lab > -1)
        {
            y = GameObject.Find("Lab/lab" + lab).transform.position.y - Npc.position.y;
        }
        npc.localPosition = new Vector3(x, y, 0f);
    }
    /// <summary>
    /// The object of a robot under Npc, null when it has none.
    /// </summary>
    private static Transform GetNpcObject(int id)
    {
        foreach (Transform npc in Npc)
        {
            if (npc.GetComponent<OptionData>().ID == id)
            {
                return npc;
            }
        }
        return null;
    }
    /// <summary>
    /// A random prefab: type 0 from the first half of the table, 1 from the second.
    /// </summary>
    public static int GetNpcRandomPrefab(int type)
    {
        int half = GameConfig.Npc.prefabPath.Length / 2;
        if (type == 0)
        {
            return UnityEngine.Random.Range(0, half);
        }
        return UnityEngine.Random.Range(half, GameConfig.Npc.prefabPath.Length);
    }
    /// <summary>
    /// 生产机器人完成
    /// </summary>
    public static void ProduceNpc()
    {
        CreateNpc(GetNpcRandomPrefab(0));
        int id = GameData.Npcs[GameData.Npcs.Count - 1];
        GameData.Player.IsProduceNpc = 0;
        GameData.Player.ProduceNpc_Time = "";
        GameData.Player.IsViewAD_ReduceProduceTime = -1;
        GameObject.Find("Game").GetComponent<SystemTip>().SystemTip_Npc(string.Format(LanguageBase.GetString(601), GameData.Npc.Name[id]), id);
        if (GameData.Npcs.Count > GameDefine.UnlockWorldNeedBotNum)
        {
            GameLogic2.GameUI.Find("function2/btn_backtoworld/lock").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 生产时间, cut when the production ad was granted.
    /// </summary>
    public static float GetProduceNpcTime()
    {
        if (GameData.Player.IsViewAD_ReduceProduceTime == 1)
        {
            return GameDefine.ProduceNpcTime * (1 - GameDefine.ReducedProduceNpcTimeFactor_AD);
        }
        return GameDefine.ProduceNpcTime;
    }
    /// <summary>
    /// Adds talent exp and raises the level while the exp reaches the next one, up to the top.
    /// </summary>
    public static void SetNpcTalentExp(int npc, int talent, int exp)
    {
        GameData.Npc.TalentExp[talent][npc] += exp;
        // Level L needs UpgradeNeedExp[L-1]; the top level is Length-1.
        while (GameData.Npc.Talent[talent][npc] < GameConfig.Work.UpgradeNeedExp.Length - 1
            && GameData.Npc.TalentExp[talent][npc] >= GameConfig.Work.UpgradeNeedExp[GameData.Npc.Talent[talent][npc]])
        {
            GameData.Npc.Talent[talent][npc]++;
        }
    }
    public static void SetNpcConsciousness(int npc, float value)
    {
        GameData.Npc.Consciousness[npc] = Mathf.Clamp(GameData.Npc.Consciousness[npc] + value, 0f, GameDefine.maxNpcConsciousness);
    }
    public static bool IsAutoStudyNpc()
    {
        return PlayerPrefs.GetString("AutoStudyNpc") == "yes";
    }
    public static float GetNpcWorkNeedTime()
    {
        return GameDefine.NpcWorkTime;
    }
    /// <summary>
    /// The draw button's tip shows once the draw cooldown is over.
    /// </summary>
    public static void CheckCanChou()
    {
        bool canchou = GameData.Player.Chou_Time == "" || GetRealTimeLong(GameData.Player.Chou_Time) >= GameDefine.ChouTime;
        GameLogic2.GameUI.Find("function/btn_npc/tip").gameObject.SetActive(canchou);
    }
    /// <summary>
    /// The focus (code) button goes once its award was taken.
    /// </summary>
    public static void CheckShare()
    {
        GameLogic2.GameUI.Find("function/btn_focus").gameObject.SetActive(GameData.Player.GetFocusAward != 1);
    }
    #endregion

    #region 外出工作
    public static void NpcGotoWork(int npc)
    {
        GameData.Npc.State[npc] = 2;
        GameData.Npc.WorkState[npc] = 0;
        GameData.Npc.StartWork_Time[npc] = DateTime.Now.ToString(TimeFormat);
        GameData.Npc.WorkIncome[npc] = 0;
    }
    /// <summary>
    /// 领取工作收入: pays the zone's income; its finished robots may break, the others go back to
    /// work.
    /// </summary>
    public static void ObtainWorkIncome(int zone)
    {
        int income = GameData.World.WorkIncome[zone];
        GameData.SetMoney(income);
        GameData.SetMonthMoney(income);
        GameData.World.WorkIncome[zone] = 0;

        // The sale news keeps robots from errors for SellItemEventEffectTime.
        bool noError = GameData.Player.RobotNoError != "" && GetRealTimeLong(GameData.Player.RobotNoError) < GameDefine.SellItemEventEffectTime;
        foreach (int id in GameData.Npcs)
        {
            if (id < 0 || GameData.Npc.State[id] != 2 || GameData.Npc.WorkId[id] != zone || GameData.Npc.WorkState[id] != 1)
            {
                continue;
            }
            GameData.Npc.WorkState[id] = -1;
            GameData.Npc.WorkIncome[id] = 0;
            if (!noError && UnityEngine.Random.Range(0f, GameDefine.NpcErrorProb[0]) > GameDefine.NpcErrorProb[1])
            {
                GameData.Npc.ErrorState[id] = UnityEngine.Random.Range(0f, GameDefine.NpcErrorProb[0]) > GameDefine.NpcErrorProb[2] ? 2 : 1;
                Transform npc = GetNpcObject(id);
                if (npc != null)
                {
                    npc.GetComponent<RoleAni>().STATE_ERROR = 1;
                }
            }
            else
            {
                NpcGotoWork(id);
            }
        }
    }
    #endregion

    #region 实验室
    /// <summary>
    /// 建造设备: the device's lab builds it from now.
    /// </summary>
    public static void LabAddDevice(int id)
    {
        GameData.Player.LabBuildId[GameConfig.LabDevice.Lab[id]] = id;
        GameData.Player.LabBuild_Time[id] = DateTime.Now.ToString(TimeFormat);
    }
    /// <summary>
    /// 清理垃圾: the cleaning animation, random money, sometimes gems, an empty ashcan.
    /// </summary>
    public void PlayRubbishAni(int lab)
    {
        GameObject.Find("Lab/lab" + lab + "/rubbish").GetComponent<Animator>().SetTrigger("clean");
        GameData.SetMoney(UnityEngine.Random.Range(GameDefine.LabRubbishAwardMoney[0], GameDefine.LabRubbishAwardMoney[1]));
        if (UnityEngine.Random.Range(0, GameDefine.LabRubbishAwardGemProb[0]) > GameDefine.LabRubbishAwardGemProb[1])
        {
            GameData.SetGem(GameDefine.LabRubbishAwardGem);
        }
        GameData.Lab.Ashcan[lab] = 0;
    }
    /// <summary>
    /// Puts an idle robot into the lab when it has none, and moves the camera to the lab.
    /// </summary>
    public void NpcMovetoLab_CameraMove(int lab, float seconds)
    {
        if (GameData.Lab.NpcId[lab] == -1)
        {
            foreach (int id in GameData.Npcs)
            {
                if (id > -1 && GameData.Npc.State[id] == 0)
                {
                    GameData.Lab.NpcId[lab] = id;
                    GameData.Npc.Lab[id] = lab;
                    GameData.Npc.State[id] = 1;
                    Transform npc = GetNpcObject(id);
                    if (npc != null)
                    {
                        PlaceNpc(npc, lab);
                    }
                    break;
                }
            }
        }
        // The labs lie one above the other, so the camera moves up or down to the lab.
        cameraTargetY = GameObject.Find("Lab/lab" + lab).transform.position.y;
        cameraSpeed = Mathf.Abs(cameraTargetY - Camera.main.transform.position.y) / Mathf.Max(0.01f, seconds);
        cameraMoving = true;
    }
    /// <summary>
    /// 转场效果: the scene-change cover for that time.
    /// </summary>
    public void ChangeSceneEffect(float seconds)
    {
        GameLogic2.GameUI.Find("changescene").gameObject.SetActive(true);
        Invoke("HideChangeScene", seconds);
    }
    private void HideChangeScene()
    {
        GameLogic2.GameUI.Find("changescene").gameObject.SetActive(false);
    }
    private void MoveCamera()
    {
        Transform cam = Camera.main.transform;
        Vector3 pos = cam.position;
        float step = cameraSpeed * Time.deltaTime;
        if (Mathf.Abs(cameraTargetY - pos.y) <= step)
        {
            pos.y = cameraTargetY;
            cameraMoving = false;
        }
        else
        {
            pos.y += cameraTargetY > pos.y ? step : -step;
        }
        cam.position = pos;
    }
    #endregion

    #region 世界时间
    /// <summary>
    /// 工作: one world tick (one world minute).
    /// </summary>
    private void Working()
    {
        WorldTimeGo();
        CheckProduceNpc();
        CheckLabDevice();
        CheckNpcWork();
        CheckCompanyRobot();
        CheckNews();

        npcEnergyTime += GameDefine.perWorldTime;
        if (npcEnergyTime >= GameDefine.perNpcExpAddTime)
        {
            npcEnergyTime = 0;
            foreach (int id in GameData.Npcs)
            {
                if (id > -1 && GameData.Npc.State[id] == 1)
                {
                    GameData.SetNpcCurEnergy(id, GameDefine.perAddEnergy);
                }
            }
        }
        for (int lab = 0; lab < GameData.Lab.Ashcan.Length; lab++)
        {
            if (GameData.Lab.NpcId[lab] > -1 && GameData.Lab.Ashcan[lab] < GameDefine.LabAshcan[1])
            {
                GameData.Lab.Ashcan[lab]++;
            }
        }
        for (int zone = 0; zone < GameData.World.HumanDealCostFactor.Length; zone++)
        {
            if (GameData.World.HumanDealCostFactor[zone] > 1 && GetRealTimeLong(GameData.World.HumanDealTime[zone]) >= GameDefine.HumanDealAddCostTime)
            {
                GameData.World.HumanDealCostFactor[zone] = 1;
            }
        }

        CheckGoal();
        CheckCanChou();

        autoSaveTime += GameDefine.perWorldTime;
        if (autoSaveTime >= GameDefine.perAutoSaveTime)
        {
            autoSaveTime = 0;
            if (PlayerPrefs.GetString("AutoSaveOn") == "yes")
            {
                GameData.Save();
            }
        }
    }
    /// <summary>
    /// One world minute (60 minutes, 24 hours, 30 days, 12 months) and what the calendar sends.
    /// </summary>
    private void WorldTimeGo()
    {
        int[] t = GameData.World.Time;
        bool newHour = false, newDay = false, newMonth = false, newYear = false;
        t[4]++;
        if (t[4] >= 60) { t[4] = 0; t[3]++; newHour = true; }
        if (t[3] >= 24) { t[3] = 0; t[2]++; newDay = true; }
        if (t[2] > 30) { t[2] = 1; t[1]++; newMonth = true; }
        if (t[1] > 12) { t[1] = 1; t[0]++; newYear = true; }

        //公司分红
        if (newHour && Array.IndexOf(GameDefine.CompanyBonusTime, t[3]) > -1)
        {
            for (int c = 0; c < GameData.World.CompanyPrice.Count; c++)
            {
                if (IsBoughtCompany(c))
                {
                    long bonus = GameData.World.CompanyBonus[c] + (long)(int)(GameData.World.CompanyPrice[c] * GameDefine.CompanyBonusFactor);
                    GameData.World.CompanyBonus[c] = (int)Math.Min(GameDefine.MaxCompanyBonus, bonus);
                }
            }
            RefreshCompany();
        }
        if (newMonth)
        {
            GameNews.SendNews(2);
            GameData.Player.MonthMoney = 0;
            if (Array.IndexOf(GameDefine.SellItemEventTime_Month, t[1]) > -1)
            {
                GameNews.SendNews(5);
            }
            if (Array.IndexOf(GameDefine.BuyShareEventTime_Month, t[1]) > -1 && t[0] - GameDefine.worldStartTime[0] >= GameDefine.BuyShareEventStartYear && GetPlayerLeftShare() > 0)
            {
                GameNews.SendNews(4);
            }
        }
        if (newDay && t[2] == GameDefine.VisitTime[1])
        {
            GameNews.SendNews(3);
        }
        if (newYear)
        {
            GameData.Player.LastYearMoney = GameData.Player.Money;
        }
    }
    private void CheckProduceNpc()
    {
        if (GameData.Player.IsProduceNpc == 1 && GetRealTimeLong(GameData.Player.ProduceNpc_Time) >= GetProduceNpcTime())
        {
            ProduceNpc();
        }
    }
    private void CheckLabDevice()
    {
        for (int lab = 0; lab < GameData.Player.LabBuildId.Length; lab++)
        {
            int id = GameData.Player.LabBuildId[lab];
            if (id > -1 && GetRealTimeLong(GameData.Player.LabBuild_Time[id]) >= GameConfig.LabDevice.NeedTime[id])
            {
                GameData.Player.LabBuild_Time[id] = "finish";
                GameData.Player.LabBuildId[lab] = -1;
                SystemMsg(string.Format(LanguageBase.GetString(600), LanguageBase.GetString(GameConfig.LabDevice.NameId[id])));
            }
        }
    }
    /// <summary>
    /// Finishes due outside work: the zone's base income times the talent level, less the
    /// residents' cut, for the robot and the zone; the residents grow and the talent learns.
    /// </summary>
    private void CheckNpcWork()
    {
        foreach (int id in GameData.Npcs)
        {
            if (id < 0 || GameData.Npc.State[id] != 2 || GameData.Npc.WorkState[id] != 0 || GameData.Npc.ErrorState[id] > 0)
            {
                continue;
            }
            if (GetRealTimeLong(GameData.Npc.StartWork_Time[id]) < GetNpcWorkNeedTime())
            {
                continue;
            }
            int zone = GameData.Npc.WorkId[id];
            float cut = GameConfig.Human.HumanReplyEffect[GameData.World.HumanReplyLevel[zone]];
            int income = (int)(GameConfig.Work.BaseIncome[zone] * GameData.Npc.Talent[zone][id] * (1 - cut));
            GameData.Npc.WorkState[id] = 1;
            GameData.Npc.WorkIncome[id] += income;
            GameData.World.WorkIncome[zone] += income;
            GameData.SetHumanReplyExp(zone, GameDefine.HumanReplyExpFactor);
            SetNpcTalentExp(id, zone, GameDefine.AddTalentExp);
        }
    }
    /// <summary>
    /// Company agents whose time is over: the search (0) finds the black technology (1); the climb
    /// (2 or 4) reaches the leadership (3) and brings the next shares.
    /// </summary>
    private void CheckCompanyRobot()
    {
        for (int c = 0; c < GameData.World.CompanyRobotState.Length; c++)
        {
            if (GameData.World.CompanyRobotId[c] < 0)
            {
                continue;
            }
            int state = GameData.World.CompanyRobotState[c];
            if (state == 0 && GetCompanyRobotLeftTime(0, c) <= 0)
            {
                GameData.World.CompanyRobotState[c] = 1;
                GameData.World.CompanyReduceTime[c] = 0;
                GameObject.Find("Game").GetComponent<SystemTip>().SystemTip_BlackTech(string.Format(LanguageBase.GetString(602), GameData.GetCompanyName(c)), c);
            }
            else if ((state == 2 || state == 4) && GetCompanyRobotLeftTime(1, c) <= 0)
            {
                int count = GameData.World.CompanyRobotGetSharesCount[c];
                if (count < GameDefine.RobotGetShares.Length)
                {
                    GameData.World.CompanyBuyProgress[c] = Mathf.Min(GameDefine.CompanyProgress, GameData.World.CompanyBuyProgress[c] + GameDefine.RobotGetShares[count]);
                    count++;
                    GameData.World.CompanyRobotGetSharesCount[c] = count;
                }
                // with every share taken the agent leaves (5), since state 3 reads
                // RobotGetSharesCondition[count]
                GameData.World.CompanyRobotState[c] = count < GameDefine.RobotGetShares.Length ? 3 : 5;
                GameData.World.CompanyReduceTime[c] = 0;
                RefreshCompany();
            }
        }
    }
    /// <summary>
    /// Open news past their effective time expire.
    /// </summary>
    private void CheckNews()
    {
        for (int i = 0; i < GameData.News.State.Count; i++)
        {
            if (GameData.News.State[i] == 0 && GetRealTimeLong(GameData.News.CreateTime[i]) >= GameData.News.EffectiveTime[i])
            {
                GameData.News.State[i] = 2;
                GameNews.DealWithNewsOnExpired(i);
            }
        }
    }
    #endregion

    private void Awake()
    {
        GameData.Load();
        // Statics outlive a scene: a new game scene starts with no window open and the clock
        // running (EnterMenu leaves it paused).
        OpenUICount = 0;
        GameLogic2.WorldTimeContinue();
    }

    private void Start()
    {
        Npc = GameObject.Find("Npc").transform;
        foreach (int id in GameData.Npcs)
        {
            if (id > -1)
            {
                SpawnNpc(id);
            }
        }
        // After GameLogic2.Start, which sets GameUI.
        Invoke("InitUI", 0.5f);
    }

    private void Update()
    {
        if (cameraMoving)
        {
            MoveCamera();
        }
        if (GameLogic2.TimeGo)
        {
            timekeeping += Time.deltaTime;
            if (timekeeping >= GameDefine.perWorldTime)
            {
                timekeeping = 0;
                Working();
            }
        }
    }
}
