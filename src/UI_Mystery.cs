/*
 * Runs the gem-paid draw that creates a new NPC with high talents. OpenWindow refuses while the
 * cooldown since the last draw is still running. Produce takes the gems, pauses world time and
 * plays the machine animation. Six seconds later ProduceFinish stamps the draw time, creates and
 * sets up the NPC, resumes world time and hands over to the NPC detail window.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class UI_Mystery:MonoBehaviour
{
    public Transform thisUI;
	public Transform Game;
	
	private Transform machine;
    public void OpenWindow()
	{
		// An empty Chou_Time means no draw has happened yet, so the window opens without a
		// cooldown check.
		if(GameData.Player.Chou_Time!="")
		{
			float realtime = GameLogic.GetRealTimeLong(GameData.Player.Chou_Time);
			if(realtime<GameDefine.ChouTime)
			{
                GameLogic.SystemMsg(LanguageBase.GetString(468));
				return;
			}
		}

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
		thisUI.Find("window/btn_produce").gameObject.SetActive(true);
		thisUI.Find("window/produce_tip").gameObject.SetActive(false);
		
		thisUI.Find("window/btn_produce/cost/num").GetComponent<Text>().text=GameDefine.ChouCostGem.ToString();
	    GameLogic.ColorCost(GameDefine.ChouCostGem,-1,1,thisUI.Find("window/btn_produce/cost/num").gameObject);
	}
        
	public void DealWithData()
	{
		
	}

	public void Produce()
	{
		if(GameDefine.ChouCostGem>GameData.Player.Gem)
		{
			GameLogic.SystemMsg(LanguageBase.GetString(295));
			return;
		}
		GameData.SetGem(0-GameDefine.ChouCostGem);

		GameLogic2.WorldTimePause();
		machine.GetComponent<Animator>().SetTrigger("produce");
		thisUI.Find("window/btn_produce").gameObject.SetActive(false);
		thisUI.Find("window/produce_tip").gameObject.SetActive(true);
		
		// One value sets both the UI cover duration and the delay before ProduceFinish, so the two
		// are tied together.
		float time = 6f;
		Game.GetComponent<GameLogic2>().ShowUICover(time);
		Invoke("ProduceFinish",time);
	}
	public void ProduceFinish()
	{
		CloseWindow();

		GameData.Player.Chou_Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

		int preid = GameLogic.GetNpcRandomPrefab(0);
		if(GameData.Player.TechUnlock[39]==1)
			preid = GameLogic.GetNpcRandomPrefab(1);
		GameLogic.CreateNpc(preid);
		// The new NPC's id is taken from the last entry of GameData.Npcs, which relies on
		// CreateNpc having appended it.
		int id = GameData.Npcs[GameData.Npcs.Count-1];
		SetNpcTalentAndAbility(id);

		GameLogic2.WorldTimeContinue();
		
		Game.GetComponent<UI_NpcDetail>().OpenWindow2(id);
		Game.GetComponent<UI_Npc>().CloseWindow();
		if(GameData.Npcs.Count>GameDefine.UnlockWorldNeedBotNum)
		{
			GameLogic2.GameUI.Find("function2/btn_backtoworld/lock").gameObject.SetActive(false);
		}

		GameLogic.CheckCanChou();
	}
	private void SetNpcTalentAndAbility(int npcId)
	{
		//add tanlent
		int commonNum=3;
		List<int> list = new List<int>();
		for(int i=0;i<GameData.Npc.Talent.Count;i++)
		{
			list.Add(i);
		}
		// Picks three different talents at random, removing each from the pool after use, so at
		// least three talents must exist.
		for(int i=0;i<commonNum;i++)
		{
			int random=UnityEngine.Random.Range(0,list.Count);
			// With UpgradeNeedExp of length 6, each picked talent reaches level 5 with
			// UpgradeNeedExp[4] experience.
			GameData.Npc.Talent[list[random]][npcId]=GameConfig.Work.UpgradeNeedExp.Length-1;
			GameData.Npc.TalentExp[list[random]][npcId]=GameConfig.Work.UpgradeNeedExp[GameConfig.Work.UpgradeNeedExp.Length-2];
			list.RemoveAt(random);
		}
		for(int i=0;i<list.Count;i++)
		{
			// The integer Range excludes its upper bound, so with length 6 the other talents get a
			// level from 2 to 4 and UpgradeNeedExp[level-1] experience.
			int upgrade = UnityEngine.Random.Range(2,GameConfig.Work.UpgradeNeedExp.Length-1);
			GameData.Npc.Talent[list[i]][npcId]=upgrade;
			GameData.Npc.TalentExp[list[i]][npcId]=GameConfig.Work.UpgradeNeedExp[upgrade-1];
		}
		
		//add ability
		float ability=UnityEngine.Random.Range(1.0f,1.4f)*1.5f;
		// Before this cap, ability falls between 1.5 and 2.1.
		if(ability>GameDefine.maxNpcAbility)
        {
			ability=GameDefine.maxNpcAbility;
		}
		GameData.Npc.Ability[npcId]=ability;
		
		//add cons
		GameLogic.SetNpcConsciousness(npcId,30);
		
		// The new NPC starts with all three labs marked as studied.
		GameData.Npc.Lab0Studied[npcId]=1;
		GameData.Npc.Lab1Studied[npcId]=1;
		GameData.Npc.Lab2Studied[npcId]=1;
	}
    
    
	// Use this for initialization
	void Start () 
	{
	    machine = thisUI.Find("window/machine");
	}
    


	// Update is called once per frame
	void Update () 
	{
	    
	}
}
