/*
 * Shows reward popups for gaining money (anitype 1) or gems (anitype 2). Each call clones the
 * matching template under uiAni and writes the amount into its back/num text. It then delays the
 * popup by the time left on popups already playing, so rapid rewards appear one after another.
 * PlayGetMoney_L repeats these steps for long amounts, and both clear GameLogic.IsGetBigMoney once
 * the popup is scheduled.
 */
using UnityEngine;
using UnityEngine.UI;

//UI动画
public class UI_Ani : MonoBehaviour {
    public Transform uiAni;
    public Transform getmoney;
    public Transform getgem;
    //anitype=1获取金钱 anitype=2获取宝石
    public void PlayGetMoney(int anitype, int num, bool big)
    {
        Transform getUI = null;
        if (anitype == 1) {
            getUI = getmoney;
        } else if (anitype == 2) {
            getUI = getgem;
        }
        float stayTime = 0;
        // Each active popup adds at most 0.5 seconds of wait; for example, remaining times of 1.2
        // and 0.3 give a delay of 0.5 + 0.3 = 0.8 seconds.
        foreach (Transform getchild in uiAni) {
            if (getchild.gameObject.activeSelf && getchild.GetComponent<Ani_GetMoney>()) {
                float leftTime = getchild.GetComponent<Ani_GetMoney>().lefttime;
                if (leftTime > 0.5f)
                {
                    leftTime = 0.5f;
                }
                stayTime = stayTime + leftTime;
            }
        }
        if (stayTime < 0) {
            stayTime = 0;
        }
        // The clone is parented only after the loop, so its own time is not counted in the delay.
        Transform ani = Instantiate(getUI);
        ani.SetParent(uiAni, false);
        ani.Find("back/num").GetComponent<Text>().text = num.ToString();
        ani.gameObject.SetActive(true);
        if (big) {
            // The big flag only chooses the display mode string passed to DelayShow.
            ani.GetComponent<Ani_GetMoney>().DelayShow(stayTime, "big");
        }
        else {
            ani.GetComponent<Ani_GetMoney>().DelayShow(stayTime, "normal");
        }
        GameLogic.IsGetBigMoney = false;
    }
    //anitype=1获取金钱 anitype=2获取宝石
    public void PlayGetMoney_L(int anitype, long num, bool big)
    {
        Transform getUI = null;
        if (anitype == 1)
        {
            getUI = getmoney;
        }
        else if (anitype == 2)
        {
            getUI = getgem;
        }
        float stayTime = 0;
        foreach (Transform getchild in uiAni)
        {
            if (getchild.gameObject.activeSelf && getchild.GetComponent<Ani_GetMoney>())
            {
                float leftTime = getchild.GetComponent<Ani_GetMoney>().lefttime;
                if (leftTime > 0.5f)
                {
                    leftTime = 0.5f;
                }
                stayTime = stayTime + leftTime;
            }
        }
        if (stayTime < 0)
        {
            stayTime = 0;
        }
        Transform ani = Instantiate(getUI);
        ani.SetParent(uiAni, false);
        ani.Find("back/num").GetComponent<Text>().text = num.ToString();
        ani.gameObject.SetActive(true);
        if (big)
        {
            ani.GetComponent<Ani_GetMoney>().DelayShow(stayTime, "big");
        }
        else
        {
            ani.GetComponent<Ani_GetMoney>().DelayShow(stayTime, "normal");
        }
        GameLogic.IsGetBigMoney = false;
    }
}
