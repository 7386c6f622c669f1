/*
 * Holds the game's tuning values as public static fields and declares no methods, so reading or
 * assigning these fields is all the class supports. The values include currency start amounts and
 * caps, timers in seconds or in-game days, paired or tripled probability entries, price and reward
 * amounts, camera positions, UI colours and asset path strings. None of the fields are const or
 * readonly, so an assignment anywhere at runtime changes the value for every later reader in the
 * process. The arrays are single shared objects, so writing to one element is seen everywhere the
 * array is read.
 */
using UnityEngine;

/// <summary>
/// Because it derives from MonoBehaviour, the class can be attached to a GameObject, but no member
/// needs an instance: each field belongs to the type and is set once by its initializer when the
/// type is first initialized. Several arrays hold identical contents: MoneyScale, EnergyScale,
/// DevelopScale1 and DevelopScale2 each list the same 20 factors, from 1 up to 11.2. They are still
/// four separate arrays, so changing an entry in one leaves the other three untouched.
/// </summary>
public class GameDefine : MonoBehaviour
{

    /// <summary>
    /// The value is 99,999,999,999,999, about 1e14, which is far beyond int.MaxValue
    /// (2,147,483,647). That is why money is typed long rather than int. The start amount equals
    /// maxMoney, so a fresh game begins already at the cap. Changing one of the two fields does not
    /// change the other.
    /// </summary>
    public static long startMoney = 99999999999999;
    /// <summary>
    /// This is the upper bound for money and has the same value as startMoney. As a long it leaves
    /// wide headroom below long.MaxValue (about 9.22e18): even the sum of two capped amounts, about
    /// 2e14, stays in range and cannot overflow the type.
    /// </summary>
    public static long maxMoney = 99999999999999;

    /// <summary>
    /// Gems are an int, and 2,000,000,000 sits just under int.MaxValue of 2,147,483,647. That
    /// leaves only 147,483,647 of headroom above the start amount. In C#'s default unchecked
    /// context, adding more than that to a value at this level wraps around to a negative number.
    /// The start amount equals maxGem, so a new game begins at the cap.
    /// </summary>
    public static int startGem = 2000000000;
    /// <summary>
    /// This is the gem cap and has the same value as startGem, with the same narrow int headroom.
    /// For example, 2,000,000,000 + 200,000,000 exceeds int.MaxValue and wraps negative in
    /// unchecked arithmetic. Any sum should therefore be widened or bounded before it is compared
    /// with this cap.
    /// </summary>
    public static int maxGem = 2000000000;

    //世界开始时间
    public static int[] worldStartTime = new int[] { 2030, 1, 1, 1, 1 };
    //时间流逝速度(设为0.5就是2秒过去一分钟)
    public static float perWorldTime = 1f;
    //自动保存时间
    public static float perAutoSaveTime = 10f;
    //每个npc计算经验值时间(这个不能设的太大，否则熔炉过一会才计算)
    public static float perNpcExpAddTime = 10.0f;    
    //每个npc小学习时间
    public static float perAutoStudyTime = 3.0f;
    //初始宝石可以兑换的金钱倍率
    public static int StartGemExchangeMoney = 10000;

    //全局金钱缩放值
    public static float[] MoneyScale = new float[] { 1, 2, 4, 6, 7, 8, 9, 10, 10.1f, 10.2f, 10.3f, 10.4f, 10.5f, 10.6f, 10.7f ,10.8f ,10.9f, 11f, 11.1f, 11.2f };

    //开局轮盘转动次数
    public static int startRotNum = 3;

    //转场时间(转场时UI开始渐变消失的时间)
    public static float ChangeSceneTime = 1.5f;
    //转场时间2(转场完后UI渐变出现时间)
    public static float ChangeSceneTime2 = 0.5f;
    //最大建议框数量
    public static int MaxGuideTipNum = 15;
    //需要几个私人工程师才能解锁行星界面
    public static int UnlockWorldNeedBotNum = 8;
    //最大生产机器人数量
    public static int MaxProduceRobotCount = 300;
    //修复所有机器人的损耗（每日）
    public static int RepairAllPerCost = 1;

    //npc产生时间
    public static float ProduceNpcTime = 1440f;
    //npc修复时间
    public static float RepairNpcTime = 4;
    //升级工作效率时间
    public static float UpgradeWorkTime = 10;

    //生产npc的花费
    public static int ProduceNpcCost = 50000;
    //npc初始能力范围
    public static float[] NpcStartAbility = new float[] { 0.2f, 0.5f };

    //npc的能力上限值（万）
    public static float maxNpcAbility = 2;
    //npc的意识的值上限（万）
    public static float maxNpcConsciousness = 99999;

