/*
 * Lists the devices that belong to one lab and lets the player start building them. OpenWindow or
 * OpenWindow2 sets curLabId, LoadData clones the grid's template row for each matching device, and
 * UpdateInfo picks the panel each row shows. CloseWindow destroys those rows again. While the
 * window is active, Update reruns UpdateInfo on every row once per GameDefine.perWorldTime, and
 * Build refreshes the rows right after a purchase. The grid is found in Start, so the window
 * depends on Start having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LabDevice:MonoBehaviour
{
    public Transform thisUI;
	private Transform list;

	/// <summary>
	/// Lab whose devices are shown; it also indexes GameData.Player.LabBuildId to find the device
	/// under construction in that lab.
	/// </summary>
	private int curLabId;
	private float timekeeping=0;

	public void OpenWindow(GameObject lab)
	{
		curLabId=lab.GetComponent<OptionData>().ID;
		LoadData();
		thisUI.gameObject.SetActive(true);
	}
    public void OpenWindow2(int lab)
	{
		curLabId=lab;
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
		thisUI.Find("window/img_name/name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Lab.NameId[curLabId]);

		// Walks GameConfig.LabDevice.Order so rows appear in that configured order, keeping only
		// devices whose Lab entry equals curLabId.
		for(int i=0;i<GameConfig.LabDevice.Order.Length;i++)
		{
			int id = GameConfig.LabDevice.Order[i];
			if(GameConfig.LabDevice.Lab[id]==curLabId)
			{
				Transform child = GameObject.Instantiate<Transform>(list.Find("child"));
				child.SetParent(list, false);
				// The row stores its device id, and UpdateInfo and Build read it back from here.
				child.GetComponent<OptionData>().ID = id;
				   
				Texture2D tex = (Texture2D)Resources.Load(GameConfig.LabDevice.iconPath[id]);
				Sprite sp = Sprite.Create(tex, new Rect(new Vector2(0,0),new Vector2(tex.width,tex.height)), new Vector2(0.5f,0.5f));
				child.Find("icon").GetComponent<Image>().sprite = sp;

				child.Find("name").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.LabDevice.NameId[id]);
				child.Find("info").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.LabDevice.InfoId[id]);
		
				UpdateInfo(child);

				child.gameObject.SetActive(true);
			}
		}	
	}
        
	public void DealWithData()
	{
		foreach(Transform child in list)
		{
			// Rows marked with ID -99 are kept. Destroy is deferred to the end of the frame, so
			// removing children while iterating the grid is allowed.
			if(child.GetComponent<OptionData>().ID!=-99)
				GameObject.Destroy(child.gameObject);
		}
	}
    
    
	private void UpdateInfo(Transform child)
	{
		int id = child.GetComponent<OptionData>().ID;
		// There are three exclusive states: under construction in this lab, finished, or not built
		// yet. A device not yet built shows its price, coloured by GameLogic.ColorCost.
		if(GameData.Player.LabBuildId[curLabId]==id)
		{
			child.Find("building").gameObject.SetActive(true);
			child.Find("cost").gameObject.SetActive(false);
			child.Find("finish").gameObject.SetActive(false);

			// If GetRealTimeLong returns 150 and NeedTime is 600, the slider shows 0.25 and the
			// countdown gets 450. The Min holds the slider at 1 once the value passes NeedTime.
			float progress = GameLogic.GetRealTimeLong(GameData.Player.LabBuild_Time[id])/GameConfig.LabDevice.NeedTime[id];
			progress = Mathf.Min(1,progress);
			child.Find("building").GetComponent<Slider>().value=progress;

			float countdown = GameConfig.LabDevice.NeedTime[id]-GameLogic.GetRealTimeLong(GameData.Player.LabBuild_Time[id]);
			child.Find("building/time").GetComponent<Text>().text = GameLogic.GetCountdown(countdown);
			
			child.Find("building/state").GetComponent<Text>().text=LanguageBase.GetString(463);
		}
		else if(GameData.Player.LabBuild_Time[id]=="finish")
		{
			child.Find("building").gameObject.SetActive(false);
			child.Find("cost").gameObject.SetActive(false);
			child.Find("finish").gameObject.SetActive(true);
		}
		else
		{
			child.Find("building").gameObject.SetActive(false);
			child.Find("cost").gameObject.SetActive(true);
			child.Find("finish").gameObject.SetActive(false);
			child.Find("cost/num").GetComponent<Text>().text=GameConfig.LabDevice.Cost[id].ToString();
		    GameLogic.ColorCost(-1,GameConfig.LabDevice.Cost[id],0,child.Find("cost/num").gameObject);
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


	public void Build(GameObject child)
	{
		int id = child.GetComponent<OptionData>().ID;
		if(GameData.Player.LabBuild_Time[id]=="finish")
		{
			GameLogic.SystemMsg(LanguageBase.GetString(536));
			return;
		}
		// Device 8 also needs every technology with EffectType 3 unlocked (TechUnlock value 1).
		// The loop indexes EffectType and TechUnlock with the same index.
		if(id==8)
		{
			bool flag=true;
			for(int tech=0;tech<GameData.Player.TechUnlock.Count;tech++)
			{
				if(GameConfig.Technology.EffectType[tech]==3 && GameData.Player.TechUnlock[tech]!=1)
				{
					flag=false;
					break;
				}
			}
			if(flag==false)
			{
				GameLogic.SystemTip(LanguageBase.GetString(464));
				return;
			}
		}
		// Only one device per lab can be under construction, so a LabBuildId above -1 for the
		// device's lab blocks a second build.
		if(GameData.Player.LabBuildId[GameConfig.LabDevice.Lab[id]]>-1)
		{
			GameLogic.SystemMsg(LanguageBase.GetString(465));
			return;
		}
		// FrontUnlock names a device that must be finished first; -1 means there is none.
		int front = GameConfig.LabDevice.FrontUnlock[id];
		if(front>-1 && GameData.Player.LabBuild_Time[front]!="finish")
		{
			GameLogic.SystemMsg(LanguageBase.GetString(466));
			return;
		}
		if(GameData.Player.Money<GameConfig.LabDevice.Cost[id])
		{
			GameLogic.SystemMsg(LanguageBase.GetString(294));
			return;
		}
		
		// The checks run in order and the first one that fails shows its message. Money is taken
		// only after every check passes, and then GameLogic.LabAddDevice is called.
		GameData.SetMoney_L(-GameConfig.LabDevice.Cost[id]);
		GameLogic.LabAddDevice(id);

		UpdateUI();
	}
    
    
	// Use this for initialization
	void Start () 
	{
	    list = thisUI.Find("window/list/scroll/grid");
	}
    


	// Update is called once per frame
	void Update () 
	{
		if(thisUI.gameObject.activeSelf==false){return;}

		timekeeping+=Time.deltaTime;
		// Resetting to 0 instead of subtracting drops any overshoot, so refreshes come roughly
		// every perWorldTime seconds of active window time.
		if(timekeeping>=GameDefine.perWorldTime)
		{
			timekeeping=0;
			UpdateUI();
		}
	}
}
