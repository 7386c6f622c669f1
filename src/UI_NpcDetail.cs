using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One robot's details: name, state, ability, energy, talents and error; repair, and sending it to
/// an outside zone (the only way robots reach UI_Outside).
/// </summary>
public class UI_NpcDetail : MonoBehaviour
{
    public Transform thisUI;
    public Transform Game;

    private Transform window;
    private int curNpcId = -1;

    public void OpenWindow2(int npc)
    {
        curNpcId = npc;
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
        Texture2D tex = (Texture2D)Resources.Load(GameConfig.Npc.iconPath[GameData.Npc.PrefabId[curNpcId]]);
        Sprite spr = Sprite.Create(tex, new Rect(new Vector2(0, 0), new Vector2(tex.width, tex.height)), new Vector2(0.5f, 0.5f));
        window.Find("icon").GetComponent<Image>().sprite = spr;
        window.Find("name").GetComponent<Text>().text = GameData.Npc.Name[curNpcId];
        window.Find("state").GetComponent<Text>().text = LanguageBase.GetString(GameDefine.NpcStateNameId[GameData.Npc.State[curNpcId]]);
        // The zone's name while the robot works outside.
        string zone = "";
        if (GameData.Npc.WorkId[curNpcId] > -1)
        {
            zone = LanguageBase.GetString(GameConfig.Work.TypeNameId[GameData.Npc.WorkId[curNpcId]]);
        }
        window.Find("workplace").GetComponent<Text>().text = zone;
        window.Find("ability/num").GetComponent<Text>().text = GameData.Npc.Ability[curNpcId].ToString("f2");
        window.Find("energy/Slider").GetComponent<Slider>().value = (float)GameData.Npc.curEnergy[curNpcId] / GameData.Npc.maxEnergy[curNpcId];
        window.Find("energy/num").GetComponent<Text>().text = string.Format("{0}/{1}", GameData.Npc.curEnergy[curNpcId], GameData.Npc.maxEnergy[curNpcId]);

        for (int i = 0; i < GameData.Npc.Talent.Count; i++)
        {
            Transform talent = window.Find("talent/talent" + i);
            talent.Find("name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Work.TypeNameId[i]);
            talent.Find("lv").GetComponent<Text>().text = GameData.GetTalentLv(GameData.Npc.Talent[i][curNpcId]);
        }

        bool error = GameData.Npc.ErrorState[curNpcId] > 0;
        window.Find("error").gameObject.SetActive(error);
        if (error)
        {
            window.Find("error/txt").GetComponent<Text>().text = LanguageBase.GetString(406);
            window.Find("error/btn_repair/cost").GetComponent<Text>().text = GameDefine.DealNpcErrorCost[0].ToString();
            GameLogic.ColorCost(GameDefine.DealNpcErrorCost[0], -1, 0, window.Find("error/btn_repair/cost").gameObject);
        }
    }

    public void DealWithData()
    {

    }

    /// <summary>
    /// Repairs the robot for DealNpcErrorCost[0] money; a robot with a zone goes back to work.
    /// </summary>
    public void RepairNpc()
    {
        if (GameData.Npc.ErrorState[curNpcId] == 0)
        {
            return;
        }
        if (GameData.Player.Money < GameDefine.DealNpcErrorCost[0])
        {
            GameLogic.SystemMsg(LanguageBase.GetString(294));
            return;
        }
        GameData.SetMoney(-GameDefine.DealNpcErrorCost[0]);
        GameData.Npc.ErrorState[curNpcId] = 0;
        if (GameData.Npc.WorkId[curNpcId] > -1)
        {
            GameLogic.NpcGotoWork(curNpcId);
        }
        // The robot's object leaves its error pose.
        foreach (Transform npc in GameLogic.Npc)
        {
            if (npc.GetComponent<OptionData>().ID == curNpcId)
            {
                npc.GetComponent<RoleAni>().STATE_ERROR = 0;
                npc.GetComponent<RoleAni>().GotoIdle();
            }
        }
        GameLogic.SystemMsg(string.Format(LanguageBase.GetString(604), GameData.Npc.Name[curNpcId]));
        LoadData();
    }

    /// <summary>
    /// Sends the robot to an outside zone, at the zone's first free work place; it leaves its lab.
    /// </summary>
    public void GotoWork(int zone)
    {
        // A robot at a company belongs to its post there.
        if (GameData.Npc.State[curNpcId] == 3)
        {
            GameLogic.SystemMsg(string.Format(LanguageBase.GetString(606), GameData.Npc.Name[curNpcId]));
            return;
        }
        int place = GetFreeWorkPlace(zone);
        if (place == -1)
        {
            GameLogic.SystemMsg(string.Format(LanguageBase.GetString(607), LanguageBase.GetString(GameConfig.Work.TypeNameId[zone])));
            return;
        }
        GameData.Npc.WorkId[curNpcId] = zone;
        GameData.Npc.WorkPlaceId[curNpcId] = place;
        int lab = GameData.Npc.Lab[curNpcId];
        if (lab > -1)
        {
            GameData.Lab.NpcId[lab] = -1;
            GameData.Npc.Lab[curNpcId] = -1;
        }
        GameLogic.NpcGotoWork(curNpcId);
        GameData.Player.IsFirstRobotGotoWork = 1;

        GameLogic.SystemMsg(string.Format(LanguageBase.GetString(605), GameData.Npc.Name[curNpcId], LanguageBase.GetString(GameConfig.Work.TypeNameId[zone])));
        LoadData();
    }

    /// <summary>
    /// The lowest work place below maxWorkPlace that no other robot of the zone holds, -1 none.
    /// </summary>
    private int GetFreeWorkPlace(int zone)
    {
        for (int place = 0; place < GameDefine.maxWorkPlace; place++)
        {
            bool used = false;
            foreach (int id in GameData.Npcs)
            {
                if (id > -1 && id != curNpcId && GameData.Npc.State[id] == 2 && GameData.Npc.WorkId[id] == zone && GameData.Npc.WorkPlaceId[id] == place)
                {
                    used = true;
                    break;
                }
            }
            if (!used)
            {
                return place;
            }
        }
        return -1;
    }

    // Use this for initialization
    void Start()
    {
        window = thisUI.Find("window");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