    //npc状态动画时间
    public static float npcActionTime = 5;
    //每次npc的工作所增加的精力值
    public static int perAddEnergy = 10;
    //提交一次npc的精力的最大值（到了这个就休息）
    public static int maxEnergy = 1500;
    //精力的上限值（晋升精力上限时使用）
    public static int maxFinalEnergy = 3000;

    //npc基础学习值
    public static float baseStudy = 100f;
    //npc每个人升级的增长值
    public static float perAddStudy = 0.5f;
    //宿舍npc学习的普通等级上限值
    public static int MaxStudyLevel = 2;
    //研究界面的研究的上限值
    public static int MaxStudyLevel_Tech = 5;
    //npc移动速度
    public static float NpcSpeed = 0.6f;

    //npc状态文字
    public static int[] NpcStateNameId = new int[] { 12, 13, 14, 18 };
    //npc进入工作状态的时间
    public static float NpcWorkTime = 300f;

    //一个npc上限拥有的工作地点数量
    public static int maxWorkPlace = 50;

    //赚钱地点大于的百分比（随机数）
    public static float[] EarnBigProb = new float[] { 100, 80 };
    //赚钱地点大于的倍率(x1.5)
    public static float EarnBigFactor = 5;

    //学习地点大于的百分比（随机数）
    public static float[] StudyBigProb = new float[] { 100, 80 };
    //学习地点大于的倍率(x1.5)
    public static float StudyBigFactor = 3;

    //增加天赋经验值
    public static int AddTalentExp = 16;

    //产出加倍概率
    public static float[] BigIncomeProb = new float[] { 1000, 997 };
    //初始产出加倍倍率
    public static float BigIncomeFactor = 5;

    //npc错误处理的几率计算(npc:第二次错误，玩家着手:第一次错误，玩家自由处理:第二次错误)
    public static float[] NpcErrorProb = new float[] { 100, 95.5f, 65 };
    //npc发生错误的等待cd时间
    public static int NpcErrorCoolDown = 9;
    //玩家自由处理npc错误:1.花费二级货币2.宝石 
    public static int[] DealNpcErrorCost = { 1500, 2000 };
    //玩家自由处理npc错误的处理概率百分比（第一个值暂时未启用）
    public static int[] DealNpcErrorEffectProb = { 100, 75, 75 };
    //玩家自由处理npc错误获得的属性:1.意识 2.时间
    public static int[] DealNpcErrorEffect = { 20, 25 };

    //抽卡实验室的时间
    public static float ChouTime = 36f;
    //抽卡获得宝石后增加的倍率
    public static int ChouCostGem = 300;
    //实验室的研究增加概率倍率
    public static float LabDeviceEffect_AddStudyFactor = 3f;
    //实验室设备1的研究增加概率倍率
    public static float LabDeviceEffect_AddStudyFactor2 = 6f;
    //实验室设备2的研究时间增加概率倍率
    public static float LabDeviceEffect_AddStudyFactor3 = 2f;
    //研究获得gem的几率百分比
    public static float[] StudyingGetGemProb = { 100, 95 };
    //研究获得gem的最小值
    public static int StudyingGetMinGem = 1;
    //研究获得1gem消耗的能量值
    public static int StudyingGetOneGemCostEnergy = 600;
    //npc在实验室的工资系数
    public static float[] NpcCompanyPayFactor = new float[] { 0.6f, 1 };

    //实验室的垃圾地点数量
    public static int[] LabAshcan = new int[] { 30, 60 };
    //清理垃圾的一级货币
    public static int[] LabRubbishAwardMoney = new int[] { 2000, 4000 };
    //清理垃圾的几率
    public static int[] LabRubbishAwardGemProb = new int[] { 100, 90 };
    //清理垃圾的奖励宝石
    public static int LabRubbishAwardGem = 10;

    //公司排名显示数量
    public static int CompanyRankNum = 21;
    //初始化玩家公司的icon路径
    public static string MyCompanyIconPath = "art/ui/image/company_1";
    //初始化玩家公司的颜色
    public static Color MyCompanyIconColor = new Color(0.16f, 0.83f, 1f);
    //每次收购公司机器人增加的进度
    public static float PerBuyCompanyProgress = 10f;
    //更换公司名字的进度条
    public static float ChangeCompanyNameProgress = 75f;
    //购买公司的进度条
    public static float CompanyProgress = 100f;
    //科技黑客获得公司机器人的条件小于某个值
    public static float HalfBlackTechCondition = 51f;
    //科技黑客获得公司机器人的增加值
    public static float HalfBlackTechFactor = 0.5f;
    
