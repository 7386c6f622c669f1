using UnityEngine;
using UnityEngine.UI;

public class UI_ChooseRace : MonoBehaviour {
    public Transform thisUI;
    public Transform Game;
    //打开选择种族界面
    public void OpenWindow()
    {
        LoadData();
        thisUI.gameObject.SetActive(true);
    }
    //关闭选择种族界面
    public void CloseWindow()
    {
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }
    //打开面板时
    public void LoadData()
    {    
    }
    //关闭面板时
    public void DealWithData()
    {
    }
    //选择种族
    public void Choose(GameObject child) {
        // ID2 of the clicked option is the chosen race index.
        GameData.Player.PlayerRace = child.GetComponent<OptionData>().ID2;
        // Every race index except the player's is added, e.g. with four races and race 1 chosen,
        // OtherRaceID gets 0, 2 and 3. Calling this twice appends duplicates.
        for (int i = 0; i < GameData.World.RaceFighting.Length; i++) {
            if (GameData.Player.PlayerRace != i) {
                GameData.World.OtherRaceID.Add(i);
            }
        }
        // Race data must be set before NewGameStart_DealData runs.
        Game.GetComponent<GameLogic2>().NewGameStart_DealData();
        CloseWindow();
        GameLogic.SystemTip(LanguageBase.GetString(663));
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
