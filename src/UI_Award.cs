/*
 * Drives a chest reward panel. Opening mutes the background music and fills the panel; closing
 * hides it, restarts music through GameLogic.MusicInit and hides the choice submenu. While the
 * panel is visible, Update redraws it every GameDefine.perWorldTime seconds so the countdown from
 * GameData.Player.AwardLeftTime stays current. RefreshUI picks which buttons and texts to show
 * from the ad-removed state and GameLogic2.viewAD_Award.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Award : MonoBehaviour {
    public Transform thisUI;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (!thisUI.gameObject.activeSelf)
        {
            return;
        }      
        // Time accumulates only while the panel is active; resetting to zero rather than
        // subtracting the threshold drops any excess from that frame.
        timekeeping += Time.deltaTime;
        if (timekeeping >= GameDefine.perWorldTime)
        {
            timekeeping = 0;
            RefreshUI();
        }
    }
    //打开宝箱界面
    public void OpenWindow() {
        // Data is loaded before activation so the panel shows current buttons and countdown as
        // soon as it appears.
        LoadData();
        thisUI.gameObject.SetActive(true);
    }
    //关闭宝箱界面
    public void CloseWindow() {
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }
    //打开面板时
    public void LoadData() { 
        GameObject.Find("BackgroundMusic").gameObject.GetComponent<AudioSource>().mute = true;
        RefreshUI();
    }
    //关闭面板时
    public void DealWithData()
    {
        GameLogic.MusicInit();
        CloseChoice();//关闭选择菜单
    }

    //打开选择菜单（不看广告）
    public void OpenChoice()
    {
        thisUI.Find("window/choice").gameObject.SetActive(true);       
    }
    //关闭选择菜单
    public void CloseChoice()
    {
        thisUI.Find("window/choice").gameObject.SetActive(false);
    }
    //刷新界面
    float timekeeping;
    public void RefreshUI() {
        //已经移除广告
        if (GameLogic2.IsADRemoved())
        {
            thisUI.Find("window/btn_view").gameObject.SetActive(false);
            thisUI.Find("window/btn_get").gameObject.SetActive(false);        
            thisUI.Find("window/txt_tip").gameObject.SetActive(false);
            thisUI.Find("window/txt_tip1").gameObject.SetActive(true);
            //显示文本：倒计时
            thisUI.Find("window/txt_tip1").GetComponent<Text>().text = string.Format(LanguageBase.GetString(166), GameData.Player.AwardLeftTime);
            // The countdown text has already been written; once the time is zero or below, it is
            // hidden and the claim button is shown instead.
            if (GameData.Player.AwardLeftTime <= 0)
            {
                thisUI.Find("window/btn_get").gameObject.SetActive(true);
                thisUI.Find("window/txt_tip1").gameObject.SetActive(false);
            }
        }
        else
        {      
            //没有广告/宝箱DATA未刷新_可领取     
            if (GameLogic2.viewAD_Award == 1)
            {
                //显示按钮：直接宝箱                          
                thisUI.Find("window/btn_view").gameObject.SetActive(false);
                thisUI.Find("window/btn_get").gameObject.SetActive(true);            
            }
            //宝箱DATA未刷新_不可领取
            else
            {
                //显示按钮：看广告
                thisUI.Find("window/btn_view").gameObject.SetActive(true);
                thisUI.Find("window/btn_get").gameObject.SetActive(false);
            }           
            //显示文本：倒计时
            if (GameData.Player.AwardLeftTime > 0)
            {
                // The view button label gets the remaining time appended: with AwardLeftTime 30 it
                // becomes the text of entry 162 followed by " (30)". At zero or below, only the
                // plain text is shown.
                thisUI.Find("window/btn_view/Text").GetComponent<Text>().text = LanguageBase.GetString(162) + string.Format(" ({0})", GameData.Player.AwardLeftTime);
            }
            else {
                thisUI.Find("window/btn_view/Text").GetComponent<Text>().text = LanguageBase.GetString(162);
            }
        }
    }
}