    //公司股权分红
    public static float CompanyBonusFactor = 0.1f;
    //公司股权分红时间(12点和20点开始)
    public static int[] CompanyBonusTime = { 6, 12 };
    //最高分红人均收益
    public static int MaxCompanyBonus = 1000000000;
    //公司产出物品价格改变机制(每天）
    public static int CompanyPriceChangeTime = 2;
    //公司机器人薪资定义时间（每几天）
    public static int CompanyRobotSalaryChangeTime = 3;
    //公司机器人获得 金钱和宝石的时间（每几天）
    public static int CompanyRobotGetMoneyTime = 1;
    //公司产出物品的价格日增加倍率
    public static float[] CompanyPriceAddFactor = new float[] { 1.005f, 1.01f };
    //部门工作描述
    public static int[] CompanyPostInfoId = { 518, 519, 520, 521, 522 };
    //公司等阶机器人面试判断条件(暂时屏蔽该功能)
    public static float InterviewCondition = 1.05f;
    //公司机器人面试 几率信息:第一个表示 npc和公司等阶相同 第二个表示 npc比公司低一级
    public static float[] RobotInterviewProb = { 100, 70 };
    //公司机器人面试 几率计算增加值
    public static float InterviewProbAddBase = 100f;
    //公司工程师机器人的薪水
    public static int CompanyRobotSalary = 60000;
    //公司领队机器人的薪水
    public static int CompanyRobotLeaderSalary = 166666;
    //购买公司的条件值相对于玩家自己的公司等级的倍率
    public static float BuyCompanyConditionFactor = 1.3f;
    //使用公司领队的私人订阅效果加成
    public static float IntoCompanyLeaderEffect = 0.2f;

    //获得股权的概率值
    public static float[] RobotGetShares = new float[] { 1, 1, 1, 1, 1 };
    //获得股权的公司机器人数量
    public static int[] RobotGetSharesCondition = new int[] { 1, 2, 3, 4, 5 };
    
    //臭不要脸的打赏时间（时间戳）
    public static int awardTime = 150;
    //臭不要脸的打赏概率
    public static float[] awardGemProb = new float[] { 100, 50 };
    //臭不要脸的打赏一级货币
    public static int awardMoney = 300000;
    //臭不要脸的打赏二级货币
    public static int awardGem = 40;
    //分享奖励宝石
    public static int shareAwardGem = 150;
    //分享奖励分享次数
    public static int shareAwardTimes = 7;
    //好评奖励宝石(暂未启用)
    public static int reviewAwardGem = 300;
    //询问玩家需要分享的时间
    public static int[] showAwardShareBtnTime = { 2030, 1, 4, 1, 1 };

    //黑户口事件发生的时间固定间隔
    public static int BlackAwardTime = 60;
    
    //纳税事件发生的时间概率信息
    public static int[] TaxTime = { 4, 3, 1 };
    //纳税事件的有效时间
    public static float TaxEventEffectiveTime = 300f;
    //纳税事件的罚款计算系数
    public static float TaxFineFactor = 0.2f;
    //不纳税的几率信息
    public static float[] NotPayTaxProb = { 100, 80 };
    //每次不纳税增加的几率
    public static float perNotPayTaxAddProb = 20;
    //不纳税罚款的比例系数
    public static float NotPayTaxFineFactor = 3f; 

    //享受免税金额
    public static int DutyFreeMoney = 100000;

    //走访事件开启条件
    public static int VisitEventStartCondition = 25;
    //走访事件发生的周期时间
    public static int[] VisitTime = { 2, 10, 1 }; 
    //走访事件结果发生的产生时间
    public static float VisitEventEffectiveTime = 300f;
    //走访事件需要纳税和没有的几率
    public static float[] VisitEventProb = { 100, 45 };
    //走访事件发生结果1的条件
    public static float[] VisitEvent_ResultProb = { 100,30,55,100 };
    //走访事件结果2奖励二级货币
    public static int VisitEventAwardGem = 40;
    //走访事件结果2奖励百分比
    public static float VisitEventAwardmoneyFactor = 0.5f;

    //走访时不纳税事件的的奖励条件
    public static int PayTaxAwardCondition = 10;
    //走访时不纳税事件的的奖励二级货币
    public static int PayTaxAwardGem = 50;

    //走访时意识大于多少的事件条件
    public static int ConsciousnessEventCondition = 15;
    //走访时发生意识事件的几率
    public static float[] ConsciousnessEventProb = { 3600, 3594 };
    //走访时发生意识事件的奖励参数（二级货币的倍率）
    public static int ConsciousnessEventAwardParam = 2;

