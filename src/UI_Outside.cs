/*
 * Shows the outdoor work zones one at a time, with the zone chosen by listIndex. Each zone shows
 * its working robots, their portraits on a tinted map, the zone's stored income, a repair-all
 * button and a human-relation panel. OpenWindow and CloseWindow start a scene-change effect and
 * use Invoke to delay the real show or hide by the same time. LoadData picks the zone, then
 * ShowNewUI clones one list entry per robot and counts robots, broken robots and robots with
 * finished work. UpdateUI refreshes entries and panels from GameData, and Update repeats that
 * every GameDefine.perWorldTime seconds while the window is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Outside : MonoBehaviour {
	public Transform thisUI;
    public Transform Game;
    public Transform UICamera;
	/// <summary>
	/// Index of the zone on show, used to index the GameConfig.Work, GameData.World and Talent
	/// arrays; it is -1 only while LoadData is still choosing.
	/// </summary>
	private int listIndex= -1;

	/// <summary>
	/// IDs of robots whose State was 2 when LoadData last ran; ShowNewUI and UpdateNeedRepairNum
	/// filter this list by zone.
	/// </summary>
	private List<int> npcs;

	private Transform botlist,list, world, humanUI, humanInfo;

	private float timekeeping;


    /// <summary>
    /// Counts for the zone on show, set by ShowNewUI. UpdateNpcInfo lowers npcnum as it removes
    /// robots, and UpdateNeedRepairNum recounts needrepairnum.
    /// </summary>
    private int npcnum, needrepairnum, cangetawardnum;
	public void OpenWindow(){
		// The window stays shut and shows message 405 until IsFirstRobotGotoWork equals 1.
		if(GameData.Player.IsFirstRobotGotoWork!=1){
			GameLogic.SystemMsg (LanguageBase.GetString (405));
			return;
		}

		Game.GetComponent<GameLogic>().ChangeSceneEffect (GameDefine.ChangeSceneTime2);
		// The real opening waits ChangeSceneTime2 seconds, so it happens under the scene-change
		// effect.
		Invoke("OpenWindow_",GameDefine.ChangeSceneTime2);
	}
	private void OpenWindow_(){
		thisUI.gameObject.SetActive (true);
		LoadData ();

        UICamera.gameObject.GetComponent<WaterWaveScript>().enabled = false;
        UICamera.gameObject.GetComponent<BlurScript>().enabled = false;
    }
	public void CloseWindow(){
        GuideTip.CloseGuideTip(GameDefine.GuideIndex_03);

        Game.GetComponent<GameLogic> ().ChangeSceneEffect (GameDefine.ChangeSceneTime2);
		Invoke("CloseWindow_",GameDefine.ChangeSceneTime2);
	}
	private void CloseWindow_(){
		thisUI.gameObject.SetActive (false);
		DealWithData ();
	}
	public void LoadData(){
		// Zone choice, in rising priority: the first working robot's zone, then a zone with a
		// robot whose ErrorState is 2, then the zone of any robot whose WorkState is 1, with the
		// last such robot winning. If no robot had WorkState 1, the first zone with
		// HumanReplyLevel above 0 replaces all of these. Example: robot A in zone 3 and broken
		// robot B in zone 5 give 5, and HumanReplyLevel[1] = 2 then turns it into 1.
		listIndex = -1;
		npcs = new List<int> ();
		bool isfollow = false;
		foreach (int id in GameData.Npcs) {
			if (GameData.Npc.State [id] == 2) {
				npcs.Add (id);
				if (listIndex == -1) {
					listIndex = GameData.Npc.WorkId [id];
				}
				if (GameData.Npc.WorkState [id] == 1) {
					listIndex = GameData.Npc.WorkId [id];
					isfollow = true;
				}
				// After a finished robot has set isfollow, later broken robots no longer move the
				// choice.
				if (!isfollow && GameData.Npc.ErrorState[id] == 2) {
					listIndex = GameData.Npc.WorkId [id];
				}
			}
		}
		if (!isfollow) {
			for (int i = 0; i < GameData.World.HumanReplyLevel.Length; i++) {
				if (GameData.World.HumanReplyLevel [i] > 0) {
					listIndex = i;
					break;
				}
			}
		}

		// With no robots and no reply level above 0, zone 0 is shown.
		if (listIndex == -1) {
			listIndex = 0;
		}

		ShowNewUI ();
	}
	public void DealWithData(){
		HideOldUI ();
	}
	/// <summary>
	/// Steps through zones with wrap-around: left from 0 goes to the last TypeNameId entry, and
	/// right from the last goes to 0. Old entries and portraits are removed before listIndex
	/// changes.
	/// </summary>
	public void ChangeSelectType(bool left){
		HideOldUI (); 

		if (left == true) {
			if (listIndex <= 0) {
				listIndex = GameConfig.Work.TypeNameId.Length - 1;
			} else {
				listIndex--;
			}
		} else {
			if (listIndex >= GameConfig.Work.TypeNameId.Length - 1) {
				listIndex = 0;
			} else {
				listIndex++;
			}
		}

		ShowNewUI ();
	}
	private void HideOldUI(){
		// Entries with ID -99 are kept. ShowNewUI clones the entry named child from this list, so
		// that object has to stay.
		foreach (Transform child in list) {
			if (child.GetComponent<OptionData> ().ID != -99) {
				Destroy (child.gameObject);
			}
		}
		HideAllWorkPlace ();
	}
	private void ShowNewUI(){
        
		// The info panel's ID carries the zone index, which ObtainIncome passes on to
		// GameLogic.ObtainWorkIncome.
		thisUI.Find ("window/info").GetComponent<OptionData>().ID = listIndex;

		thisUI.Find("window/selecttype/img_back/name").GetComponent<Text>().text = LanguageBase.GetString (GameConfig.Work.TypeNameId [listIndex]);
		world.GetComponent<Image> ().color = new Color (GameConfig.Work.Color_R [listIndex] / 255f, GameConfig.Work.Color_G [listIndex] / 255f, GameConfig.Work.Color_B [listIndex] / 255f);

		npcnum = 0;
		needrepairnum = 0;
		cangetawardnum = 0;
		// Only robots in this zone get a cloned entry and a map portrait, and only they are
		// counted.
		foreach (int id in npcs) {
			if (GameData.Npc.WorkId [id] == listIndex) {
				Transform child = Instantiate (list.Find ("child"));
				child.SetParent (list, false);
				child.GetComponent<OptionData> ().ID = id;

				// The sprite covers the whole loaded texture and has a centred pivot.
				Texture2D tempTexture = (Texture2D)Resources.Load(GameConfig.Npc.iconPath[GameData.Npc.PrefabId[id]]);
				Sprite tempSprite = Sprite.Create (tempTexture,new Rect(new Vector2(0,0),new Vector2(tempTexture.width,tempTexture.height)),new Vector2(0.5f,0.5f));
				child.Find("icon").GetComponent<Image>().sprite=tempSprite;
				child.gameObject.SetActive (true);

				UpdateWorkPlace (id);

				npcnum++;
				if (GameData.Npc.ErrorState [id] > 0) {
					needrepairnum++;
				}
				if (GameData.Npc.WorkState [id] == 1) {
					cangetawardnum++;
				}
			}
		}
		UpdateUI ();
	}

	/// <summary>
	/// The map slot is found by name from the robot's WorkPlaceId; place 3 looks for portrait (3).
	/// </summary>
	private void UpdateWorkPlace(int npcId){
		int index = GameData.Npc.WorkPlaceId [npcId];

		Transform childImg = world.Find ("portrait " + string.Format ("({0})", index));
			Texture2D tempTexture = (Texture2D)Resources.Load(GameConfig.Npc.iconPath[GameData.Npc.PrefabId[npcId]]);
			Sprite tempSprite = Sprite.Create (tempTexture,new Rect(new Vector2(0,0),new Vector2(tempTexture.width,tempTexture.height)),new Vector2(0.5f,0.5f));
			childImg.GetComponent<Image>().sprite=tempSprite;
		childImg.gameObject.SetActive (true);
	}
	private void HideAllWorkPlace(){
		foreach (Transform child in world) {
			child.gameObject.SetActive (false);
		}
	}
	public void ObtainIncome(GameObject info){
		GameLogic.ObtainWorkIncome (info.GetComponent<OptionData> ().ID);

        // The repair count is recomputed from GameData before the panels are redrawn.
        UpdateNeedRepairNum();
		UpdateUI ();
	}
	public void OpenBotList(){
        GuideTip.CloseGuideTip(12);

        botlist.gameObject.SetActive (true);
		UpdateUI ();
	}
	public void CloseBotList(){
		botlist.gameObject.SetActive (false);
	}
	public void UpdateUI(){
		UpdateHumanInfo ();
		// Robot entries are refreshed only while the bot list is open; OpenBotList refreshes them
		// when it opens the list.
		if (botlist.gameObject.activeSelf) {
			foreach (Transform child in list) {
				UpdateNpcInfo (child);
			}
		}
		UpdateInfoTip ();
	}
	private void UpdateNpcInfo(Transform child){
		int id = child.GetComponent<OptionData> ().ID;
		// Negative IDs, such as the kept -99 entry, are not robots and are skipped.
		if (id < 0) {
			return;
		}
		
		// A robot no longer in State 2 is removed from the list, and the shown count drops at
		// once.
		if (GameData.Npc.State [id] != 2) {
			Destroy (child.gameObject);

			npcnum--;
			thisUI.Find("window/info/num").GetComponent<Text>().text=npcnum.ToString();
			return;
		}

		child.Find ("name").GetComponent<Text> ().text = GameData.Npc.Name [id];

		// A broken robot shows message 406 and hides both the income part and the work part.
		if (GameData.Npc.ErrorState [id] > 0) {
			child.Find("state").GetComponent<Text>().text=LanguageBase.GetString(406);

			child.Find("finishwork").gameObject.SetActive(false);
			child.Find("work").gameObject.SetActive(false);
			return;
		}	
		child.Find("state").GetComponent<Text>().text=GetWorkStateName(GameData.Npc.WorkState[id]);

		if (GameData.Npc.WorkState [id] == 1) {
			//完成工作的
			child.Find("finishwork").gameObject.SetActive(true);
			child.Find("work").gameObject.SetActive(false);

			child.Find("finishwork/money/num").GetComponent<Text>().text=GameData.Npc.WorkIncome[id].ToString();

		} else {
			//工作中
			child.Find("finishwork").gameObject.SetActive(false);
			child.Find("work").gameObject.SetActive(true);

			Texture2D tempTexture = (Texture2D)Resources.Load (GameConfig.Work.iconPath [listIndex]);
			Sprite tempSprite = Sprite.Create (tempTexture, new Rect (new Vector2 (0, 0), new Vector2 (tempTexture.width, tempTexture.height)), new Vector2 (0.5f, 0.5f));
			child.Find("work/talent").GetComponent<Image> ().sprite = tempSprite;
			child.Find("work/talent/lv").GetComponent<Text>().text=GameData.GetTalentLv(GameData.Npc.Talent[listIndex] [id]);

			// Progress is the time since StartWork_Time divided by GameLogic.GetNpcWorkNeedTime,
			// and the Slider keeps it within its range.
			child.Find("work/Slider").GetComponent<Slider>().value=GameLogic.GetRealTimeLong(GameData.Npc.StartWork_Time[id])/GameLogic.GetNpcWorkNeedTime();

		}
	}
	private void UpdateInfoTip(){
		thisUI.Find ("window/info/num").GetComponent<Text> ().text = npcnum.ToString ();
		thisUI.Find ("window/info/income/num").GetComponent<Text> ().text = GameData.World.WorkIncome [listIndex].ToString();

		string strTip="";
		bool repairButton = false;
		// The repair button and tip appear only when this zone has broken robots. The price shown
		// comes from GetRepairAllCost, which recounts them.
		if (needrepairnum > 0) {
			strTip = string.Format(LanguageBase.GetString(407),needrepairnum);
			repairButton = true;

			thisUI.Find ("window/info/btn_repair/num").GetComponent<Text>().text=GetRepairAllCost().ToString();

		} else {
			strTip = "";
		}
		thisUI.Find ("window/info/btn_repair").gameObject.SetActive (repairButton);
		thisUI.Find ("window/info/tip").GetComponent<Text> ().text = strTip;


		bool income = false;
		bool npcnumshow = false;

		// The collect button needs stored income above 0, and the list button needs at least one
		// robot.
		if (GameData.World.WorkIncome [listIndex]>0) {
			income = true;
		}
		if (npcnum > 0) {
			npcnumshow = true;
		}
		thisUI.Find ("window/info/income/btn_getincome").gameObject.SetActive (income);
		thisUI.Find ("window/info/btn_list").gameObject.SetActive (npcnumshow);
	}

	public void UpdateNeedRepairNum(){
        needrepairnum = 0;
        foreach (int id in npcs)
        {
            if(GameData.Npc.WorkId[id] == listIndex && GameData.Npc.ErrorState[id] > 0)
            {
                needrepairnum++;
            }
        }
	}
	/// <summary>
	/// A state of -1 gives an empty name; any other state indexes StateNameId.
	/// </summary>
	private string GetWorkStateName(int workState){
		string name ="";
		if (workState == -1) {
			name = "";
		} else {
			name = LanguageBase.GetString (GameConfig.Work.StateNameId [workState]);
		}
		return name;
	}
	private void UpdateHumanInfo(){
		
		string incometip="";
		bool slider=false;
		float sliderValue=0f;
		// Reply level 0 hides the deal button and the slider, but still shows ShortInfoId[0] as
		// the tip.
		int replyLevel = GameData.World.HumanReplyLevel [listIndex];
		if (replyLevel > 0) {
			humanInfo.Find ("btn_deal").gameObject.SetActive (true);
			// The effect is shown as a percentage, so 0.2 reads as 20.
			incometip = string.Format (LanguageBase.GetString (408), GameConfig.Human.HumanReplyEffect [GameData.World.HumanReplyLevel [listIndex]] * 100);
			slider = true;
			if (replyLevel == GameConfig.Human.HumanReplyLine.Length - 1) {
				slider = false;
			}
			// The bar shows progress between the previous and current HumanReplyLine thresholds,
			// capped at 1 and floored at 0. Example: thresholds 100 and 200 at level 1 with exp
			// 150 give 0.5, shown as 50.0%. At the last level the value is still set, but the
			// slider is hidden.
			sliderValue = Mathf.Min(1f,(GameData.World.HumanReplyExp [listIndex] - GameConfig.Human.HumanReplyLine [replyLevel - 1]) / (GameConfig.Human.HumanReplyLine [replyLevel] - GameConfig.Human.HumanReplyLine [replyLevel - 1]));
			if (sliderValue < 0) {
				sliderValue = 0;
			}
			humanInfo.Find ("Slider").GetComponent<Slider> ().value = sliderValue;
			humanInfo.Find ("Slider/progress").GetComponent<Text> ().text = (sliderValue * 100).ToString ("f1") + "%";
		} else {
			humanInfo.Find ("btn_deal").gameObject.SetActive (false);
		}
		humanInfo.Find ("txt_tip").GetComponent<Text> ().text = LanguageBase.GetString (GameConfig.Human.ShortInfoId [replyLevel]);
		humanInfo.Find ("incometip").GetComponent<Text> ().text = incometip;
		humanInfo.Find ("Slider").gameObject.SetActive (slider);
	}
	public void OpenHumanUI(){
		humanUI.gameObject.SetActive (true);
		UpdateHumanUI ();
	}
	private void UpdateHumanUI(){
		int replyLevel = GameData.World.HumanReplyLevel [listIndex];
		humanUI.Find ("content/info").GetComponent<Text> ().text = LanguageBase.GetString (GameConfig.Human.LongInfoId [replyLevel]);
		if (replyLevel > 0) {
			humanUI.Find ("btn").gameObject.SetActive (true);
			humanUI.Find ("btn/btn_deal0/Text").GetComponent<Text> ().text = LanguageBase.GetString(GameConfig.Human.Deal0Id[replyLevel]);
			humanUI.Find ("btn/btn_deal1/Text").GetComponent<Text> ().text = LanguageBase.GetString(GameConfig.Human.Deal1Id[replyLevel]);
			// A factor above 1 raises deal prices. The tip then shows the factor as a percent and
			// counts down HumanDealAddCostTime minus the time since HumanDealTime.
			float factor = GameData.World.HumanDealCostFactor[listIndex];
			if (factor > 1) {
				humanUI.Find ("tip_cost").gameObject.SetActive (true);
				humanUI.Find ("tip_cost").GetComponent<Text>().text=string.Format(LanguageBase.GetString(409),(factor*100).ToString("f0"),GameLogic.GetCountdown(GameDefine.HumanDealAddCostTime-GameLogic.GetRealTimeLong(GameData.World.HumanDealTime[listIndex])));
			} else {
				humanUI.Find ("tip_cost").gameObject.SetActive (false);
			}
			// Scaled costs are truncated to int, the same way HumanDeal charges them: 100 at
			// factor 1.5 gives 150.
			int cost1 = (int)(GameConfig.Human.Deal0Cost [replyLevel] * factor);
			int cost2 = (int)(GameConfig.Human.Deal1Cost [replyLevel] * factor);
			humanUI.Find ("btn/btn_deal0/cost").GetComponent<Text> ().text = cost1.ToString();
			humanUI.Find ("btn/btn_deal1/cost").GetComponent<Text> ().text = cost2.ToString();
			GameLogic.ColorCost (cost1, -1L, 0, humanUI.Find ("btn/btn_deal0/cost").gameObject);
			GameLogic.ColorCost (cost2, -1L, 0, humanUI.Find ("btn/btn_deal1/cost").gameObject);
		} else {
			humanUI.Find ("btn").gameObject.SetActive (false);
			humanUI.Find ("tip_cost").gameObject.SetActive (false);
		}
	}
	public void CloseHumanUI(){
		humanUI.gameObject.SetActive (false);
	}
	/// <summary>
	/// dealType 0 uses the Deal0 tables and any other value uses the Deal1 tables. The effect is
	/// the base effect times a random value between the level's min and max, and it is subtracted
	/// from reply exp.
	/// </summary>
	public void HumanDeal(int dealType){
		float factor = GameData.World.HumanDealCostFactor[listIndex];
		int replyLevel=GameData.World.HumanReplyLevel[listIndex];
		int cost=0;
		float effect=0f;
		if (dealType == 0) {
			cost = (int)(GameConfig.Human.Deal0Cost [replyLevel] * factor);
			effect =GameConfig.Human.Deal0Effect [replyLevel] * Random.Range (GameConfig.Human.Deal0EffectRandomMin [replyLevel], GameConfig.Human.Deal0EffectRandomMax [replyLevel]);
		} else {
			cost = (int)(GameConfig.Human.Deal1Cost [replyLevel] * factor);
			effect =GameConfig.Human.Deal1Effect [replyLevel] * Random.Range (GameConfig.Human.Deal1EffectRandomMin [replyLevel], GameConfig.Human.Deal1EffectRandomMax [replyLevel]);
		}
		// Money is checked before anything changes, so a refused deal leaves all data as it was.
		if (GameData.Player.Money < cost) {
			GameLogic.SystemMsg (LanguageBase.GetString (294));
			return;
		}
		GameData.SetMoney (-cost);
		GameData.SetHumanReplyExp (listIndex,-effect);
		// The deal time is stamped after payment, and the price countdown in UpdateHumanUI
		// measures from it.
		GameData.SetHumanDealTime (listIndex);

		GameLogic.SystemMsg (LanguageBase.GetString (410));
		CloseHumanUI ();
		UpdateHumanInfo ();
	}
	/// <summary>
	/// The price is per broken robot in this zone: 3 broken robots at a RepairAllPerCost of 10 cost
	/// 30.
	/// </summary>
	private int GetRepairAllCost(){
		UpdateNeedRepairNum ();
		return needrepairnum*GameDefine.RepairAllPerCost;
	}
	private void Repair(int curNpcId){
		// ErrorState is read here before it is reset below. A roll above the probability for this
		// error level applies the matching DealNpcErrorEffect to each talent the robot has above
		// 0.
		if(Random.Range(0,GameDefine.DealNpcErrorEffectProb[0])>GameDefine.DealNpcErrorEffectProb[GameData.Npc.ErrorState[curNpcId]]){
			for(int i=0;i<GameData.Npc.Talent.Count;i++){
				if(GameData.Npc.Talent[i][curNpcId]>0){
					GameLogic.SetNpcTalentExp (curNpcId,i,GameDefine.DealNpcErrorEffect[GameData.Npc.ErrorState[curNpcId]-1]);
				}
			}
		}
		GameData.Npc.ErrorState [curNpcId] = 0;
		// Only robots with a WorkId above -1 are sent back to work.
		if (GameData.Npc.WorkId [curNpcId] > -1) {
			GameLogic.NpcGotoWork (curNpcId);
		}
	}
	/// <summary>
	/// The charge covers every broken robot in the zone, and each of them is repaired.
	/// </summary>
	public void RepairAll(){
		// Gems are taken once for the whole zone before any robot is repaired; too few gems stops
		// with message 295.
		int cost = GetRepairAllCost ();
		if (cost > GameData.Player.Gem) {
			GameLogic.SystemMsg (LanguageBase.GetString (295));
			return;
		}
		GameData.SetGem (-cost);

		// The repair pass walks GameData.Npcs rather than the cached npcs list, matching robots by
		// zone and ErrorState.
		foreach (int curNpcId in GameData.Npcs) {
			if (GameData.Npc.WorkId [curNpcId] == listIndex && GameData.Npc.ErrorState[curNpcId] > 0) {
				Repair (curNpcId);
			}
		}
		GameLogic.SystemMsg (LanguageBase.GetString (566));

		UpdateNeedRepairNum ();
		UpdateInfoTip ();
	}

	// Use this for initialization
	void Start () {
		// UI parts are looked up once here, so the other methods depend on Start having run.
		botlist = thisUI.Find ("window/botlist");
		list = thisUI.Find ("window/botlist/list/scroll/grid");
		world = thisUI.Find ("window/world/map");
		humanUI = thisUI.Find ("window/humanUI");
		humanInfo = thisUI.Find ("window/humanInfo");

		npcs = new List<int> ();
    }
	// Update is called once per frame
	void Update () {
		if (!thisUI.gameObject.activeSelf) {
			return;
		}
		// Panels refresh once per perWorldTime seconds instead of every frame, and the human
		// window refreshes only when it is open.
		timekeeping += Time.deltaTime;
		if (timekeeping >= GameDefine.perWorldTime) {
			timekeeping = 0;
			UpdateUI ();
			if (humanUI.gameObject.activeSelf) {
				UpdateHumanUI ();
			}
		}
	}
}
