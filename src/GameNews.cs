/*
 * Creates and settles news entries kept as parallel lists in GameData.News, so one index addresses
 * the same entry in every list. SendNews builds player events of types 2 to 5 with state 0, and
 * SendNewsById builds configured events with state 1; both add the entry through Send.
 * DealWithNews applies the accept or refuse choice for types 2 to 5 and then marks the entry
 * handled. DealWithNewsOnExpired fines an unanswered tax entry.
 */
using UnityEngine;

public class GameNews : MonoBehaviour
{
    /// <summary>
    /// 发送新闻
    /// </summary>
    /// <param name="newsType">1随机，2代理税，3访客，4兼并，5出售物品</param>
    public static void SendNews(int newsType)
    {
        // For type 1 or any unlisted type no branch runs, so an entry with empty text, effect 0
        // and time 0 is still added.
        string info = "";

        int state = 0;
        int effectType = newsType;
        int effect = 0;
        float effectiveTime = 0;
        if (newsType == 2)
        {
            // The rate starts from TaxFactor and is cut by technology 36's effect when it is
            // unlocked, or by that effect times HalfBlackTechFactor when its company qualifies for
            // the half effect.
            float tax = GameData.Player.TaxFactor;
            int tech = 36;
            float cut = 0f;
            if (GameData.Player.TechUnlock[tech] == 1)
            {
                cut = GameConfig.Technology.Effect[tech];
            }
            else if (GameLogic.CanGetHalfBlackTechEffect(GameConfig.Technology.CompanyId[tech]))
            {
                cut = GameConfig.Technology.Effect[tech] * GameDefine.HalfBlackTechFactor;
            }
            tax -= cut;
            // A negative rate becomes 0.01, e.g. 0.2 minus 0.25; a rate of exactly 0 stays 0 and
            // leads to the early return below.
            if (tax < 0)
            {
                tax = 0.01f;
            }

            // The tax is the rate times MonthMoney, truncated, e.g. 0.1 of 5,000,000 is 500,000;
            // above the threshold it is fixed at the capped value, which fits in int.
            int taxValue = (int)(tax * GameData.Player.MonthMoney);
            if (GameData.Player.MonthMoney > 6300000000)//上限21亿
            {
                taxValue = 2100000000;
            }

            // A tax of zero or less creates no news at all.
            if (taxValue <= 0)
            {
                return;
            }

            info = string.Format(LanguageBase.GetString(479), taxValue);

            state = 0;
            effectType = newsType;
            effect = taxValue;
            effectiveTime = GameDefine.TaxEventEffectiveTime;

            GameLogic.SystemTip_News(info + LanguageBase.GetString(480));
        }
        else if (newsType == 3)
        {
            info = LanguageBase.GetString(481);

            state = 0;
            effectType = newsType;
            // The visit entry stores the gem amount that DealWithNews uses for its reward or
            // penalty.
            effect = GameDefine.VisitEventAwardGem;
            effectiveTime = GameDefine.VisitEventEffectiveTime;

            GameLogic.SystemTip_News(info);
        }
        else if (newsType == 4)
        {
            var playerShare = (int)GameLogic.GetPlayerLeftShare();
            // The price is share/100 × BuyShareEventFactor × LastYearMoney, e.g. 20, 1.5 and
            // 1,000,000 give 300,000. Only the share is stored, and acceptance recomputes the
            // price from LastYearMoney at that moment.
            var money = (long)(playerShare / 100f * GameDefine.BuyShareEventFactor * GameData.Player.LastYearMoney);
            info = string.Format(LanguageBase.GetString(482), playerShare, money);

            state = 0;
            effectType = newsType;
            effect = playerShare;
            effectiveTime = GameDefine.BuyShareEventEffectiveTime;

            GameLogic.SystemTip_News(info);
        }
        else if (newsType == 5)
        {

            // The stored text and the shown tip differ, and the effect stays 0.
            info = string.Format(LanguageBase.GetString(559), GameDefine.SellItemEventEffectTime, GameDefine.SellItemEventCost);

            state = 0;
            effectType = newsType;
            effectiveTime = GameDefine.SellItemEventEffectiveTime;

            GameLogic.SystemTip_News(LanguageBase.GetString(562));
        }
        Send(info, state, effectType, effect, effectiveTime);
    }
    /// <summary>
    /// 发送新闻
    /// </summary>    
    /// <param name="newsId">出发的事件</param>
    public static void SendNewsById(int newsId)
    {
        string info = LanguageBase.GetString(GameConfig.News.InfoId[newsId]);
        int state = 1;
        int effectType = GameConfig.News.EffectType[newsId];
        int effect = GameConfig.News.Effect[newsId];
        float effectiveTime = GameConfig.News.EffectiveTime[newsId];

        // Type 1 also sets the tax rate from the effect as a percentage, e.g. 15 gives 0.15, which
        // the next tax news reads.
        if (effectType == 1)//策划存在数值变化，不只是百分比。
        {
            info = string.Format(info, effect.ToString());
            GameData.Player.TaxFactor = effect / 100f;
        }

        Send(info, state, effectType, effect, effectiveTime);

        GameLogic.SystemTip(info);
    }