    //发生股票分红事件的时间周期
    public static int BuyShareEventStartYear = 5;
    //发生股票分红事件的时机
    public static int[] BuyShareEventTime_Month = { 3, 9 };
    //发生股票分红事件的举办时间月开始(走访在之前时间，否则不出)
    public static int[] BuyShareEventTime = { 4, 10, 4 };
    //发生股票分红事件的可以选择投资的倍率
    public static float BuyShareEventFactor = 2f;
    //发生股票分红事件的投资金额计算时间
    public static int[] DividendsTime = { 1, 1, 2, 2 };
    //发生股票分红事件的买入股权百分比
    public static float BuyShareEventShare = 10f;
    //玩家自己的股票价值的上限值
    public static float MinCurShare = 51;
    //发生股票分红事件的有效时间
    public static float BuyShareEventEffectiveTime = 600f;
    //发生股票分红事件的玩家自己选择再次投资的倍率
    public static float ReBuyShareEventFactor = 3f; 

    //次周售出物品的有效时间
    public static float SellItemEventEffectiveTime = 600f;
    //次周售出物品的铆钉
    public static int SellItemEventCost = 40;
    //次周售出物品的售出时间月
    public static int[] SellItemEventTime_Month = { 4, 8, 12 }; 
    //次周售出物品的售出时间
    public static int[] SellItemEventTime = { 4, 1, 4 };
    //次周售出物品的玩家自己选择卖掉他的效果倍率
    public static float SellItemEventEffectTime = 600f;

    //看广告减少生产机器人时间的比例
    public static float ReducedProduceNpcTimeFactor_AD = 0.4f;
    //看广告减少研究npc的时间的比例
    public static float ReducedResearchTimeFactor_AD = 0.4f;
    //看广告减少缺少npc需要的处理时间的比例
    public static float ReducedCompanyRobotNeedTimeFactor_AD = 0.3f;
    //立刻获得npc的花费宝石数
    public static float ProduceNpcRightNowCost = 50f;
    //立刻获得npc最低花费
    public static float MinProduceNpcRightNowCost = 10f;
    //立刻完成技能研究的花费基准值
    public static float GetTechRightNowCostBase = 500f;
    //立刻完成技能研究的花费基准时间
    public static float GetTechRightNowCostBaseTime = 50000f;
    //立刻完成技能研究的最低花费
    public static float MinGetTechRightNowCost = 100f;
    //立刻完成公司需要的时间的花费基准值
    public static float CompanyRightNowCostBase = 300f;
    //立刻完成公司需要的时间的花费基准时间
    public static float CompanyRightNowCostBaseTime = 50000f;
    //立刻完成公司需要的时间的最低花费
    public static float MinCompanyRightNowCost = 60f;
    
    //假如产出差距大于该时间就加倍
    public static float HumanDealAddCostTime = 200f;
    //假如产出差距大于该时间就的加倍倍率
    public static float HumanDealAddCostFactor = 0.5f;
    //假如机器人技能大于该值就自动清理障碍物
    public static float BaseAddObstacle = 111f;
    //回复盖楼产出加的倍率
    public static float HumanReplyExpFactor = 1f;
    //npc战斗力系数加
    public static float RobotPowerAdd = 100f;
    //npc技能提升的战斗力增加系数
    public static float RobotPowerAddBySkillUP = 1f;

    //场景初始化位置
    public static float[][] SceneInitPos = new float[2][] { new float[] { 0, 0 }, new float[] { 53.55f, 0 } };
    //场景最大摄像机位置
    public static float[][] SceneMaxPos = new float[2][] { new float[] { 0, 1 }, new float[] { 56, 0 } };
    //场景最小摄像机位置
    public static float[][] SceneMinPos = new float[2][] { new float[] { 0, -7.8f }, new float[] { 44, 0 } };
    //小地图的摄像机的位置
    public static float SmallSceneX = -4.5f;
    /// <summary>
    /// SmallSceneX and SmallSceneY together form the small-map camera position, (-4.5, -0.2). They
    /// are kept as two separate floats rather than in a jagged array like SceneInitPos, SceneMaxPos
    /// and SceneMinPos. In those jagged arrays each inner array holds two coordinates, and the
    /// outer index picks one of two entries.
    /// </summary>
    public static float SmallSceneY = -0.2f;

    //加载时间
    public static float loadingTime = 1.5f;

    //提审的时间
    public static int[] reviewTime = new int[]{ 2030,6,1,1,1 };

