/*
 * Shows modal tip dialogs under the Tip container, pausing world time and showing a shared
 * backdrop while they are open. Each Show method copies a template, sets its text and stores ids
 * in the copy's OptionData. ID holds an npc or company index, and ID2 marks whether confirming
 * opens the news window. The close handlers destroy the clicked dialog. When it was the last one
 * open, they also hide the backdrop and resume time.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemTip : MonoBehaviour
{
    public Transform Game;
    public Transform UI_systemTip;
    public Transform UI_systemTip_npc;
    public Transform UI_systemTip_blacktech;
    public Transform UI_systemTip_exchangegem;
    public Transform UI_back;
    public Transform Tip;
    public bool IsShowNews;

    public void ShowTip(string tip, bool shownews)
    {
        // Only the most recent call's flag is kept in IsShowNews; each dialog carries its own flag
        // in ID2.
        IsShowNews = shownews;

        GameLogic2.WorldTimePause();
        UI_back.gameObject.SetActive(true);
        Transform systip = Instantiate(UI_systemTip, new Vector3(0f, 0f, 0f), UI_systemTip.rotation);
        systip.SetParent(Tip, false);
        systip.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
        // With ID2 set to 1, CloseTip opens the news window; the button label changes to match.
        if (shownews == true)
        {
            systip.Find("img_back/btn_confirm/Text").GetComponent<Text>().text = LanguageBase.GetString(459);//查看新闻
            systip.GetComponent<OptionData>().ID2 = 1;
        }
        else
        {
            systip.Find("img_back/btn_confirm/Text").GetComponent<Text>().text = LanguageBase.GetString(1);//确定
            systip.GetComponent<OptionData>().ID2 = 0;
        }
        systip.gameObject.SetActive(true);
    }

    public void CloseTip(GameObject self)
    {
        // Destroy takes effect at the end of the frame, so the dialog being closed is still
        // counted here. A count of 1 means no other tip remains open.
        if (Tip.childCount == 1)
        {
            UI_back.gameObject.SetActive(false);
            GameLogic2.WorldTimeContinue();
        }

        // ID2 is read before Destroy, while the dialog's components are still reachable.
        if (self.GetComponent<OptionData>().ID2 == 1)
        {
            Game.GetComponent<UI_News>().OpenWindow();
        }

        Destroy(self);
    }

    public void SystemTip_Npc(string tip, int npcId)
    {
        GameLogic2.WorldTimePause();
        UI_back.gameObject.SetActive(true);
        Transform systip = Instantiate(UI_systemTip_npc, new Vector3(0f, 0f, 0f), UI_systemTip_npc.rotation);
        systip.SetParent(Tip, false);
        systip.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
        // The npc id is kept on the dialog so that ViewNpc can open that npc's details.
        systip.GetComponent<OptionData>().ID = npcId;
        systip.GetComponent<OptionData>().ID2 = 0;
        systip.gameObject.SetActive(true);
    }

    public void SystemTip_BlackTech(string tip, int comId)
    {
        GameLogic2.WorldTimePause();
        UI_back.gameObject.SetActive(true);
        Transform systip = Instantiate(UI_systemTip_blacktech, new Vector3(0f, 0f, 0f), UI_systemTip_blacktech.rotation);
        systip.SetParent(Tip, false);
        systip.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
        // The company index is kept on the dialog so that ViewConpany can open that company's
        // window.
        systip.GetComponent<OptionData>().ID = comId;
        systip.GetComponent<OptionData>().ID2 = 0;
        systip.gameObject.SetActive(true);
    }

    public void SystemTip_ExchangeGem(string tip)
    {
        GameLogic2.WorldTimePause();
        UI_back.gameObject.SetActive(true);
        Transform systip = Instantiate(UI_systemTip_exchangegem, new Vector3(0f, 0f, 0f), UI_systemTip_exchangegem.rotation);
        systip.SetParent(Tip, false);
        systip.Find("img_back/img_txtback/txt_tip").GetComponent<Text>().text = tip;
        systip.gameObject.SetActive(true);
    }

    public void ViewNpc(GameObject self)
    {
        if (Tip.childCount == 1)
        {
            UI_back.gameObject.SetActive(false);
            GameLogic2.WorldTimeContinue();
        }

        int npcId = self.GetComponent<OptionData>().ID;
        // An id of -1 or lower closes the tip without opening the npc window.
        if (npcId > -1)
        {
            Game.GetComponent<UI_NpcDetail>().OpenWindow2(npcId);
        }

        // CloseTip then destroys the dialog, repeats the last-tip check and reads ID2 for the news
        // window.
        CloseTip(self);
    }

    public void ViewConpany(GameObject self)
    {
        if (Tip.childCount == 1)
        {
            UI_back.gameObject.SetActive(false);
            GameLogic2.WorldTimeContinue();
        }

        int companyIndex = self.GetComponent<OptionData>().ID;
        // As with npcs, an index of -1 or lower just closes the tip.
        if (companyIndex > -1)
        {
            Game.GetComponent<UI_Company>().OpenWindow(companyIndex);
        }

        CloseTip(self);
    }
}
