/*
 * Presents scripted events in order, starting from GameData.Player.CurEvnetId, and pauses world
 * time while the window is open. Choose applies the picked option's per-race relationship changes
 * and gem reward, then advances the event index. It hands the old relationship values to
 * GameLogic2 before moving the round on. Start finds Ask, so it must run before the first event is
 * shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_Event : MonoBehaviour
{
    // 界面物体
    public Transform thisUI;
    public Transform Game;
    private Transform Ask;
    private int eventId;

    public void NextEvent()
    {
        // Once the index passes the last configured event, nothing more is shown.
        if (GameData.Player.CurEvnetId >= GameConfig.Event.InfoId.Length)
        {
            return;
        }
        eventId = GameData.Player.CurEvnetId;
        OpenWindow();
        ShowNextEvent();
    }

    public void OpenWindow()
    {
        LoadData();
        thisUI.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }

    public void LoadData()
    {
        GameLogic2.WorldTimePause();
    }

    public void DealWithData()
    {
        GameLogic2.WorldTimeContinue();
    }

    private void ShowNextEvent()
    {
        // Both reward badges are hidden first, then shown only for options whose reward is
        // positive.
        Ask.Find("img_tip/tip").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Event.InfoId[eventId]);
        Ask.Find("option1/reward").gameObject.SetActive(false);
        Ask.Find("option2/reward").gameObject.SetActive(false);
        if (GameConfig.Event.Option1Reward[eventId] > 0)
        {
            Ask.Find("option1/reward").gameObject.SetActive(true);
            Ask.Find("option1/reward/num").GetComponent<Text>().text = GameConfig.Event.Option1Reward[eventId].ToString();
        }
        if (GameConfig.Event.Option2Reward[eventId] > 0)
        {
            Ask.Find("option2/reward").gameObject.SetActive(true);
            Ask.Find("option2/reward/num").GetComponent<Text>().text = GameConfig.Event.Option2Reward[eventId].ToString();
        }
    }

    public void Choose(int index)
    {
        // index picks option 0 or 1, and each effect table is indexed first by event and then by
        // race.
        int[][][] Option = { GameConfig.Event.Option1Effect, GameConfig.Event.Option2Effect };
        int[][] OptionReward = { GameConfig.Event.Option1Reward, GameConfig.Event.Option2Reward };
        // A copy kept before the changes below and passed on as the old values.
        int[] raceRelationship = (int[])GameData.Player.RaceRelationship.Clone();

        for (int i = 0; i < GameData.Player.RaceRelationship.Length; i++)
        {
            // One change per race, passed to GameData.SetRaceRelationship with the race index.
            GameData.SetRaceRelationship(i, Option[index][eventId][i]);
        }

        if (OptionReward[index][eventId] > 0)
        {
            GameData.SetGem(OptionReward[index][eventId]);
        }
        // Advanced before RoundGo so the next event read is the following one.
        GameData.Player.CurEvnetId++;
        GameData.WorldTimeGo2();
        Game.GetComponent<GameLogic2>().RaceRelationshipChange(raceRelationship);
        Game.GetComponent<GameLogic2>().RoundGo();
    }

    // Use this for initialization
    void Start()
    {
        Ask = thisUI.Find("window/ask");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
