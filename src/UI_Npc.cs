/*
 * Drives the robot production window: it starts a timed build for money, shortens it with gems and
 * shows the draw cooldown. Start caches the reduce panel and the cost label, so the window depends
 * on Start having run. UpdateUI reads GameData.Player to choose between the running view and the
 * idle view. It runs when the window opens, after ProduceNpc, and once per GameDefine.perWorldTime
 * while the window is active. ProduceNow pays gems and calls GameLogic.ProduceNpc.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UI_Npc:MonoBehaviour
{
    public Transform thisUI;
	private Transform reduce;
	
	private float timekeeping=0;
	private GameObject costobj;
    public void OpenWindow()
	{
		GuideTip.CloseGuideTip(0);
		thisUI.gameObject.SetActive(true);
		LoadData();
	}

    public void CloseWindow()
	{
		thisUI.gameObject.SetActive(false);
		DealWithData();
	}
    
	public void LoadData()
	{
		UpdateUI();
	}
        
	public void DealWithData()
	{

	}

	private void UpdateUI()
	{
		if(GameData.Player.IsProduceNpc==1)
		{
			// IsProduceNpc 1 means a build is running, so the slider and the reduce button replace
			// the produce button.
			if(thisUI.Find("window/Slider").gameObject.activeSelf==false)
				thisUI.Find("window/Slider").gameObject.SetActive(true);
			thisUI.Find("window/btn_produce").gameObject.SetActive(false);
			thisUI.Find("window/btn_reducetime").gameObject.SetActive(true);
			
			float needtime = GameLogic.GetProduceNpcTime();
			// The slider value is what GetRealTimeLong returns for the start time, divided by
			// GameLogic.GetProduceNpcTime. The countdown shows the difference between the two.
			thisUI.Find("window/Slider").GetComponent<Slider>().value=GameLogic.GetRealTimeLong(GameData.Player.ProduceNpc_Time)/needtime;
			thisUI.Find("window/Slider/lefttime").GetComponent<Text>().text=GameLogic.GetCountdown(needtime-GameLogic.GetRealTimeLong(GameData.Player.ProduceNpc_Time));
			thisUI.Find("window/robot").GetComponent<Animator>().SetBool("produce", true);
		}
		else
		{
			thisUI.Find("window/Slider").gameObject.SetActive(false);
			thisUI.Find("window/btn_produce").gameObject.SetActive(true);
			thisUI.Find("window/btn_reducetime").gameObject.SetActive(false);
			thisUI.Find("window/robot").GetComponent<Animator>().SetBool("produce", false);
		}

		// Setting isOn raises the toggle's onValueChanged when the new value differs from its
		// current state.
		thisUI.Find("window/tog_auto").GetComponent<Toggle>().isOn = GameLogic.IsAutoStudyNpc();
		thisUI.Find("window/npcnum_idle/name/num").GetComponent<Text>().text=GameData.GetNpcNum()[0].ToString();

		// The cooldown label is cleared first and filled only when a draw time exists and some of
		// the cooldown remains.
		thisUI.Find("window/btn_chou/countdown").GetComponent<Text>().text="";
		if(GameData.Player.Chou_Time!="")
		{
			float countdown = GameDefine.ChouTime-GameLogic.GetRealTimeLong(GameData.Player.Chou_Time);
			if(countdown>0)
				thisUI.Find("window/btn_chou/countdown").GetComponent<Text>().text=GameLogic.GetCountdown(countdown);
		}

		UpdateCost();
	}
    private void UpdateCost()
	{
		costobj.GetComponent<Text>().text = GameDefine.ProduceNpcCost.ToString();
		GameLogic.ColorCost(GameDefine.ProduceNpcCost,-1,0,costobj);
	}

	public void ProduceNpc()
	{
	    // Refuses production once the count reaches the maximum.
	    if(GameData.Npcs.Count>=GameDefine.MaxProduceRobotCount)
		{
		    GameLogic.SystemMsg(LanguageBase.GetString(565));
			return;
		}
		// Only one build can run at a time.
		if(GameData.Player.IsProduceNpc==1)
		{
			GameLogic.SystemMsg(LanguageBase.GetString(469));
			return;
		}
		if(GameDefine.ProduceNpcCost>GameData.Player.Money)
		{
			GameLogic.SystemMsg(LanguageBase.GetString(294));
			return;
		}
		
		
		GuideTip.CloseGuideTip(1);
		// Once the checks pass, the money is taken, the flag is set and the start time is stamped
		// as local time; UpdateUI measures its countdown from that stamp.
		GameData.SetMoney(0-GameDefine.ProduceNpcCost);
		GameData.Player.IsProduceNpc = 1;
		GameData.Player.ProduceNpc_Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		UpdateUI();
	}


	//reduce
	public void OpenReduce()
	{
		reduce.gameObject.SetActive(true);
		reduce.Find("img_back/btn_reducebygem/cost").GetComponent<Text>().text=GetReduceCost().ToString();
		GameLogic.ColorCost(GetReduceCost(),-1,1,reduce.Find("img_back/btn_reducebygem/cost").gameObject);
	}
	private int GetReduceCost()
	{
		// Scales ProduceNpcRightNowCost by the share of GameDefine.ProduceNpcTime still left,
		// clamps it between MinProduceNpcRightNowCost and ProduceNpcRightNowCost, and truncates
		// it. With a time of 300, a value of 100 from GetRealTimeLong and a full cost of 60:
		// 200/300*60 = 40. Once the value passes 300 the result goes negative and the minimum
		// applies.
		float cost = (GameDefine.ProduceNpcTime-GameLogic.GetRealTimeLong(GameData.Player.ProduceNpc_Time))/GameDefine.ProduceNpcTime*GameDefine.ProduceNpcRightNowCost;
		if(cost>GameDefine.ProduceNpcRightNowCost){cost=GameDefine.ProduceNpcRightNowCost;}
		else if(cost<GameDefine.MinProduceNpcRightNowCost){cost = GameDefine.MinProduceNpcRightNowCost;}
		return (int)cost;
	}
	public void CloseReduce()
	{
		reduce.gameObject.SetActive(false);
	}

	public void ProduceNow()
	{
		// The price is computed again here, so it can differ from the one shown when the panel
		// opened.
		int cost = GetReduceCost();
		if(GameData.Player.Gem<cost)
		{
			GameLogic.SystemMsg(LanguageBase.GetString(295));
			return;
		}
		GameData.SetGem(-cost);
		GameLogic.ProduceNpc();
		CloseReduce();
	}
    
    
	// Use this for initialization
	void Start () 
	{
	    reduce = thisUI.Find("window/reduce");
		costobj = thisUI.Find("window/btn_produce/cost/num").gameObject;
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