    //解锁特长,自由支配自己的机器人
    public static int GuideIndex_01 = 5;
    /// <summary>
    /// This is the second of three guide index values, which run 5, 11 and 13 in declaration order.
    /// It has no comment of its own; the comment above applies to the group.
    /// </summary>
    public static int GuideIndex_02 = 11;
    /// <summary>
    /// This is the third guide index, 13, the largest of the three. Like the other two it is a
    /// plain mutable int, so the three values are not tied to each other. Changing one does not
    /// keep them in ascending order.
    /// </summary>
    public static int GuideIndex_03 = 13;

    //科技升级不足
    public static Color Text_CostNotEnough = new Color(1f,0f,0f);
    //科技升级足够
    public static Color Text_CostNormal = new Color(1f, 1f, 0f);

    //科技钱消不足颜色
    public static Color[] Text_Money = 
    {
        new Color(1, 1, 1),
        new Color(0, 1, 0.25f),
        new Color(1, 1, 0),
        new Color(1, 0.43f, 0),
        new Color(0, 0, 0),
    };
    //旗帜背景颜色
    public static Color[] Img_CompanyInfo =
    {
        new Color(1, 1, 1),
        new Color(1, 1, 0)
    };
    //旗帜文字颜色
    public static Color[] Img_CompanyInfoTxt =
    {
        new Color(1, 1, 1),
        new Color(0, 1, 0)
    };

    /// <summary>
    /// Two resource path strings, with index 0 under a money folder and index 1 under a gem folder.
    /// The paths have no file extension and use the same "art/ui/..." prefix as MyCompanyIconPath.
    /// Because the array is shared and mutable, reassigning an element redirects the icon for every
    /// reader.
    /// </summary>
    public static string[] AwardIconPath = new string[] { "art/ui/money/money", "art/ui/money/gem" };

    //检查修理的时间的目标值
    public static int NeedRepair_GoalIndex01 = 27;
    //检查15天后的黑户口的目标值
    public static int NeedRepair_GoalIndex02 = 30;

    //充值比例
    public static int exchangeGemFactor = 10000000;
    //单次购买数量
    public static int exchangeGem_Max = 10000;

    //玩家的体力最大值
    public static long Player_maxEnergy = 99999999;
    //玩家的临时体力最大
    public static long Player_maxTempEnergy = 9999999;
    //每次增加的体力值
    public static int Player_perAddEnergy = 100;
    //明星的军事，武力，关系最大值(不包含自己)
    public static int maxRaceArmy = 99999999;
    /// <summary>
    /// This cap has the same value as maxRaceArmy, 99,999,999. That fits comfortably in int, since
    /// it is about 1e8 against int.MaxValue of about 2.1e9. By the comment above, the cap excludes
    /// the player's own planet.
    /// </summary>
    public static int maxRaceFighting = 99999999;
    /// <summary>
    /// The relationship cap is 6, on a far smaller scale than the army and fighting caps of
    /// 99,999,999 declared beside it. It shares the same comment about excluding the player's own
    /// planet, so the three caps cannot be swapped for one another.
    /// </summary>
    public static int maxRaceRelationship = 6;
    //每年合作惩罚金
    public static int perYearCooperationPunishment = 500000;
    // 星球入侵的最小军事
    public static int minBattleArmy = 1000;
    //入侵的计算值
    public static float BattleArmyFactor = 0.1f;
    //体力上限值
    public static int StartGemExchangeEnergy = 1000;

    //全局的体力缩放值
    public static float[] EnergyScale = new float[] { 1, 2, 4, 6, 7, 8, 9, 10, 10.1f, 10.2f, 10.3f, 10.4f, 10.5f, 10.6f, 10.7f, 10.8f, 10.9f, 11f, 11.1f, 11.2f };
    //每个星球的发展值
    public static float[] DevelopScale1 = new float[] { 1, 2, 4, 6, 7, 8, 9, 10, 10.1f, 10.2f, 10.3f, 10.4f, 10.5f, 10.6f, 10.7f, 10.8f, 10.9f, 11f, 11.1f, 11.2f };
    //全部星球的发展总值
    public static float[] DevelopScale2 = new float[] { 1, 2, 4, 6, 7, 8, 9, 10, 10.1f, 10.2f, 10.3f, 10.4f, 10.5f, 10.6f, 10.7f, 10.8f, 10.9f, 11f, 11.1f, 11.2f };
    //臭不要脸的打赏时间（时间戳）
    public static int awardTime2 = 150;

    //臭不要脸的打赏二级货币
    public static int awardGem2 = 40;

    //微博关注码
    public static string focusCode = "DEAX2950AQ";
    //微博关注奖励
    public static int focusAwardGem = 300;
    //显示账号绑定界面条件
    public static int ShowNewGameBtnCondition = 50;
}
