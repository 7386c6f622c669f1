/*
 * Lists the newest news items and lets the player answer the ones still open. Start caches the
 * grid. OpenWindow clears leftover rows, then LoadData clones one row per item, and UpdateInfo
 * shows a pending, solved or expired panel from each item's State. While the window is open,
 * Update refreshes every row once per GameDefine.perWorldTime. Each answer goes to
 * GameNews.DealWithNews before the rows are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_News:MonoBehaviour
{
    public Transform thisUI;
	private Transform list;
	private float timekeeping=0;
	
	public void OpenWindow()
	{
		DealWithData();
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
		for(int i=GameData.News.Info.Count-1;i>=0;i--)
		{
			Transform child = GameObject.Instantiate<Transform>(list.Find("child"));
			child.SetParent(list, false);
			// Each row's ID is its index into the GameData.News lists, and UpdateInfo and the
			// select handlers read it back.
			child.GetComponent<OptionData>().ID = i;

			Texture2D tex = (Texture2D)Resources.Load(GameConfig.News.iconPath[GameData.News.EffectType[i]]);
		    Sprite sp = Sprite.Create(tex, new Rect(new Vector2(0,0),new Vector2(tex.width,tex.height)), new Vector2(0.5f,0.5f));
		    child.Find("icon").GetComponent<Image>().sprite = sp;
		                      
            child.Find("info").GetComponent<Text>().text = GameData.News.Info[i];

			UpdateInfo(child);
                    
			child.gameObject.SetActive(true);
			
			// The loop stops after the item at Count-30, so at most 30 of the newest rows appear.
			// With fewer than 30 items the break never triggers and every item is shown.
			if(i==GameData.News.Info.Count-30)
				break;
		}
	}
        
	public void DealWithData()
	{
		foreach(Transform child in list)
		{
			if(child.GetComponent<OptionData>().ID!=-99)
				GameObject.Destroy(child.gameObject);
		}
	}

	private void UpdateInfo(Transform child)
	{
		int id = child.GetComponent<OptionData>().ID;
		// Items with EffectType 0 or 1 keep whatever panels the cloned row already had, and get no
		// countdown or choices.
		if(GameData.News.EffectType[id]==0 || GameData.News.EffectType[id]==1)
			return;
		if(GameData.News.State[id]==0)
		{
			child.Find("solved").gameObject.SetActive(false);
			child.Find("notsolved").gameObject.SetActive(true);
			child.Find("expired").gameObject.SetActive(false);
			
			// Remaining time is EffectiveTime minus what GetRealTimeLong returns for the creation
			// time. The choice labels come from the item's effect type.
			float countdown = GameData.News.EffectiveTime[id]-GameLogic.GetRealTimeLong(GameData.News.CreateTime[id]);
			child.Find("notsolved/time").GetComponent<Text>().text = GameLogic.GetCountdown(countdown);
            
            int etype = GameData.News.EffectType[id];
			child.Find("notsolved/choice1/name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.News.Select0Id[etype]);
			child.Find("notsolved/choice2/name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.News.Select1Id[etype]);
		}
		else if(GameData.News.State[id]==1)
		{
			child.Find("solved").gameObject.SetActive(true);
			child.Find("notsolved").gameObject.SetActive(false);
			child.Find("expired").gameObject.SetActive(false);
		}
		else
		{
			// Any State other than 0 or 1 is shown as expired.
			child.Find("solved").gameObject.SetActive(false);
			child.Find("notsolved").gameObject.SetActive(false);
			child.Find("expired").gameObject.SetActive(true);
		}
	}
	public void UpdateUI()
	{
		foreach(Transform child in list)
		{
			if(child.GetComponent<OptionData>().ID!=-99)
				UpdateInfo(child);
		}
	}


	public void SelectYes(GameObject child)
	{
		GameNews.DealWithNews(child.GetComponent<OptionData>().ID,true);
		UpdateUI();
	}
	public void SelectNo(GameObject child)
	{
		GameNews.DealWithNews(child.GetComponent<OptionData>().ID,false);
		UpdateUI();
	}
    
    
	// Use this for initialization
	void Start () 
	{
	    list = thisUI.Find("window/list/img_back/scroll/grid");
	}
    


	// Update is called once per frame
	void Update () 
	{
		if(thisUI.gameObject.activeSelf==false){return;}

		timekeeping+=Time.deltaTime;
		if(timekeeping>=GameDefine.perWorldTime)
		{
			timekeeping=0;
			UpdateUI();
		}
	}
}