    public static void Send(string info, int state, int effectType, int effect, float effectiveTime)
    {
        // The six Add calls keep the lists the same length, so they must stay together and in
        // step.
        GameData.News.Info.Add(info);
        GameData.News.State.Add(state);
        GameData.News.EffectType.Add(effectType);
        GameData.News.Effect.Add(effect);
        GameData.News.CreateTime.Add(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        GameData.News.EffectiveTime.Add(effectiveTime);
    }

    /// <summary>
    /// 处理新闻
    /// </summary>
    /// <param name="newsId"></param>
    /// <param name="sel">0拒绝，1赞同</param>
    public static void DealWithNews(int newsId, bool sel)
    {
        if (sel)
        {
            if (GameData.News.EffectType[newsId] == 2)
            {
                // Accepting pays the stored tax; after PayTaxAwardCondition payments in a row,
                // gems are awarded and the count starts over.
                GameData.SetMoney(0 - GameData.News.Effect[newsId]);

                GameData.Player.PayTaxCount++;
                if (GameData.Player.PayTaxCount >= GameDefine.PayTaxAwardCondition)
                {
                    GameData.SetGem(GameDefine.PayTaxAwardGem);
                    GameLogic.SystemTip(string.Format(LanguageBase.GetString(483), GameDefine.PayTaxAwardCondition, GameDefine.PayTaxAwardGem));
                    GameData.Player.PayTaxCount = 0;
                }
            }
            else if (GameData.News.EffectType[newsId] == 3)
            {
                // roll lies in [0, Prob[0]): below Prob[1] gives money, from Prob[1] up to Prob[2]
                // gives the stored gem amount, and anything higher costs money.
                float roll = Random.Range(0, GameDefine.VisitEvent_ResultProb[0]);
                string res = "";
                if (roll >= 0 && roll < GameDefine.VisitEvent_ResultProb[1])
                {
                    // The gain is gems × GetMoneyScale × StartGemExchangeMoney ×
                    // VisitEventAwardmoneyFactor; the loss in the last branch uses the same
                    // product without the last factor.
                    int tempMoney = (int)(GameData.News.Effect[newsId] * GameData.GetMoneyScale() * GameDefine.StartGemExchangeMoney * GameDefine.VisitEventAwardmoneyFactor);
                    GameData.SetMoney(tempMoney);
                    res = string.Format(LanguageBase.GetString(484), tempMoney);
                }
                else if (roll >= GameDefine.VisitEvent_ResultProb[1] && roll < GameDefine.VisitEvent_ResultProb[2])
                {
                    GameData.SetGem(GameData.News.Effect[newsId]);
                    res = string.Format(LanguageBase.GetString(485), GameData.News.Effect[newsId]);
                }
                else
                {
                    int tempMoney = (int)(GameData.News.Effect[newsId] * GameData.GetMoneyScale() * GameDefine.StartGemExchangeMoney);
                    GameData.SetMoney(-tempMoney);
                    res = string.Format(LanguageBase.GetString(486), tempMoney);
                }

                GameLogic.SystemTip(res);
            }
            else if (GameData.News.EffectType[newsId] == 4)
            {
                float share = GameData.News.Effect[newsId];

                var tempMoney = (long)(share / 100.0f * GameDefine.BuyShareEventFactor * GameData.Player.LastYearMoney);
                // The player's share drops by the sold percentage and the recomputed price is paid
                // in.
                GameData.Player.CurShare -= share;
                GameData.SetMoney_L(tempMoney);
                GameLogic.SystemTip(string.Format(LanguageBase.GetString(487), (int)share, tempMoney));
            }
            else if (GameData.News.EffectType[newsId] == 5)
            {
                // Too few gems returns before the state is set, so the entry stays open.
                if (GameData.Player.Gem < GameDefine.SellItemEventCost)
                {
                    GameLogic.SystemMsg(LanguageBase.GetString(295));
                    return;
                }

                GameData.SetGem(-GameDefine.SellItemEventCost);
                // RobotNoError gets the current time; each NPC id above -1 has its error cleared
                // and is sent back to work when it has a job, and each NPC transform is reset to
                // idle.
                GameData.Player.RobotNoError = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                foreach (var item in GameData.Npcs)
                {
                    if (item > -1)
                    {

                        GameData.Npc.ErrorState[item] = 0;

                        if (GameData.Npc.WorkId[item] > -1)
                        {
                            GameLogic.NpcGotoWork(item);
                        }

                    }
                }

                foreach (var item in GameLogic.Npc)
                {
                    var npc = (Transform)item;

                    npc.GetComponent<RoleAni>().STATE_ERROR = 0;
                    npc.GetComponent<RoleAni>().GotoIdle();
                }

                GameLogic.SystemTip(string.Format(LanguageBase.GetString(563), GameDefine.SellItemEventEffectTime));
            }
        }
        else
        {
            if (GameData.News.EffectType[newsId] == 2)
            {
                // result is a random value in [0, NotPayTaxProb[0]) plus NotPayTaxCount ×
                // perNotPayTaxAddProb, so each unpunished refusal raises the odds of a fine.
                float result = Random.Range(0, GameDefine.NotPayTaxProb[0]);
                result += GameData.Player.NotPayTaxCount * GameDefine.perNotPayTaxAddProb;
                //result大于GameDefine.NotPayTaxProb[1]才扣钱
                if (GameData.Player.Money < GameDefine.DutyFreeMoney)
                {
                    GameData.Player.NotPayTaxCount++;
                    GameLogic.SystemMsg(LanguageBase.GetString(488));
                    
                }
                else if (result > GameDefine.NotPayTaxProb[1])
                {

                    // The fine is the tax plus tax × NotPayTaxFineFactor, e.g. 1,000 at 0.5 costs
                    // 1,500, and the refusal count starts over.
                    GameData.SetMoney_L(0-GameData.News.Effect[newsId]-(long)(GameData.News.Effect[newsId]*GameDefine.NotPayTaxFineFactor));

                    GameLogic.SystemTip(string.Format(LanguageBase.GetString(489), GameDefine.NotPayTaxFineFactor * 100));
                    GameData.Player.NotPayTaxCount = 0;


                }
                else 
                {
                    GameData.Player.NotPayTaxCount++;
                    GameLogic.SystemMsg(LanguageBase.GetString(488));
                }

                // Any refusal breaks the streak of paid taxes.
                GameData.Player.PayTaxCount = 0;
            }
            else if (GameData.News.EffectType[newsId] == 3)
            {
                GameLogic.SystemMsg(LanguageBase.GetString(490));
            }
            else if (GameData.News.EffectType[newsId] == 4)
            {
                GameLogic.SystemMsg(LanguageBase.GetString(491));
            }
            else if (GameData.News.EffectType[newsId] == 5)
            {
                GameLogic.SystemMsg(LanguageBase.GetString(564));
            }
        }

        // The entry is marked handled after any choice, except the gem-shortage return above.
        GameData.News.State[newsId] = 1;
    }

    public static void DealWithNewsOnExpired(int newsId)
    {
        // Only tax entries have an expiry effect; the fine text is added to the entry and the tax
        // plus TaxFineFactor of it is charged, without changing the entry's state.
        if (GameData.News.EffectType[newsId] == 2)
        {
            //临期信件
            GameData.News.Info[newsId] += string.Format(LanguageBase.GetString(492), GameDefine.TaxFineFactor * 100);

             // The tax plus the fine, as long values like the refusal fine above.
             GameData.SetMoney_L(0 - GameData.News.Effect[newsId] - (long)(GameData.News.Effect[newsId]*GameDefine.TaxFineFactor));

            GameLogic.SystemTip(string.Format(LanguageBase.GetString(493), GameDefine.TaxFineFactor * 100));
        }
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
