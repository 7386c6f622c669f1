/*
 * Runs the world clock and the main screen: while the static TimeGo flag is set, Update adds frame
 * time, and every GameDefine.perWorldTime seconds Working banks temporary energy, counts down the
 * reward box and redraws the UI. Start looks up the Game and Canvas/UI transforms that every
 * static member reads, then after half a second runs the first-entry check and builds the race
 * relationship markers. Awake schedules the offline income grant at the same delay. Race actions,
 * round advance, ad callbacks and in-app purchase callbacks write to GameData and then call the
 * static refresh methods. WorldTimePause stops the Working loop until WorldTimeContinue sets the
 * flag again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 游戏逻辑
/// </summary>
public class GameLogic2 : MonoBehaviour
{
    //游戏主体
    public static Transform Game;
    //游戏UI界面
    public static Transform GameUI;
    //奖励
    public Transform Award;
    //购买遮罩
    public Transform UI_Restore;
    //时间是否运行
    public static bool TimeGo = true;
    //时间计时
    private float timekeeping;

    /// <summary>
    /// 检查是否第一次进入游戏
    /// </summary>
    private void CheckFirstEnter()
    {
        // Only the value 2 starts the new-game flow; moving it to 3 afterwards keeps the setup
        // from running again on later loads.
        if (GameData.Player.AllDone == 2)
        {
            NewGameStart();
            GameData.Player.AllDone = 3;
        }
    }

    /// <summary>
    /// 新游戏
    /// </summary>
    private void NewGameStart()
    {
        // The current world year (Time[0], the value RefreshInformation shows as the year) is
        // recorded as the start year before the start window opens.
        GameData.World.Game2StartYear = GameData.World.Time[0];
        Game.GetComponent<UI_NewGameStart>().OpenWindow();
    }
    public void NewGameStart_ChooseRace()
    {
        Game.GetComponent<UI_ChooseRace>().OpenWindow();
        Game.GetComponent<UI_NewGameStart>().CloseWindow();
    }
    public void NewGameStart_DealData()
    {
        // Builds the relationship markers for the chosen setup and then redraws the race rows.
        InitRaceRelationship();
        RefreshMainUI();
    }

    /// <summary>
    /// 获取临时能源
    /// </summary>
    public void Collect()
    {
        // Temporary energy is added to Energy before it is zeroed; zeroing first would add
        // nothing.
        GameData.SetEnergy_L(GameData.Player.TempEnergy);
        GameData.Player.TempEnergy = 0L;

        // Both areas are redrawn because temporary energy shows on the main UI and Energy shows in
        // the information bar.
        RefreshMainUI();
        RefreshInformation();
    }

    /// <summary>
    /// 自动获取临时能源
    /// </summary>
    private void AutoAddEnergy()
    {
        // Each world tick adds a fixed amount to the temporary pool, which reaches Energy only
        // when Collect runs.
        GameData.SetTempEnergy(GameDefine.Player_perAddEnergy);
    }
    /// <summary>
    /// 获取离线收益
    /// </summary>
    private void GetOfflineEnergy()
    {
        // An empty string means no leave time was saved; EnterMenu saves one through
        // SetLeaveGameTime.
        if (GameData.Player.LeaveGame_Time != "")
        {
            // The helper's result is truncated to int and multiplied by the per-tick income, so
            // each unit it returns is worth one tick of income.
            int leftoffline = (int)GameLogic.GetRealTimeLong(GameData.Player.LeaveGame_Time);

            GameData.SetTempEnergy(GameDefine.Player_perAddEnergy * leftoffline);

            // Clearing the saved time makes the grant happen once per absence.
            GameData.Player.LeaveGame_Time = "";
        }
    }

    #region 种族
    /// <summary>
    /// 申请合作
    /// </summary>
    public void ApplyCooperation(int index)
    {
        // index is the row's slot in OtherRaceID, not a race id; the cost check and the charge use
        // the race it maps to.
        int race = GameData.World.OtherRaceID[index];
        if (GameData.Player.Energy < GameConfig.Race.CooperationCost[race])
        {
            GameLogic.SystemMsg(LanguageBase.GetString(294));
            return;
        }
        GameData.SetEnergy(0 - GameConfig.Race.CooperationCost[race]);
        // When a partner already exists, the remaining rounds are charged at
        // perYearCooperationPunishment each on top of the cost, e.g. 3 rounds left at 100 charges
        // 300 more, and then the new race replaces the old one.
        if (GameData.Player.PartnerRace != -1)
        {
            GameData.SetEnergy(0 - GameDefine.perYearCooperationPunishment * GameData.Player.PartnerLeftTime);

            Cooperation(race);
        }
        else
        {
            Cooperation(race);
        }
    }
    /// <summary>
    /// 合作
    /// </summary>
    public void Cooperation(int race)
    {
        // Replaces any partner and restarts the countdown from the race's configured rounds;
        // PartnerEffect lowers it by one each RoundGo.
        GameData.Player.PartnerRace = race;
        GameData.Player.PartnerLeftTime = GameConfig.Race.CooperationRound[race];

        RefreshMainUI();
    }
    /// <summary>
    /// 申请战斗
    /// </summary>
    public void ApplyBattle(int index)
    {
        int race = GameData.World.OtherRaceID[index];
        // A 1 means this race was already fought this round; InitRoundData clears the record on
        // the next RoundGo.
        if (GameData.Player.BattleRecord[race] == 1)
        {
            GameLogic.SystemMsg(LanguageBase.GetString(612));
            return;
        }
        Game.GetComponent<UI_Battle>().OpenWindow(race);
    }
    /// <summary>
    /// 开始战斗
    /// </summary>
    public void CalculateFighting(int race)
    {
        // The race is marked as fought before anything else, so a second ApplyBattle this round is
        // refused.
        GameData.Player.BattleRecord[race] = 1;

        int playerRace = GameData.Player.PlayerRace;
        // Each side's army is its world army times BattleArmyFactor, truncated, and raised to
        // minBattleArmy if smaller; e.g. 50 at factor 0.5 gives 25.
        int player_Army = Mathf.Max(GameDefine.minBattleArmy, (int)(GameData.World.RaceArmy[playerRace] * GameDefine.BattleArmyFactor));
        int race_Army = Mathf.Max(GameDefine.minBattleArmy, (int)(GameData.World.RaceArmy[race] * GameDefine.BattleArmyFactor));

        bool playerWin = true;
        GameData.SetKillArmy(0);
        // The player loses only when the player race's world army is zero or less, and that leads
        // to GameOver.
        if (GameData.World.RaceArmy[playerRace] <= 0)
        {
            //战斗失败
            playerWin = false;
        }

        GameLogic.SystemTip(LanguageBase.GetString(613));


        if (playerWin == false)
        {
            GameOver();
        }
    }
    #endregion

    /// <summary>
    /// 回合开始
    /// </summary>
    public void RoundGo()
    {
        // Order per round: partner countdown, then battle records cleared, then NPC race growth,
        // then a redraw showing the new values.
        PartnerEffect();
        InitRoundData();
        NpcDevelop();
        RefreshMainUI();
    }
    /// <summary>
    /// 合作效果
    /// </summary>
    private void PartnerEffect()
    {
        // -1 means no partner; any value at or below it skips the countdown.
        if (GameData.Player.PartnerRace <= -1)
        {
            return;
        }

        // A partnership with 1 round left drops to 0 here and is ended in the same call.
        GameData.Player.PartnerLeftTime--;
        if (GameData.Player.PartnerLeftTime <= 0)
        {
            GameData.Player.PartnerLeftTime = 0;
            GameData.Player.PartnerRace = -1;
        }
    }
    /// <summary>
    /// 初始化回合数据
    /// </summary>
    private void InitRoundData()
    {
        for (int i = 0; i < GameData.Player.BattleRecord.Length; i++)
        {
            GameData.Player.BattleRecord[i] = 0;
        }
    }
    /// <summary>
    /// npc发展
    /// </summary>
    private void NpcDevelop()
    {
        // Every race index except the player's is scaled, fighting by GetDevelopScale1 and army by
        // GetDevelopScale2, each result truncated to int.
        for (int i = 0; i < GameData.Player.RaceRelationship.Length; i++)
        {
            if (i == GameData.Player.PlayerRace)
            {
                continue;
            }

            GameData.World.RaceFighting[i] = (int)(GameData.World.RaceFighting[i] * GameData.GetDevelopScale1());

            GameData.World.RaceArmy[i] = (int)(GameData.World.RaceArmy[i] * GameData.GetDevelopScale2());
        }
    }
    /// <summary>
    /// 游戏胜利
    /// </summary>
    public void GameWin()
    {
    }
    /// <summary>
    /// 游戏失败
    /// </summary>
    public void GameOver()
    {
    }
    /// <summary>
    /// 检查奖励
    /// </summary>
    private void CheckAward()
    {
        // AwardLeftTime below zero is reset to awardTime2; above zero it counts down one per tick;
        // at zero the box is ready and stays ready until GetADAward restarts it.
        Award.Find("time").gameObject.SetActive(true);
        if (GameData.Player.AwardLeftTime < 0)
        {
            GameData.Player.AwardLeftTime = GameDefine.awardTime2;
        }
        else if (GameData.Player.AwardLeftTime > 0)
        {
            GameData.Player.AwardLeftTime--;
        }
        if (GameData.Player.AwardLeftTime == 0)
        {
            Award.Find("time").gameObject.SetActive(false);
            // The animator flag is set only while the box and its parent are both active.
            if (Award.parent.gameObject.activeSelf && Award.gameObject.activeSelf)
            {
                Award.GetComponent<Animator>().SetBool("canget", true);
            }
        }
        else
        {
            if (Award.parent.gameObject.activeSelf && Award.gameObject.activeSelf)
            {
                Award.GetComponent<Animator>().SetBool("canget", false);
            }
        }
        // The countdown label is rewritten every tick, including at zero.
        Award.Find("time").GetComponent<Text>().text = GameLogic.GetCountdown(GameData.Player.AwardLeftTime);
    }

	/// <summary>
	/// 播放广告
	/// </summary>
	public void ViewAd(int viewType)
    {
        // viewType 0 is the reward box, allowed only when its timer is at zero, otherwise a
        // message shows the remaining count; any other value except 3 shows no ad.
        bool adOk = false;
        if (viewType == 0)
        {
            if (GameData.Player.AwardLeftTime == 0)
            {
                // Marks the reward-box ad as under way so ViewAdSuccess credits it.
                viewAD_Award = 0;
                adOk = true;
            }
            else
            {
                GameLogic.SystemMsg(string.Format(LanguageBase.GetString(373), GameData.Player.AwardLeftTime));
            }
        }
        // Type 3 cuts a company agent's time; the caller has set viewAD_Company.
        if (viewType == 3)
        {
            adOk = true;
        }
        if (adOk)
        {
            // The ad is shown through the Example component on the object named BUAd; a completed
            // view comes back through ViewAdSuccess.
            GameObject.Find("BUAd").GetComponent<Example>().ShowRewardAd();
        }
    }
    public static void ViewAdSuccess()
    {
        // One success callback serves several ad uses. The first ad under way (0; -1 none, 1
        // granted) in this fixed order gets the credit: production, research, reward box, company.
        if (GameData.Player.IsViewAD_ReduceProduceTime == 0)
        {
            GameData.Player.IsViewAD_ReduceProduceTime = 1;
            // The reduce panel is closed once the production-time reduction is granted.
            Game.GetComponent<UI_Npc>().CloseReduce();
            GameLogic.SystemMsg(LanguageBase.GetString(554));
        }
        else
        if (GameData.Player.IsViewAD_ReduceResearchTime == 0)
        {
            GameData.Player.IsViewAD_ReduceResearchTime = 1;
            Game.GetComponent<UI_Technology>().CloseReduce();
            GameLogic.SystemMsg(LanguageBase.GetString(554));
        }
        else
        if (viewAD_Award == 0)
        {
            viewAD_Award = 1;
            GameLogic2.RefreshADAwardUI();//刷新每日宝箱界面
        }
        else
        if (viewAD_Company > -1)
        {
            // The company's reduce flag is set to 1, and the slot is cleared so a later success is
            // not credited to it again.
            GameData.World.CompanyReduceTime[viewAD_Company] = 1;
            viewAD_Company = -1;
            Game.GetComponent<UI_Company>().UpdateUI();
        }
    }
    /// <summary>
    /// 获取广告奖励
    /// </summary>
    public void GetADAward()
    {
        // Gems go to both the current balance and the running total before the information bar is
        // redrawn.
        GameData.SetGem(GameDefine.awardGem2);
        GameData.SetAllGem(GameDefine.awardGem2);
        GameLogic.SystemMsg_Big(LanguageBase.GetString(375));
        RefreshInformation();

        // The ad flag is cleared and the box timer restarted, so CheckAward counts down from
        // awardTime2 again.
        viewAD_Award = -1;
        GameData.Player.AwardLeftTime = GameDefine.awardTime2;
    }

    /// <summary>
    /// 刷新每日宝箱界面
    /// </summary>
    public static void RefreshADAwardUI()
    {
        // The award window is refreshed only while it is open.
        if (Game.GetComponent<UI_Award>().thisUI.gameObject.activeSelf)
        {
            Game.GetComponent<UI_Award>().CloseChoice();
            Game.GetComponent<UI_Award>().RefreshUI();
        }

    }

    /// <summary>
    /// 移除广告
    /// </summary>
    public static void RemoveAD()
    {
        // The PlayerPrefs flag persists the removal across sessions; IsADRemoved reads the same
        // key and value.
        PlayerPrefs.SetString("removedAD", "buy");
        Game.GetComponent<UI_Award>().RefreshUI();
    }
    /// <summary>
    /// 判断广告有没有被移除
    /// </summary>
    /// <returns></returns>
    public static bool IsADRemoved()
    {
        //看奖励界面
        if (PlayerPrefs.GetString("removedAD") == "buy")
        {
            // Any other stored value, including none, counts as not removed.
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 获取商品是否已经购买，针对那些永久可以打折购买的商品
    /// </summary>
    /// <returns>The good bought.</returns>
    /// <param name="iapid">Iapid.</param>
    public static bool IsGoodBought(int iapid)
    {
        // The key is the product's IAPID, and BuySuccess writes the value "buy" only for products
        // with a discount id.
        if (PlayerPrefs.GetString(GameConfig.Pay.IAPID[iapid]) == "buy")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 付款订单成功
    /// </summary>
    public void BuySuccess(int payId)
    {
        // The mask is closed first, whatever the outcome.
        CloseBuyMask();
        // A product already marked as bought only gets a message; nothing is granted or saved.
        if (IsGoodBought(payId))
        {

            GameLogic.SystemMsg(LanguageBase.GetString(446));
            return;
        }

        // Pay id 0 removes ads; every other id grants IAPParam[payId] gems.
        if (payId == 0)
        {
            GameLogic2.RemoveAD();
        }
        else
        {
            GameData.SetGem(GameConfig.Pay.IAPParam[payId]);
        }
        // Only products with a DiscountId above -1 are marked as bought; all others can be bought
        // again.
        if (GameConfig.Pay.DiscountId[payId] > -1)
        {
            PlayerPrefs.SetString(GameConfig.Pay.IAPID[payId], "buy");
        }

        // Saved straight away so the grant persists.
        GameData.Save();

        Game.GetComponent<UI_Pay>().UpdateUI();

        GameLogic.SystemMsg(LanguageBase.GetString(545));
    }

    /// <summary>
    /// 付款订单失败
    /// </summary>
    public void BuyFaild()
    {
        CloseBuyMask();
        GameLogic.SystemMsg(LanguageBase.GetString(546));
    }

    /// <summary>
    /// 显示购买界面
    /// </summary>
    public void ShowBuyMask(int buytype)
    {
        // The default wait is 8 seconds with tip 552; buytype 1 uses 9 seconds with tip 548.
        float timecd = 8f;
        string tip = LanguageBase.GetString(552);

        if (buytype == 1)
        {
            timecd = 9f;
            tip = LanguageBase.GetString(548);
        }

        UI_Restore.Find("window/tip").GetComponent<Text>().text = tip;

        UI_Restore.gameObject.SetActive(true);
        // The world clock is paused while the mask shows, and the pending Invoke closes the mask
        // and resumes the clock after timecd seconds.
        WorldTimePause();
        Invoke("CloseBuyMask", timecd);
    }
    /// <summary>
    /// 隐藏购买界面
    /// </summary>
    public void CloseBuyMask()
    {
        WorldTimeContinue();
        UI_Restore.gameObject.SetActive(false);
    }

    /// <summary>
    /// 工作
    /// </summary>
    private void Working()
    {
        // Per tick: income first, then the reward countdown, then both screen areas are redrawn so
        // they show the new values.
        AutoAddEnergy();
        CheckAward();

        RefreshInformation();
        RefreshMainUI();
    }

    /// <summary>
    /// 初始化游戏界面
    /// </summary>
    private void InitUI()
    {
        InitRaceRelationship();
        RefreshMainUI();
        RefreshInformation();
    }
    /// <summary>
    /// 显示UI遮罩
    /// </summary>
    /// <param name="time"></param>
    public void ShowUICover(float time)
    {
        GameUI.Find("ui_cover").gameObject.SetActive(true);
        // The cover hides itself after the given number of seconds.
        Invoke("HideUICover", time);
    }
    /// <summary>
    /// 隐藏UI遮罩
    /// </summary>
    public void HideUICover()
    {
        GameUI.Find("ui_cover").gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化种族关系
    /// </summary>
    private void InitRaceRelationship()
    {
        // Each row's OptionData ID picks its OtherRaceID slot, and the template child is cloned
        // once per relationship level, named child1 to childN so RaceRelationshipChange can find
        // the last one by name.
        foreach (Transform f in GameUI.Find("mainUI/scroll/grid"))
        {
            int id = f.GetComponent<OptionData>().ID;
            int race = GameData.World.OtherRaceID[id];
            for (int i = 0; i < GameData.Player.RaceRelationship[race]; i++)
            {
                Transform tmp = Instantiate(f.Find("relation/grid/child"));
                tmp.SetParent(f.Find("relation/grid"), false);
                tmp.gameObject.SetActive(true);
                tmp.name = "child" + (i + 1).ToString();
            }
        }
    }
    /// <summary>
    /// 种族关系变化
    /// </summary>
    public void RaceRelationshipChange(int[] oldRelationship)
    {
        foreach (Transform f in GameUI.Find("mainUI/scroll/grid"))
        {
            int id = f.GetComponent<OptionData>().ID;
            int race = GameData.World.OtherRaceID[id];
            // At most one marker changes per row per call: a rise from 1 to 3 adds only a marker
            // named child3.
            if (GameData.Player.RaceRelationship[race] > oldRelationship[race])
            {
                Transform tmp = Instantiate(f.Find("relation/grid/child"));
                tmp.SetParent(f.Find("relation/grid"), false);
                tmp.gameObject.SetActive(true);
                tmp.name = "child" + (GameData.Player.RaceRelationship[race]).ToString();
                tmp.GetComponent<Animator>().SetTrigger("add");
            }
            else if (GameData.Player.RaceRelationship[race] < oldRelationship[race])
            {
                // The old value's marker goes (the new value plus one): a drop to 2 removes child3.
                string name = (GameData.Player.RaceRelationship[race] + 1).ToString();
                Transform tmp = f.Find("relation/grid/child" + name);
                tmp.GetComponent<Animator>().SetTrigger("reduce");
                // The marker plays its reduce animation and is removed by its Destroy component
                // after 3 seconds.
                tmp.GetComponent<Destroy>().DestroySelf(3f);
            }
        }
    }

    /// <summary>
    /// 显示回合结果
    /// </summary>
    public void ShowRoundResult()
    {
        float time = 3f;
        // The cover stays up for the same 3 seconds after which ShowRoundResult_ runs.
        ShowUICover(time);
        Invoke("ShowRoundResult_", time);
    }
    /// <summary>
    /// 显示回合结果
    /// </summary>
    private void ShowRoundResult_()
    {
    }

    /// <summary>
    /// 刷新主界面
    /// </summary>
    public static void RefreshMainUI()
    {
        // Besides the temporary energy count, each row gets its race name and fighting value, the
        // zero marker when the relationship is 0 or less, and the cooperation image instead of the
        // button on the partner's row.
        GameUI.Find("mainUI/temp_energy/num").GetComponent<Text>().text = GameData.Player.TempEnergy.ToString();

        foreach (Transform f in GameUI.Find("mainUI/scroll/grid"))
        {
            int id = f.GetComponent<OptionData>().ID;
            int race = GameData.World.OtherRaceID[id];
            f.Find("name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Race.NameId[race]);
            f.Find("fighting/num").GetComponent<Text>().text = GameData.World.RaceFighting[race].ToString();
            if (GameData.Player.RaceRelationship[race] <= 0)
            {
                f.Find("relation/zero").gameObject.SetActive(true);
            }
            else
            {
                f.Find("relation/zero").gameObject.SetActive(false);
            }

            if (GameData.Player.PartnerRace == race)
            {
                f.Find("img_coo").gameObject.SetActive(true);
                f.Find("btn_coo").gameObject.SetActive(false);
            }
            else
            {
                f.Find("img_coo").gameObject.SetActive(false);
                f.Find("btn_coo").gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 刷新资讯
    /// </summary>
    public static void RefreshInformation()
    {
        // Shows Energy, Gem and the current year from Time[0].
        GameUI.Find("information/energy/num").GetComponent<Text>().text = GameData.Player.Energy.ToString();
        GameUI.Find("information/gem/num").GetComponent<Text>().text = GameData.Player.Gem.ToString();
        GameUI.Find("information/time/year").GetComponent<Text>().text = GameData.World.Time[0].ToString();
    }

    /// <summary>
    /// 世界时间继续
    /// </summary>
    public static void WorldTimeContinue()
    {
        // Update reads this static flag, so every instance of this script is resumed together.
        TimeGo = true;
    }
    /// <summary>
    /// 世界时间暂停
    /// </summary>
    public static void WorldTimePause()
    {
        TimeGo = false;
    }
    /// <summary>
    /// 世界时间继续2
    /// </summary>
    public void WorldTimeContinue2()
    {
        // Instance wrapper of the static WorldTimeContinue, for callers that need an instance
        // method.
        WorldTimeContinue();
    }
    /// <summary>
    /// 切换场景
    /// </summary>
    private void ChangeScene_Menu()
    {
        SceneManager.LoadSceneAsync("menu");//切换场景
    }
    /// <summary>
    /// 进入菜单
    /// </summary>
    public void EnterMenu()
    {
        // The leave time is stored before saving so GetOfflineEnergy can grant income on the next
        // load; the clock is paused and the menu scene loads after loadingTime while the loading
        // screen shows.
        GameData.SetLeaveGameTime();
        GameData.Save();
        GameLogic2.WorldTimePause();
        Invoke("ChangeScene_Menu", GameDefine.loadingTime);
        ShowLoading();
    }
    /// <summary>
    /// 显示加载
    /// </summary>
    private void ShowLoading()
    {
        GameUI.Find("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// 隐藏加载
    /// </summary>
    private void HideLoading()
    {
        GameUI.Find("loading").gameObject.SetActive(false);
    }

    /// <summary>
    /// 更棒动画
    /// </summary>
    /// <param name="anitype">0加金钱，1加能源</param>
    public static void PlayUIAni(int anitype, int num, bool big)
    {
        // Zero or negative amounts play no animation.
        if (num <= 0)
        {
            return;
        }
        Game.GetComponent<UI_Ani>().PlayGetMoney(anitype, num, big);
    }


    /// <summary>
    /// 测试
    /// </summary>
    public void Test()
    {
        // With every old value at 0, each row whose current relationship is positive gains one
        // marker.
        RaceRelationshipChange(new int[] { 0, 0, 0, 0 });
    }
    /// <summary>
    /// 测试
    /// </summary>
    public void Test2()
    {
        // With every old value at 9, each row whose current relationship is below 9 loses the
        // marker named after its value plus one.
        RaceRelationshipChange(new int[] { 9, 9, 9, 9 });
    }
    /// <summary>
    /// 测试
    /// </summary>
    public void Test3()
    {
        // Sets four races' relationships directly, without redrawing or adding markers.
        GameData.Player.RaceRelationship[0] = 3;
        GameData.Player.RaceRelationship[1] = 2;
        GameData.Player.RaceRelationship[2] = 3;
        GameData.Player.RaceRelationship[3] = 2;
    }

    private void Start()
    {
        // The static members read these two transforms, so they depend on Start having run.
        Game = GameObject.Find("Game").transform;
        GameUI = GameObject.Find("Canvas/UI").transform;
        ShowLoading();
        Invoke("HideLoading", 1f);
        // Both calls wait 0.5 seconds, the same delay as Awake's offline income grant.
        Invoke("CheckFirstEnter", 0.5f);
        Invoke("InitUI", 0.5f);
    }

    private void Awake()
    {
        Invoke("GetOfflineEnergy", 0.5f);
    }

    private void Update()
    {
        // The counter is reset to 0 instead of reduced by the period, so any time past the
        // threshold is dropped, e.g. 1.02 seconds against a 1 second period loses 0.02.
        if (TimeGo)
        {
            timekeeping += Time.deltaTime;
            if (timekeeping >= GameDefine.perWorldTime)
            {
                timekeeping = 0;
                Working();
            }
        }
    }
    /// <summary>
    /// Reward-box ad state: -1 none, 0 under way, 1 granted; GetADAward sets it back to -1.
    /// </summary>
    public static int viewAD_Award = -1;
    //公司广告: the company whose agent time the ad cuts, -1 none
    public static int viewAD_Company = -1;

    public static bool IsVungleReady = true;
}
