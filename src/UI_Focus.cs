/*
 * Grants a one-time gem reward when the player types a code that matches GameDefine.focusCode,
 * pausing world time while the window is open. GetFocusAward set to 1 marks the reward as taken,
 * and later attempts only show a message.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_Focus : MonoBehaviour
{

    // 界面物体
    public Transform thisUI;

    public void OpenWindow()
    {
        LoadData();
        GameLogic2.WorldTimePause();
        thisUI.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic2.WorldTimeContinue();
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }

    public void LoadData()
    {
    }

    public void DealWithData()
    {
    }

    public void GetAward(Text code)
    {
        if (GameData.Player.GetFocusAward == 1)
        {
            GameLogic.SystemMsg(LanguageBase.GetString(615));
            return;
        }
        // Compared as exact text, with no trimming or case folding.
        if (code.text != GameDefine.focusCode)
        {
            GameLogic.SystemMsg(LanguageBase.GetString(616));
            return;
        }
        GameData.SetGem(GameDefine.focusAwardGem);
        // Set after the gems are granted, so the check above blocks a second claim.
        GameData.Player.GetFocusAward = 1;
        GameLogic.CheckShare();
        GameLogic.SystemMsg(LanguageBase.GetString(617));
        CloseWindow();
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
