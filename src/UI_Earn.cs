/*
 * Lets the player spend an NPC's energy on an earning action. It lists every earn option with its
 * lock state and cost, checks the NPC and the choice, then plays a six-second scene with the NPC
 * on a separate camera before paying out money. The NPC comes either from a lab slot (OpenWindow)
 * or directly by id (OpenWindow2), and curNpcId holds it, with the chosen option in curEarnId,
 * until the payout. StopEarnAni runs the payout through Invoke, so both fields must still hold
 * their values when it fires. The chance of a bigger payout is rolled when the scene starts and
 * kept in GameLogic.IsEarnBig until GetMoney uses and resets it.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_Earn : MonoBehaviour
{
    // 界面物体
    public Transform thisUI;
    public Transform Game;
    public Transform SmallScene;
    public Camera OtherCamera;
    public Camera UICamera;
    private int curNpcId;
    private int curEarnId;
    private float timekeeping;

    public void OpenWindow(GameObject lab)
    {
        GuideTip.CloseGuideTip(GameDefine.GuideIndex_01);
        // The lab row's ID is a lab slot, which is mapped here to the NPC assigned to it.
        curNpcId = GameData.Lab.NpcId[lab.GetComponent<OptionData>().ID];
        LoadData();
        thisUI.gameObject.SetActive(true);
    }

    public void OpenWindow2(int npcId)
    {
        curNpcId = npcId;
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
        UpdateName();
        UpdateEnergy();
        Transform list = thisUI.Find("window/list/scroll/grid");

        // One row per entry in GameConfig.Earn.InfoId, and each row's ID is the option index that
        // GotoEarn reads back.
        for (int i = 0; i < GameConfig.Earn.InfoId.Length; i++)
        {
            Transform child = Instantiate(list.Find("child"));
            child.SetParent(list, false);
            child.GetComponent<OptionData>().ID = i;
            child.gameObject.SetActive(true);

            // Only an EarnUnlock value of exactly 1 hides the lock.
            if (GameData.Player.EarnUnlock[i] == 1)
            {
                child.Find("lock").gameObject.SetActive(false);
            }
            else
            {
                child.Find("lock").gameObject.SetActive(true);
            }

            Texture2D texture = (Texture2D)Resources.Load(GameConfig.Earn.iconPath[i]);
            Sprite spr = Sprite.Create(texture, new Rect(new Vector2(0, 0), new Vector2(texture.width, texture.height)), new Vector2(0.5f, 0.5f));
            child.Find("icon").GetComponent<Image>().sprite = spr;
            child.Find("info").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Earn.InfoId[i]);
            child.Find("cost/num").GetComponent<Text>().text = GameConfig.Earn.Cost[i].ToString();
        }
    }

    public void DealWithData()
    {
        // Destroys any grid child whose ID is not -99, which removes every row LoadData created.
        foreach (Transform child in thisUI.Find("window/list/scroll/grid"))
        {
            if (child.GetComponent<OptionData>().ID != -99)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void GotoEarn(GameObject child)
    {
        // The checks run in this order: a faulty NPC sends the player to its detail window for
        // repair, a locked option opens the technology window, and too little energy shows a
        // message. Only when all three pass does the scene play.
        if (GameData.Npc.ErrorState[curNpcId] == 1)
        {
            GameLogic.SystemMsg(LanguageBase.GetString(443));
            CloseWindow();
            Game.GetComponent<UI_NpcDetail>().OpenWindow2(curNpcId);
            Game.GetComponent<UI_NpcDetail>().RepairNpc();
            return;
        }
        curEarnId = child.GetComponent<OptionData>().ID;
        if (GameData.Player.EarnUnlock[curEarnId] != 1)
        {
            Game.GetComponent<UI_Technology>().OpenWindow();
            return;
        }
        if (GameData.Npc.curEnergy[curNpcId] < GameConfig.Earn.Cost[curEarnId])
        {
            GameLogic.SystemMsg(LanguageBase.GetString(444));
            return;
        }
        GuideTip.CloseGuideTip(6);
        PlayEarnAni();
    }

    private void PlayEarnAni()
    {
        OtherCamera.gameObject.SetActive(true);
        UICamera.gameObject.SetActive(false);
        // The NPC's PrefabId chooses the prefab, which is placed in the small scene. Layer 8 is
        // set on the root and on every child, inactive ones included, so the whole model sits on
        // one layer.
        GameObject npc = Instantiate(Resources.Load<GameObject>(GameConfig.Npc.prefabPath[GameData.Npc.PrefabId[curNpcId]]));
        npc.transform.position = new Vector3(GameDefine.SmallSceneX, GameDefine.SmallSceneY, 0f);
        npc.transform.SetParent(SmallScene.Find("Npc"), false);
        npc.GetComponent<OptionData>().ID = curNpcId;
        npc.GetComponent<Touch2D>().index = -1;
        npc.GetComponent<RoleAni>().STATE_EARN = 1;
        npc.layer = 8;
        foreach (Transform child in npc.transform.GetComponentsInChildren<Transform>(true))
        {
            child.gameObject.layer = 8;
        }

        float time = 6f;
        // StopEarnAni ends the scene and pays out after the same six seconds that the UI cover is
        // shown for.
        Invoke("StopEarnAni", time);
        Game.GetComponent<GameLogic2>().ShowUICover(time);

        // The big payout is set when a roll in [0, EarnBigProb[0]] exceeds EarnBigProb[1].
        if (UnityEngine.Random.Range(0f, GameDefine.EarnBigProb[0]) > GameDefine.EarnBigProb[1])
        {
            GameLogic.IsEarnBig = true;
        }
    }

    private void StopEarnAni()
    {
        OtherCamera.gameObject.SetActive(false);
        UICamera.gameObject.SetActive(true);
        // Destroys every child of the Npc holder.
        foreach (Transform child in SmallScene.Find("Npc"))
        {
            Destroy(child.gameObject);
        }
        GetMoney();
    }

    private void GetMoney()
    {
        // Energy is charged here, after the scene, by passing the negative cost.
        GameData.SetNpcCurEnergy(curNpcId, -GameConfig.Earn.Cost[curEarnId]);
        // The payout is the configured amount times a random factor in [0.9, 1.1], truncated. For
        // example, 1000 with a factor of 1.05 gives 1050, which is then multiplied by
        // GameDefine.EarnBigFactor if the big payout was rolled.
        float factor = UnityEngine.Random.Range(0.9f, 1.1f);
        int money = (int)(GameConfig.Earn.EarnMoney[curEarnId] * factor);
        if (GameLogic.IsEarnBig)
        {
            money = (int)(money * GameDefine.EarnBigFactor);
            GameLogic.IsGetBigMoney = true;
        }

        GameData.SetMoney(money);
        GameData.SetMonthMoney(money);
        UpdateEnergy();
        // Reset so the next earn starts without the bonus.
        GameLogic.IsEarnBig = false;
    }

    private void UpdateName()
    {
        thisUI.Find("window/name").GetComponent<Text>().text = GameData.Npc.Name[curNpcId];
    }

    private void UpdateEnergy()
    {
        // The float cast keeps the ratio fractional: 30 of 120 gives 0.25 and the text "30/120".
        thisUI.Find("window/energy/Slider").GetComponent<Slider>().value = (float)GameData.Npc.curEnergy[curNpcId] / GameData.Npc.maxEnergy[curNpcId];
        thisUI.Find("window/energy/num").GetComponent<Text>().text = string.Format("{0}/{1}", GameData.Npc.curEnergy[curNpcId], GameData.Npc.maxEnergy[curNpcId]);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!thisUI.gameObject.activeSelf)
        {
            return;
        }
        timekeeping += Time.deltaTime;
        // Energy is redrawn at most once per GameDefine.perWorldTime seconds while the window is
        // open.
        if (timekeeping >= GameDefine.perWorldTime)
        {
            timekeeping = 0;
            UpdateEnergy();
        }
    }
}
