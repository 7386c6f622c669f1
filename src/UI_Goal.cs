/*
 * Shows goals in two views. The first is a list of goal categories with progress bars and an
 * overall progress bar; the second, after a category is picked, shows the goals of that type with
 * their progress and award. Category rows are fixed children of list filled in place, while goal
 * rows are cloned into goalList and cleared by DealWithData before each rebuild. Goal states from
 * GameData.Player.Goal drive the display: 2 means finished, 1 means an award can be claimed, and
 * any other value shows progress only. Both views leave out the goals at
 * GameDefine.NeedRepair_GoalIndex01 and NeedRepair_GoalIndex02.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_Goal : MonoBehaviour
{
    // 界面物体
    public Transform thisUI;
    private Transform list;
    private Transform goalList;
    private int tempGoalType;

    public void OpenWindow()
    {
        LoadData();
        thisUI.gameObject.SetActive(true);
        // Hides the information panel while goals are shown and restores it on close, and both
        // paths recheck goals.
        GameLogic.ShowInformation(false);
        GameLogic.CheckGoal();
    }

    public void CloseWindow()
    {
        thisUI.gameObject.SetActive(false);
        DealWithData();
        GameLogic.ShowInformation(true);
        GameLogic.CheckGoal();
    }

    public void LoadData()
    {
        LoadList();
    }

    public void DealWithData()
    {
        // Only goal rows in goalList are removed; category rows in list stay and are refilled in
        // place.
        foreach (Transform child in goalList)
        {
            if (child.GetComponent<OptionData>().ID != -99)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void LoadList()
    {
        // Clears goal rows so the category view starts without leftovers from a previous category.
        DealWithData();
        foreach (Transform child in list)
        {
            int type = child.GetComponent<OptionData>().ID;
            if (type != -99)
            {
                float progress = GameLogic.GetGoalsProgress(type);
                child.Find("Slider").GetComponent<Slider>().value = progress;
                // Progress is a fraction shown as a percentage with two decimals; for example,
                // 0.4567 shows "45.67%".
                child.Find("progress").GetComponent<Text>().text = (progress * 100).ToString("f2") + "%";
                child.Find("name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Goal.TypeNameId[type]);
                Texture2D texture = (Texture2D)Resources.Load(GameConfig.Goal.TypeIconPath[type]);
                Sprite spr = Sprite.Create(texture, new Rect(new Vector2(0, 0), new Vector2(texture.width, texture.height)), new Vector2(0.5f, 0.5f));
                child.Find("icon").GetComponent<Image>().sprite = spr;
                bool has = false;
                // A category's tip lights when any goal of that type, other than the two excluded
                // ones, is in state 1 and waiting to be claimed.
                for (int i = 0; i < GameData.Player.Goal.Count; i++)
                {
                    if (GameConfig.Goal.Type[i] == type && i != GameDefine.NeedRepair_GoalIndex01 && i != GameDefine.NeedRepair_GoalIndex02 && GameData.Player.Goal[i] == 1)
                    {
                        has = true;
                        break;
                    }
                }
                child.Find("tip").gameObject.SetActive(has);
                child.gameObject.SetActive(true);
            }
        }
        thisUI.Find("window/list").gameObject.SetActive(true);
        thisUI.Find("window/content").gameObject.SetActive(false);
        UpdateSkyNet();
    }

    private void UpdateSkyNet()
    {
        float progress = GameData.GetAllGoalProgress();
        string txt = LanguageBase.GetString(526);
        // At full overall progress the label switches to a different string.
        if (progress >= 1)
        {
            txt = LanguageBase.GetString(527);
        }
        thisUI.Find("window/list/skynet/Slider").GetComponent<Slider>().value = progress;
        thisUI.Find("window/list/skynet/Image/Text").GetComponent<Text>().text = txt;
    }

    public void LoadGoals(GameObject goal)
    {
        int goalType = goal.GetComponent<OptionData>().ID;
        // Remembered so GetAward can rebuild the same category after a claim.
        tempGoalType = goalType;
        LoadGoals_(goalType);
        thisUI.Find("window/list").gameObject.SetActive(false);
        thisUI.Find("window/content").gameObject.SetActive(true);
    }

    private void LoadGoals_(int goalType)
    {
        DealWithData();
        // Builds a row for every configured goal of the chosen type, and each row's ID is the goal
        // index that GetAward reads back.
        for (int i = 0; i < GameConfig.Goal.InfoId.Length; i++)
        {
            if (GameConfig.Goal.Type[i] == goalType && i != GameDefine.NeedRepair_GoalIndex01 && i != GameDefine.NeedRepair_GoalIndex02)
            {
                Transform child = Instantiate(goalList.Find("child"));
                child.SetParent(goalList, false);
                child.GetComponent<OptionData>().ID = i;
                // Finished goals show only the finished mark. Other goals show their progress and
                // award, with the claim button only in state 1.
                if (GameData.Player.Goal[i] == 2)
                {
                    child.Find("finish").gameObject.SetActive(true);
                    child.Find("processing").gameObject.SetActive(false);
                }
                else
                {
                    child.Find("finish").gameObject.SetActive(false);
                    child.Find("processing").gameObject.SetActive(true);
                    float progress = GameLogic.GetOneGoalProgress(i);
                    child.Find("processing/progress/Slider").GetComponent<Slider>().value = progress;
                    child.Find("processing/progress/txt").GetComponent<Text>().text = (progress * 100).ToString("f2") + "%";
                    // The goal's award type chooses the award icon.
                    Texture2D texture = (Texture2D)Resources.Load(GameDefine.AwardIconPath[GameConfig.Goal.AwardType[i]]);
                    Sprite spr = Sprite.Create(texture, new Rect(new Vector2(0, 0), new Vector2(texture.width, texture.height)), new Vector2(0.5f, 0.5f));
                    child.Find("processing/award/icon").GetComponent<Image>().sprite = spr;
                    child.Find("processing/award/num").GetComponent<Text>().text = GameConfig.Goal.Award[i].ToString();
                    if (GameData.Player.Goal[i] == 1)
                    {
                        child.Find("processing/award/btn_get").gameObject.SetActive(true);
                    }
                    else
                    {
                        child.Find("processing/award/btn_get").gameObject.SetActive(false);
                    }
                }
                child.Find("name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Goal.InfoId[i]);
                Texture2D texture2 = (Texture2D)Resources.Load(GameConfig.Goal.iconPath[i]);
                Sprite spr2 = Sprite.Create(texture2, new Rect(new Vector2(0, 0), new Vector2(texture2.width, texture2.height)), new Vector2(0.5f, 0.5f));
                child.Find("icon").GetComponent<Image>().sprite = spr2;
                child.gameObject.SetActive(true);
            }
        }
    }

    public void GetAward(GameObject goal)
    {
        int goalIndex = goal.GetComponent<OptionData>().ID;
        GameData.GetAward(GameConfig.Goal.AwardType[goalIndex], GameConfig.Goal.Award[goalIndex]);
        // State 2 marks the goal finished, so its row rebuilds with the finished mark and no claim
        // button.
        GameData.Player.Goal[goalIndex] = 2;
        LoadGoals_(tempGoalType);
        GameLogic.CheckGoal();
    }

    public void CloseFinalInfo()
    {
        thisUI.Find("window/final").gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        list = thisUI.Find("window/list/scroll/grid");
        goalList = thisUI.Find("window/content/list/scroll/grid");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
