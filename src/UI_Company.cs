/*
 * Shows and drives the panel for one company, selected by the index curCompany that OpenWindow
 * stores and that every GameData.World and GameConfig.Company lookup here uses. OpenWindow either
 * pays out a pending company bonus or opens the panel; LoadData fills the fixed fields and
 * UpdateUI redraws the changing ones, and Update calls UpdateUI again on a timer while the panel
 * is visible. Buying shares raises CompanyBuyProgress, and FinishBuy applies the effects of
 * reaching a threshold or completing the purchase. Placing an NPC runs OpenRobotList, Interview,
 * PlayInterviewAni, then StopInterviewAni after a timed delay, then Interview_, which closes the
 * list. The placed NPC then moves through numeric CompanyRobotState values that decide which
 * controls UpdateUI shows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Data;

public class UI_Company : MonoBehaviour {

    public Transform thisUI;
    public Transform Game;

    public Transform OtherCamera;
    public Transform UICamera;
    public Transform SmallScene;

    /// <summary>
    /// Looked up under thisUI in Start, so they are null until Start has run.
    /// </summary>
    private Transform company,robot,robotlist,reduce;

    /// <summary>
    /// Set by OpenWindow and read by every other method, so the panel acts on whichever company was
    /// opened last.
    /// </summary>
    private int curCompany;
    /// <summary>
    /// Holds the NPC picked in Interview across the animation delay, until PlayInterviewAni and
    /// Interview_ read it.
    /// </summary>
    private int curInterviewNpcId = -1;
    /// <summary>
    /// Seconds accumulated by Update since the last timed redraw.
    /// </summary>
    private float timekeeping;

    //需要检查的有两个地方：一个是当时是哪个公司，一个是玩家当前超级人的状态
    public void OpenWindow(int company)
    {
        // When a bonus is pending, the call only pays it out and returns without showing the
        // panel, so a second call is needed to open it.
        curCompany = company;


        //如果有休闲钱，就直接取出来
        if (GameData.World.CompanyBonus[curCompany] > 0)
        {
            GameData.SetMoney(GameData.World.CompanyBonus[curCompany]);

            GameData.SetMonthMoney(GameData.World.CompanyBonus[curCompany]);

            GameLogic.SystemTip(string.Format(LanguageBase.GetString(284), GameData.World.CompanyBonus[curCompany]));
            // Zeroing the bonus after crediting it stops the same amount from being paid out
            // again.
            GameData.World.CompanyBonus[curCompany] = 0;

            GameLogic.RefreshCompany();

            return;
        }

        thisUI.gameObject.SetActive(true);
        LoadData();
    }

    public void CloseWindow()
    {
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }

    //显示UI时，先加载静态的，后更新动态的。
    public void LoadData()
    {
        // The icon texture is loaded by its config path and wrapped in a sprite that covers the
        // whole texture, with a centred pivot.
        Texture2D tex = (Texture2D)(Resources.Load(GameConfig.Company.iconPath[curCompany]));
        Sprite tempicon = Sprite.Create(tex, new Rect(new Vector2(0, 0), new Vector2(tex.width, tex.height)), new Vector2(0.5f, 0.5f));
        company.Find("icon").GetComponent<Image>().sprite = tempicon;
        // Config colour channels run from 0 to 255 and are scaled to Unity's 0..1 range, e.g. 128
        // becomes about 0.502.
        company.Find("icon").GetComponent<Image>().color = new Color(GameConfig.Company.Color_R[curCompany] / 255f, GameConfig.Company.Color_G[curCompany] / 255f, GameConfig.Company.Color_B[curCompany] / 255f);

        company.Find("info").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Company.InfoId[curCompany]);

        //进度条
        company.Find("state/price/num").GetComponent<Text>().text = GameData.World.CompanyPrice[curCompany].ToString();
        GameLogic.ColorMoney(company.Find("state/price/num").gameObject);

        // The displayed bonus is price times CompanyBonusFactor, truncated toward zero by the int
        // cast.
        company.Find("state/bonus/num").GetComponent<Text>().text = ((int)(GameData.World.CompanyPrice[curCompany] * GameDefine.CompanyBonusFactor)).ToString();

        UpdateUI();
    }

    public void DealWithData()
    {

    }

    //更新动态的
    public void UpdateUI()
    {
        company.Find("name").GetComponent<Text>().text = GameData.GetCompanyName(curCompany);


        // Shows bought progress as a percentage of GameDefine.CompanyProgress with no decimals.
        company.Find("state/curProgress/num").GetComponent<Text>().text = (GameData.World.CompanyBuyProgress[curCompany] / GameDefine.CompanyProgress * 100).ToString("f0") + "%";

        // The label and cost both describe the next purchase, which is GetCanBuyProgress at the
        // GetBuyCost price.
        company.Find("btn_buy/Text").GetComponent<Text>().text = string.Format(LanguageBase.GetString(266), GetCanBuyProgress());

        company.Find("btn_buy/cost").GetComponent<Text>().text = GetBuyCost().ToString();
        GameLogic.ColorCost(-1, GetBuyCost(),0, company.Find("btn_buy/cost").gameObject);


        //黑科技描述
        bool active = false;
        // The description is revealed when any one of three conditions holds: a robot state of at
        // least 1, a true result from CanGetHalfBlackTechEffect, or an award state of at least 1.
        // Otherwise it shows "???".
        if (GameData.World.CompanyRobotState[curCompany] >= 1)
        {
            active = true;
        }
        if (GameLogic.CanGetHalfBlackTechEffect(curCompany))
        {
            active = true;
        }
        if (GameData.World.GetCompanyBlackAward[curCompany] >= 1)
        {
            active = true;
        }
        // Once the company is bought, the buy button is swapped for the buytip label.
        if (GameLogic.IsBoughtCompany(curCompany))
        {
            company.Find("btn_buy").gameObject.SetActive(false);
            company.Find("buytip").gameObject.SetActive(true);
        }
        else
        {
            company.Find("btn_buy").gameObject.SetActive(true);
            company.Find("buytip").gameObject.SetActive(false);
        }

        if (active)
        {
            company.Find("blacktech/txt").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Company.BlackTechInfoId[curCompany]);
        }
        else
        {
            company.Find("blacktech/txt").GetComponent<Text>().text = "???";
        }

        //奖励
        bool canget = false;
        // For type-0 companies, award state 1 (set by GetBlackAwardGem) replaces the description,
        // and state 2 (set by FinishBuy) shows the claim button.
        if (GameData.World.GetCompanyBlackAward[curCompany] == 1 && GameConfig.Company.BlackTechType[curCompany] == 0)
        {
            company.Find("blacktech/txt").GetComponent<Text>().text = LanguageBase.GetString(280);
        }
        if (GameData.World.GetCompanyBlackAward[curCompany] == 2 && GameConfig.Company.BlackTechType[curCompany] == 0)
        {
            canget = true;
        }
        company.Find("blacktech/btn_getgem").gameObject.SetActive(canget);


        //远程人情况
        if (GameData.World.CompanyRobotId[curCompany] > -1)
        {
            // IntoLeader reads the NPC id from the OptionData of the object it is given.
            robot.Find("haverobot").GetComponent<OptionData>().ID = GameData.World.CompanyRobotId[curCompany];

            robot.Find("norobot").gameObject.SetActive(false);
            robot.Find("haverobot").gameObject.SetActive(true);


            //显示头像
            int botId = GameData.World.CompanyRobotId[curCompany];

            Texture2D tex = (Texture2D)(Resources.Load(GameConfig.Npc.iconPath[GameData.Npc.PrefabId[botId]]));
            Sprite tempicon = Sprite.Create(tex, new Rect(new Vector2(0, 0), new Vector2(tex.width, tex.height)), new Vector2(0.5f, 0.5f));
            robot.Find("haverobot/icon").GetComponent<Image>().sprite = tempicon;


            robot.Find("haverobot/name").GetComponent<Text>().text = GameData.Npc.Name[botId];

            int state = GameData.World.CompanyRobotState[curCompany];
            //等级,空职位/公司工作                     只有当升入高层时不显示枚举，其他时候都显示枚举

            robot.Find("haverobot/tip").GetComponent<Text>().text = GetRobotTip(botId);

            //显示功能按钮
            //0，-1空职位 1提升贡献值 2潜规则 3已进入高层 4潜公司高层 5已破解秘技

            string buttonText = "";
            string buttonTip = "";

            // Each branch sets the visibility of all five children for its state, so states not
            // listed here leave whatever the previous redraw set.
            if (state == 5)//自动离职
            {
                robot.Find("haverobot/tip").gameObject.SetActive(true);
                robot.Find("haverobot/Slider").gameObject.SetActive(false);
                robot.Find("haverobot/btn_speedup").gameObject.SetActive(false);
                robot.Find("haverobot/btn_intoleader").gameObject.SetActive(false);
                robot.Find("haverobot/btn_lookingfor").gameObject.SetActive(false);
            }
            else if (state == 3)//已进入高层
            {
                robot.Find("haverobot/tip").gameObject.SetActive(true);
                robot.Find("haverobot/Slider").gameObject.SetActive(false);
                robot.Find("haverobot/btn_speedup").gameObject.SetActive(false);
                robot.Find("haverobot/btn_intoleader").gameObject.SetActive(true);
                robot.Find("haverobot/btn_lookingfor").gameObject.SetActive(false);

                buttonText = LanguageBase.GetString(275);
                int count = GameData.World.CompanyRobotGetSharesCount[curCompany];
                // The condition text is chosen by indexing RobotGetSharesCondition directly with
                // the shares count.
                buttonTip = string.Format(LanguageBase.GetString(276), GameDefine.RobotGetSharesCondition[count]);
            }
            else if ((state == 0) || (state == 2) || (state == 4))//寻找秘技,潜规则,潜公司高层
            {
                robot.Find("haverobot/tip").gameObject.SetActive(true);
                robot.Find("haverobot/Slider").gameObject.SetActive(true);
                robot.Find("haverobot/btn_speedup").gameObject.SetActive(true);
                robot.Find("haverobot/btn_intoleader").gameObject.SetActive(false);
                robot.Find("haverobot/btn_lookingfor").gameObject.SetActive(false);

                // Progress is the value GetRealTimeLong returns for the stored start time, divided
                // by the configured duration and capped at 1; e.g. 300 of 600 gives 0.5 and 900 of
                // 600 gives 1. State 0 uses the black-tech timer, and states 2 and 4 use the
                // leader timer.
                float sliderValue = 0;
                string txt = "";
                float lefttime = 0;
                if (state == 0)
                {
                    sliderValue = Mathf.Min(1,GameLogic.GetRealTimeLong(GameData.World.StartGetCompanyBlackTechTime[curCompany]) / GameConfig.Company.GetBlackTechTime[curCompany]);
                    txt = LanguageBase.GetString(277);
                    lefttime = GameLogic.GetCompanyRobotLeftTime(0, curCompany);
                }
                else if (state == 2)
                {
                    sliderValue = Mathf.Min(1,GameLogic.GetRealTimeLong(GameData.World.StartIntoCompanyLeaderTime[curCompany]) / GameConfig.Company.IntoLeaderTime[curCompany]);
                    txt = LanguageBase.GetString(278);
                    lefttime = GameLogic.GetCompanyRobotLeftTime(1, curCompany);
                }
                else if (state == 4)
                {
                    sliderValue = Mathf.Min(1,GameLogic.GetRealTimeLong(GameData.World.StartIntoCompanyLeaderTime[curCompany]) / GameConfig.Company.IntoLeaderTime[curCompany]);
                    txt = LanguageBase.GetString(279);
                    lefttime = GameLogic.GetCompanyRobotLeftTime(1, curCompany);
                }
                robot.Find("haverobot/Slider").GetComponent<Slider>().value = sliderValue;
                robot.Find("haverobot/Slider/lefttime").GetComponent<Text>().text = GameLogic.GetCountdown(lefttime);
                robot.Find("haverobot/Slider/txt_tip").GetComponent<Text>().text = txt;




            }
            else if (state == 1)//已破解秘技，可以选择职位了
            {
                robot.Find("haverobot/tip").gameObject.SetActive(true);
                robot.Find("haverobot/Slider").gameObject.SetActive(false);
                robot.Find("haverobot/btn_speedup").gameObject.SetActive(false);
                robot.Find("haverobot/btn_intoleader").gameObject.SetActive(true);


                string buytip="";
                // The share hint is added only before the company is bought and only while the
                // count is still a valid index into RobotGetShares.
                if (!GameLogic.IsBoughtCompany(curCompany))
                {
                    if (GameData.World.CompanyRobotGetSharesCount[curCompany] < GameDefine.RobotGetShares.Length)
                        buytip = string.Format(LanguageBase.GetString(535), GameDefine.RobotGetShares[GameData.World.CompanyRobotGetSharesCount[curCompany]]);
                }

                buttonText = string.Format(LanguageBase.GetString(269) + buytip);
                buttonTip = string.Format(LanguageBase.GetString(276), GetRobotGetSharesCondition());

                robot.Find("haverobot/btn_lookingfor").gameObject.SetActive(false);
            }
            else if (state == -1)//不可选择职位了
            {
                robot.Find("haverobot/tip").gameObject.SetActive(true);
                robot.Find("haverobot/Slider").gameObject.SetActive(false);
                robot.Find("haverobot/btn_speedup").gameObject.SetActive(false);
                robot.Find("haverobot/btn_intoleader").gameObject.SetActive(false);

                robot.Find("haverobot/btn_lookingfor").gameObject.SetActive(true);
            }



            // For a bought company at state 3 or above, both action buttons are hidden, overriding
            // what the state branch set.
            if (GameLogic.IsBoughtCompany(curCompany))
            {
                //已经完成秘技时，底下两个按钮都取缔掉
                if (GameData.World.CompanyRobotState[curCompany] >= 3)
                {
                    robot.Find("haverobot/btn_lookingfor").gameObject.SetActive(false);
                    robot.Find("haverobot/btn_intoleader").gameObject.SetActive(false);
                }
            }


            robot.Find("haverobot/btn_intoleader/Text").GetComponent<Text>().text = buttonText;
            robot.Find("haverobot/btn_intoleader/tip").GetComponent<Text>().text = buttonTip;


        }
        else
        {
            robot.Find("norobot").gameObject.SetActive(true);
            robot.Find("haverobot").gameObject.SetActive(false);
        }
    }

    private string GetRobotTip(int botId)
    {
        // Fills format 285 with the localised post name and the salary stored on the NPC.
        return string.Format(LanguageBase.GetString(285), LanguageBase.GetString(GameData.Npc.CompanyPostId[botId]), GameData.Npc.CompanySalary[botId]);
    }

    public void LookingForBlackTech()
    {
        // The start time is saved as a local-time string; the slider and GetReduceCost read it
        // back through GetRealTimeLong.
        GameData.World.StartGetCompanyBlackTechTime[curCompany] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        GameData.World.CompanyRobotState[curCompany] = 0;

        UpdateUI();

        GameLogic.RefreshCompany();
    }

    private int GetRobotGetSharesCondition()
    {
        // At state 1 the first condition is always used. Otherwise the entry at the shares count
        // is used, falling back to the first entry once the count runs past the array.
        int condition =GameDefine.RobotGetSharesCondition[0];
        if (GameData.World.CompanyRobotState[curCompany] != 1)
        {
            if (GameData.World.CompanyRobotGetSharesCount[curCompany] >= GameDefine.RobotGetSharesCondition.Length)
            {
            }
            else
            {
                condition = GameDefine.RobotGetSharesCondition[GameData.World.CompanyRobotGetSharesCount[curCompany]];
            }
        }
        return condition;
    }

    public void IntoLeader(GameObject btnobj)
    {
        int botId = btnobj.GetComponent<OptionData>().ID;

        // The NPC's talent level must meet the current shares condition before the leader timer
        // can start.
        if (!GameData.IsNpcTalentLvEnough(botId, GetRobotGetSharesCondition(), GameConfig.Work.UpgradeNeedExp.Length - 1))
        {
            GameLogic.SystemMsg(string.Format(LanguageBase.GetString(286), GameData.Npc.Name[botId]));
        }
        else
        {
            // Both outcomes restart the leader timer. State 1 moves to 2 and any other state moves
            // to 4, which FinishBuy later turns into 5 when the purchase completes.
            GameData.World.StartIntoCompanyLeaderTime[curCompany] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (GameData.World.CompanyRobotState[curCompany] == 1)
                GameData.World.CompanyRobotState[curCompany] = 2;
            else
                GameData.World.CompanyRobotState[curCompany] = 4;

            UpdateUI();

            GameLogic.RefreshCompany();
        }
    }

    public void BuyShare()
    {
        // Step purchase (type 0). CheckBuy must pass before any money is taken.
        if (!CheckBuy(0))
        {
            return;
        }

        // Cost and message are taken before progress changes, because both are derived from the
        // progress that is about to be updated.
        GameData.SetMoney_L(-GetBuyCost());

        GameLogic.SystemMsg(string.Format(LanguageBase.GetString(287), GetCanBuyProgress()));

        // Progress is clamped to the total. With a total of 100 and a step of 10, 95 becomes 100
        // and 80 becomes 90.
        if (GameData.World.CompanyBuyProgress[curCompany] + GameDefine.PerBuyCompanyProgress >= GameDefine.CompanyProgress)
        {
            GameData.World.CompanyBuyProgress[curCompany] = GameDefine.CompanyProgress;
        }
        else
        {
            GameData.World.CompanyBuyProgress[curCompany] = GameData.World.CompanyBuyProgress[curCompany] + GetCanBuyProgress();
        }

        FinishBuy();
    }

    private long GetBuyCost()
    {
        // Cost is price times the step, divided by 100. The cast truncates a fractional step, so
        // price 50000 with step 10 costs 5000.
        return (GameData.World.CompanyPrice[curCompany] * (long)(GetCanBuyProgress()) / 100);
    }

    private float GetCanBuyProgress()
    {
        // The last step is shortened to what remains; e.g. total 100 and current 95 give 5 instead
        // of the full step.
        if ((GameDefine.CompanyProgress - GameData.World.CompanyBuyProgress[curCompany]) < GameDefine.PerBuyCompanyProgress)
        {
            return (GameDefine.CompanyProgress - GameData.World.CompanyBuyProgress[curCompany]);
        }
        else
        {
            return GameDefine.PerBuyCompanyProgress;
        }
    }

    private void FinishBuy()
    {
        // When CanGetHalfBlackTechEffect reports true, state 0 becomes 1 and award 0 becomes 2.
        // Later values are left alone, so these changes happen at most once.
        if (GameLogic.CanGetHalfBlackTechEffect(curCompany))
        {
            if (GameData.World.CompanyRobotState[curCompany] == 0)
                GameData.World.CompanyRobotState[curCompany] = 1;//如果第一次刚刚过了一半，那么立马开启工作。

            if (GameData.World.GetCompanyBlackAward[curCompany] == 0)
                GameData.World.GetCompanyBlackAward[curCompany] = 2;



            //如果是需要提前消息的
            if (GameConfig.Company.BlackTechType[curCompany] == 1)
            {
                // Type-1 tech is marked 2 here and set to 1 once the company is fully bought.
                GameData.Player.TechUnlock[GameConfig.Company.BlackTechEffect[curCompany]] = 2;
            }

        }

        //如果任务完成的话!
        if (GameLogic.IsBoughtCompany(curCompany))
        {
            //如果是黑科技应用,效果立马变化。

            if (GameConfig.Company.BlackTechType[curCompany] == 1)
            {
                GameData.Player.TechUnlock[GameConfig.Company.BlackTechEffect[curCompany]] = 1;

                GameLogic.UnlockTechEffect(GameConfig.Company.BlackTechEffect[curCompany]);

                GameData.Player.UnlockTechNum++;

                GameLogic.RecordEvent(6, curCompany);
            }
            if (GameData.World.CompanyRobotState[curCompany] == 4)
                GameData.World.CompanyRobotState[curCompany] = 5;

            GameLogic.CheckGoal();

            GameLogic.SystemTip(string.Format(LanguageBase.GetString(288), GameData.GetCompanyName(curCompany)));
            GameData.Player.BuyCompanyNum++;
        }
        //刷新公司
        UpdateUI();
        GameLogic.RefreshCompany();

        // The rank panel is redrawn only while it is visible.
        if (Game.GetComponent<UI_CompanyRank>().thisUI.gameObject.activeSelf)
            Game.GetComponent<UI_CompanyRank>().UpdateUI();
    }

    //股票0，保底1，潜规则2
    private bool CheckBuy(int buyType)
    {
        // Checks run in order, and the first failure shows its message: already bought (289), not
        // enough money (294), then CanBuy (290). Type 0 needs only the step cost, and other types
        // need the full price.
        if (GameLogic.IsBoughtCompany(curCompany))
        {
            GameLogic.SystemMsg(LanguageBase.GetString(289));
            return false;
        }

        long needgold = GameData.World.CompanyPrice[curCompany];

        if (buyType == 0)
        {
            needgold = GetBuyCost();
        }


        if (needgold > GameData.Player.Money)
        {
            GameLogic.SystemMsg(LanguageBase.GetString(294));
            return false;
        }


        if (!CanBuy(buyType))
        {
            GameLogic.SystemMsg(LanguageBase.GetString(290));
            return false;
        }


        return true;

    }

    //先判断条件成功没，再判断进度条允许不
    private bool CanBuy(int buyType)
    {
        // A step purchase passes if the money condition holds or progress is still below the
        // total. Other types require the condition.
        if (buyType == 0)
        {
            if (CheckCondition())
            {
                return true;

            }
            else if (GameData.World.CompanyBuyProgress[curCompany] < GameDefine.CompanyProgress)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return CheckCondition();
        }
    }

    private bool CheckCondition()
    {
        // Money needed is price times BuyCompanyConditionFactor; at robot state 3 the player is
        // also credited price times IntoCompanyLeaderEffect. E.g. price 10000, factor 2, effect
        // 0.5 and money 16000 pass at state 3 (21000 against 20000) and fail otherwise.
        long have_money = GameData.Player.Money;
        long need_money = (long)(GameData.World.CompanyPrice[curCompany] * GameDefine.BuyCompanyConditionFactor);

        if (GameData.World.CompanyRobotState[curCompany] == 3)
        {
            have_money += (long)(GameData.World.CompanyPrice[curCompany] * GameDefine.IntoCompanyLeaderEffect);
        }

        if (need_money <= have_money)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // ---打开远程人职位，把可选择对象列表弹出来。
    public void OpenRobotList()
    {
        // Candidates are NPCs in state 2 with no company and enough ability, taken in
        // GameData.Npcs order; the scan stops after the first 30.
        robotlist.gameObject.SetActive(true);

        int count = 0;
        List<int> ids = new List<int>();

        //筛出最终符合条件的30个人才


        for (int i = 0; i < GameData.Npcs.Count; i++)
        {
            int npcid = GameData.Npcs[i];
            //找待就业的人
            if ((GameData.Npc.State[npcid] == 2) && (GameData.Npc.CompanyId[npcid] == -1) && (GameData.Npc.Ability[npcid] >= GameDefine.InterviewCondition))
            {
                ids.Add(npcid);
                count++;

                if (count >= 30)
                {
                    break;
                }
            }

        }

        Transform tempRoot = robotlist.Find("window/list/scroll/grid");
        for (int i = 0; i < ids.Count; i++)
        {
            //生成物体
            Transform child = UnityEngine.Object.Instantiate(tempRoot.Find("child"));
            child.SetParent(tempRoot, false);
            //这个存放npc的id
            child.GetComponent<OptionData>().ID = ids[i];
            int tempId = ids[i];


            //显示头像
            Texture2D tex = (Texture2D)(Resources.Load(GameConfig.Npc.iconPath[GameData.Npc.PrefabId[tempId]]));
            Sprite tempicon = Sprite.Create(tex, new Rect(new Vector2(0, 0), new Vector2(tex.width, tex.height)), new Vector2(0.5f, 0.5f));
            child.Find("icon").GetComponent<Image>().sprite = tempicon;

            //名字
            child.Find("name").GetComponent<Text>().text = GameData.Npc.Name[tempId];

            //工作icon 和 等级
            Texture2D tex1 = (Texture2D)(Resources.Load(GameConfig.Work.iconPath[GameData.Npc.WorkId[tempId]]));
            Sprite tempicon1 = Sprite.Create(tex1, new Rect(new Vector2(0, 0), new Vector2(tex1.width, tex1.height)), new Vector2(0.5f, 0.5f));
            child.Find("workicon").GetComponent<Image>().sprite = tempicon1;
            // Talent is indexed by work id first and NPC id second.
            child.Find("workicon/lv").GetComponent<Text>().text = GameData.Npc.Talent[GameData.Npc.WorkId[tempId]][tempId].ToString();

            //能力值

            child.Find("ability/num").GetComponent<Text>().text = GameData.Npc.Ability[tempId].ToString("f2");

            // The clone is activated explicitly so the entry shows.
            child.gameObject.SetActive(true);
        }

        if (ids.Count == 0)
        {
            robotlist.Find("window/norobottip").gameObject.SetActive(true);
        }
        else
        {
            robotlist.Find("window/norobottip").gameObject.SetActive(false);

        }

        robotlist.Find("window/txt_tip").GetComponent<Text>().text= string.Format(LanguageBase.GetString(296), GameDefine.InterviewCondition);
    }


    //销毁与关闭列表
    public void CloseRobotList()
    {

        //目标是删掉除了模板的其他child
        foreach (Transform child in robotlist.Find("window/list/scroll/grid"))
        {
            if (child.GetComponent<OptionData>().ID == -99)
            {

            }
            else
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }

        robotlist.gameObject.SetActive(false);

    }

    public void Interview(GameObject child)
    {
        curInterviewNpcId = child.GetComponent<OptionData>().ID;

        // CompanyInterviewRobotId holds the NPC that last failed an interview here, and that NPC
        // is refused straight away.
        if (GameData.World.CompanyInterviewRobotId[curCompany] == curInterviewNpcId)
        {
            GameLogic.SystemMsg(string.Format(LanguageBase.GetString(297), GameData.Npc.Name[curInterviewNpcId]));
            return;
        }


        // The float roll runs from InterviewProbAddBase times the NPC's share of maxNpcAbility up
        // to RobotInterviewProb[0], and succeeds above RobotInterviewProb[1]. Higher ability
        // raises the lower bound; e.g. bounds 0.15..1 with a threshold of 0.5 give a chance of
        // about 0.59.
        if (UnityEngine.Random.Range(0 + GameDefine.InterviewProbAddBase * GameData.Npc.Ability[curInterviewNpcId] / GameDefine.maxNpcAbility, GameDefine.RobotInterviewProb[0]) > GameDefine.RobotInterviewProb[1])
        {
            GameLogic.InterviewSuccess = true;
        }
        // The result stays in the static InterviewSuccess flag until the animation ends and
        // Interview_ reads it.
        PlayInterviewAni();//动画返回后再处理成功与否的事情。即Interview_
    }

    private void Interview_()
    {
        if (GameLogic.InterviewSuccess)
        {
            // On success the NPC starts at state -1, and any of the following three checks moves
            // it to state 1.
            GameData.World.CompanyRobotId[curCompany] = curInterviewNpcId;
            GameData.World.CompanyRobotState[curCompany] = -1;

            //如果工作已经过一般了，那么立马切换状态
            if (GameLogic.CanGetHalfBlackTechEffect(curCompany))
            {
                GameData.World.CompanyRobotState[curCompany] = 1;
            }
            //如果已经领取了礼包或者基金，那么立马变成寻求工作状态
            if (GameData.World.GetCompanyBlackAward[curCompany] == 2 || GameData.World.GetCompanyBlackAward[curCompany] == 1)
            {
                GameData.World.CompanyRobotState[curCompany] = 1;
            }
            //如果没有股票的话，立马变成寻求工作状态
            if (GameData.World.CompanyRobotGetSharesCount[curCompany] >= GameDefine.RobotGetShares.Length)
            {
                GameData.World.CompanyRobotState[curCompany] = 1;
            }



            // Random.Range with int arguments excludes the upper bound, so every post can be picked.
            GameData.Npc.CompanyPostId[curInterviewNpcId] = GameDefine.CompanyPostInfoId[UnityEngine.Random.Range(0, GameDefine.CompanyPostInfoId.Length)];
            // The NPC leaves its current work: state 3, no work id, no work income, and this
            // company as its employer.
            GameData.Npc.CompanySalary[curInterviewNpcId] = GameData.GetNpcCompanyPay(curInterviewNpcId, 0);


            GameData.Npc.CompanyId[curInterviewNpcId] = curCompany;
            GameData.Npc.State[curInterviewNpcId] = 3;
            GameData.Npc.WorkId[curInterviewNpcId] = -1;
            GameData.Npc.WorkState[curInterviewNpcId] = -1;
            GameData.Npc.WorkIncome[curInterviewNpcId] = 0;

            GameLogic.SystemMsg_Big(LanguageBase.GetString(298));

            //刷新公司
            GameLogic.RefreshCompany();
            UpdateUI();
        }
        else
        {
            // A failed NPC is recorded so Interview refuses it next time.
            GameData.World.CompanyInterviewRobotId[curCompany] = curInterviewNpcId;
            GameLogic.SystemTip(LanguageBase.GetString(299));
        }


        // Interview only ever sets the flag to true, so it must be reset here before the next
        // interview.
        GameLogic.InterviewSuccess = false;

        CloseRobotList();
    }


    private void PlayInterviewAni()
    {
        // The cameras are swapped so the small scene shows in place of the UI until
        // StopInterviewAni swaps them back.
        OtherCamera.gameObject.SetActive(true);
        UICamera.gameObject.SetActive(false);

        GameObject child = Instantiate(Resources.Load<GameObject>(GameConfig.Npc.prefabPath[GameData.Npc.PrefabId[curInterviewNpcId]]));
        child.transform.position = new Vector3(GameDefine.SmallSceneX, GameDefine.SmallSceneY, 0);
        child.transform.SetParent(SmallScene.Find("Npc"), false);
        child.GetComponent<OptionData>().ID = curInterviewNpcId;
        child.GetComponent<Touch2D>().index = -1;
        child.GetComponent<RoleAni>().STATE_INTERVIEW = 1;


        // The layer is set on the root and on every descendant, inactive ones included, so the
        // whole model shares it.
        child.layer = 8;
        foreach (Transform t in child.transform.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = 8;
        }

        //打开一个关闭面板（关闭UI不生效，设置为不可见即可，延时也需要主动控制）
        float duration = 6.0f;//与roleani里一致
        // Invoke calls the method by its name string, so renaming StopInterviewAni would stop the
        // interview from ever resolving. The UI cover gets the same duration.
        Invoke("StopInterviewAni", duration);

        //打开遮罩
        Game.GetComponent<GameLogic2>().ShowUICover(duration);
    }

    private void StopInterviewAni()
    {
        OtherCamera.gameObject.SetActive(false);
        UICamera.gameObject.SetActive(true);
        // Every child under SmallScene/Npc is removed, not only the one spawned here.
        foreach (Transform child in SmallScene.Find("Npc"))
        {
            Destroy(child.gameObject);
        }

        Interview_();
    }

    public void OpenBlackTechTip()
    {
        GameLogic.SystemTip(LanguageBase.GetString(300));
    }



    public void OpenChangeName()
    {
        // Renaming is allowed only once bought progress reaches ChangeCompanyNameProgress, and the
        // input box starts empty.
        if (GameData.World.CompanyBuyProgress[curCompany] < GameDefine.ChangeCompanyNameProgress)
        {
            GameLogic.SystemMsg(LanguageBase.GetString(331));
            return;
        }
        thisUI.Find("window/changename").gameObject.SetActive(true);
        thisUI.Find("window/changename/img_back/InputField").GetComponent<InputField>().text = "";
    }

    public void CloseChangeName()
    {
        thisUI.Find("window/changename").gameObject.SetActive(false);
    }

    public void ChangeName(Text name)
    {
        if (curCompany == -1)
            return;

        // An empty name is rejected with message 332, and the stored name is left unchanged.
        if (name.text == "")
        {
            GameLogic.SystemMsg(LanguageBase.GetString(332));
            return;
        }
        GameData.World.CompanyName[curCompany] = name.text;
        CloseChangeName();

        UpdateUI();
        GameLogic.RefreshCompany();
    }


      //领取奖励钻石
    public void GetBlackAwardGem()
    {
        // Award state 1 means already claimed, so the gems are paid only once. The gem amount
        // comes from BlackTechEffect, the same field that type-1 companies use as a TechUnlock
        // index.
        if (GameData.World.GetCompanyBlackAward[curCompany] == 1)
        {
            return;
        }
 
        GameData.SetGem(GameConfig.Company.BlackTechEffect[curCompany]);
        GameData.World.GetCompanyBlackAward[curCompany] = 1;


        UpdateUI();
        
    }


    //看广告
    public void ReduceTimeByAd()
    {
        // The static company index is set before the ad request so that the ad handler in
        // GameLogic2 can read which company it applies to.
        GameLogic2.viewAD_Company = curCompany;
        Game.GetComponent<GameLogic2>().ViewAd(3);
    }



    //钻石减时间
    public void OpenReduce()
    {
        reduce.gameObject.SetActive(true);

        reduce.Find("img_back/btn_reducebygem/cost").GetComponent<Text>().text = GetReduceCost().ToString();

        GameLogic.ColorCost(GetReduceCost(), -1, 1, reduce.Find("img_back/btn_reducebygem/cost").gameObject);
    }

    private int GetReduceCost()
    {
        // From state 2 on, the leader timer is priced, otherwise the black-tech timer.
        float normaltime = GameConfig.Company.GetBlackTechTime[curCompany];
        string starttime = GameData.World.StartGetCompanyBlackTechTime[curCompany];
        if (GameData.World.CompanyRobotState[curCompany] >= 2)
        {
            normaltime = GameConfig.Company.IntoLeaderTime[curCompany];
            starttime = GameData.World.StartIntoCompanyLeaderTime[curCompany];
        }
        // Remaining time is divided by CompanyRightNowCostBaseTime, scaled by
        // CompanyRightNowCostBase, clamped between MinCompanyRightNowCost and
        // CompanyRightNowCostBase, and truncated. E.g. 300 left with base time 600 and base 50
        // costs 25, and 1800 left is capped at 50.
        float gemcost = (normaltime - GameLogic.GetRealTimeLong(starttime)) / GameDefine.CompanyRightNowCostBaseTime * GameDefine.CompanyRightNowCostBase;

        if (gemcost > GameDefine.CompanyRightNowCostBase)
        {
            gemcost = GameDefine.CompanyRightNowCostBase;
        }
        else if (gemcost < GameDefine.MinCompanyRightNowCost)
        {
            gemcost = GameDefine.MinCompanyRightNowCost;
        }
        return (int)gemcost;
    }


    //关闭玩钻石减时间
    public void CloseReduce()
    {
        reduce.gameObject.SetActive(false);
    }

    //显示花钻石快速完成远程人目标
    public void RobotFinishRightNow()
    {
        int gemcost = GetReduceCost();


        // The cost is recomputed here, so it reflects the time of the click rather than the time
        // the dialog opened.
        if (GameData.Player.Gem < gemcost)
        {
            GameLogic.SystemMsg(LanguageBase.GetString(295));
            return;
        }

        //扣除钻石数量
        GameData.SetGem(-gemcost);

        //完成
        GameData.World.CompanyReduceTime[curCompany] = 2;



        CloseReduce();

        //关闭界面
        Game.GetComponent<GameLogic2>().ShowUICover(1.1f);

    }



    // Use this for initialization
    void Start () {
        // Caches the four sub-panels that the other methods use.
        company = thisUI.Find("window/company");
        robot = thisUI.Find("window/robot");
        robotlist = thisUI.Find("window/robotlist");
        reduce = thisUI.Find("window/reduce");
    }
	
	// Update is called once per frame
	void Update () {

        // Redraws only while the panel is visible, once every GameDefine.perWorldTime seconds, and
        // resets the counter to 0 so any overshoot is dropped.
        if (!thisUI.gameObject.activeSelf)
            return;

        timekeeping += Time.deltaTime;
        if (timekeeping >= GameDefine.perWorldTime)
        {
            timekeeping = 0;
            UpdateUI();
        }
    }

    
    

}
