/*
 * Checks toasts, skill messages and system tips by calling the message methods, then reading the
 * children of sysmsg/msgs and Canvas/UI/tips, the animator triggers and the clock flag. Frames are
 * run to just before and just after each timing boundary.
 */
using UnityEngine;
using Xunit;

/// <summary>Toasts, skill messages and tips.</summary>
public class MessageTests : GameTest
{
    [Fact]
    public void ToastGoesAfterThreeSecondsAndTheBigOnePlaysBig()
    {
        StartPlanet();
        // A plain toast and a big one both sit under sysmsg/msgs; the big one triggers "big" at
        // once, and both are gone between 2.9 and 3.1 s.
        GameLogic.SystemMsg("hello");
        GameLogic.SystemMsg_Big("big");
        Transform msgs = Node("sysmsg/msgs").transform;
        Assert.Equal(2, msgs.childCount);
        Assert.Equal("hello", msgs.GetChild(0).Find("msg").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("big", msgs.GetChild(1).GetComponent<Animator>().lastTrigger);
        Run(2.9f);
        Assert.Equal(2, msgs.childCount);
        Run(0.2f);
        Assert.Equal(0, msgs.childCount);
    }

    [Fact]
    public void SkillMessagesQueueBehindEachOther()
    {
        StartPlanet();
        SystemMsg sys = Node("sysmsg").GetComponent<SystemMsg>();
        sys.Msg_Skill("one");
        sys.Msg_Skill("two");
        Transform msgs = Node("sysmsg/msgs").transform;
        Ani_SkillMsg first = msgs.GetChild(0).GetComponent<Ani_SkillMsg>();
        Ani_SkillMsg second = msgs.GetChild(1).GetComponent<Ani_SkillMsg>();
        // The second waits behind the first (its time left, capped at 1.5 s).
        Assert.True(second.lefttime > first.lefttime + 1.4f);
        // The first message shows within 0.2 s; the second shows only after 1.7 s.
        Run(0.2f);
        Assert.Equal("show", first.GetComponent<Animator>().lastTrigger);
        Assert.Equal("", second.GetComponent<Animator>().lastTrigger);
        Run(1.5f);
        Assert.Equal("show", second.GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void TipsPauseTheClockUntilTheLastClosesAndOpenTheirWindow()
    {
        StartPlanet();
        GameLogic.SystemTip("a");
        GameLogic.SystemTip_News("news");
        // Any open tip stops the clock. It stays stopped, with tip_back shown, until the last tip
        // closes, and closing the news tip opens the news window.
        Assert.False(GameLogic2.TimeGo);
        Transform tips = Node("Canvas/UI/tips").transform;
        GameObject first = tips.GetChild(0).gameObject, news = tips.GetChild(1).gameObject;
        Game<SystemTip>().CloseTip(first);
        Run(0.1f);
        Assert.False(GameLogic2.TimeGo);
        Assert.True(Active("Canvas/UI/tip_back"));
        Game<SystemTip>().CloseTip(news);
        Run(0.1f);
        Assert.True(GameLogic2.TimeGo);
        Assert.False(Active("Canvas/UI/tip_back"));
        Assert.True(Active("Canvas/UI/UI_News"));

        GameLogic.CreateNpc(0);
        Game<SystemTip>().SystemTip_Npc("robot", 0);
        Game<SystemTip>().ViewNpc(tips.GetChild(0).gameObject);
        Assert.True(Active("Canvas/UI/UI_NpcDetail"));
        Run(0.1f);
        Game<SystemTip>().SystemTip_BlackTech("company", 1);
        // The company tip is taken as the last child because earlier tips may still be open;
        // viewing it opens the company window and leaves the clock running.
        Game<SystemTip>().ViewConpany(tips.GetChild(tips.childCount - 1).gameObject);
        Assert.True(Active("Canvas/UI/UI_Company"));
        Assert.True(GameLogic2.TimeGo);
    }
}
