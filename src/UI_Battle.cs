using UnityEngine;
using UnityEngine.UI;

//战争界面
public class UI_Battle : MonoBehaviour {
    public Transform thisUI;
    public Transform Game;
    int race;//NPC种族
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //打开界面
    public void OpenWindow(int NpcRace)
    {
        // Stored before LoadData because BattleOver reads it five seconds later.
        race = NpcRace;
        LoadData();
        thisUI.gameObject.SetActive(true);
    }
    //关闭界面
    public void CloseWindow()
    {
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }
    //打开面板时
    public void LoadData()
    {
        // The world clock stays paused from opening until CloseWindow calls WorldTimeContinue.
        GameLogic2.WorldTimePause();
        ShowBattle();
    }
    //关闭面板时
    public void DealWithData()
    {
        GameLogic2.WorldTimeContinue();
    }
    //开始战斗
    void ShowBattle() { 
        // The fight resolves after a fixed 5-second delay. The string must match the BattleOver
        // method name.
        Invoke("BattleOver", 5);
    }
    //战斗结束，开始计算战斗结果
    void BattleOver() {
        Game.GetComponent<GameLogic2>().CalculateFighting(race);
    }
}
