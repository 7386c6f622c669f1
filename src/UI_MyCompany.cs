/*
 * Shows the player's company card and event log, and handles renaming and buying back shares.
 * Start caches the company panel and the record grid. OpenWindow fills both, with LoadData ending
 * in UpdateUI, and CloseWindow destroys the log rows. ReBuyShare and ChangeName change
 * GameData.Player and then call UpdateUI so the card shows the new values.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MyCompany:MonoBehaviour
{
    public Transform thisUI;
	public Transform Game;
	
	private Transform company;
	private Transform record;
    public void OpenWindow()
	{
		GuideTip.CloseGuideTip(14);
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
		Texture2D tex = (Texture2D)Resources.Load(GameDefine.MyCompanyIconPath);
		Sprite sp = Sprite.Create(tex, new Rect(new Vector2(0,0),new Vector2(tex.width,tex.height)), new Vector2(0.5f,0.5f));
		company.Find("icon").GetComponent<Image>().sprite = sp;
		company.Find("icon").GetComponent<Image>().color=new Color(GameDefine.MyCompanyIconColor[0],GameDefine.MyCompanyIconColor[1],GameDefine.MyCompanyIconColor[2]);
		GameLogic.ColorMoney(company.Find("state/price/num").gameObject);
        
		//event record
		for(int i=GameData.Player.EventRecord.Count-1;i>=0;i--)
		{
			// EventRecord is walked backwards so the newest entry is added first. Each row's ID is
			// its index in EventRecord.
			Transform child = GameObject.Instantiate<Transform>(record.Find("child"));
			child.SetParent(record, false);
			child.GetComponent<OptionData>().ID = i;

			child.Find("txt").GetComponent<Text>().text = GameData.Player.EventRecord[i];

			child.gameObject.SetActive(true);
		}
        
		UpdateUI();
	}
        
	public void DealWithData()
	{
		foreach(Transform child in record)
		{
			if(child.GetComponent<OptionData>().ID!=-99)
				GameObject.Destroy(child.gameObject);
		}
	}
    
	private void UpdateUI()
	{
		company.Find("name").GetComponent<Text>().text = GameData.Player.Name;
		company.Find("state/price/num").GetComponent<Text>().text = GameData.Player.LastYearMoney.ToString();
		company.Find("state/share/num").GetComponent<Text>().text = GameData.Player.CurShare.ToString()+"%";
		
		bool flag=false;
		// The buy-back button is shown only while CurShare is under 100.
		if(GameData.Player.CurShare<100){flag=true;}
		else{flag=false;}
		thisUI.Find("window/company/btn_rebuyshare").gameObject.SetActive(flag);
	}
    public void ReBuyShare()
	{
		if(GameData.Player.CurShare>=100){return;}
		long cost = GetBuyCost();
		if(GameData.Player.Money<cost)
		{
			GameLogic.SystemMsg(LanguageBase.GetString(294));
			return;
		}
		GameData.SetMoney_L(-cost);
		// The amount is read before CurShare grows, so the message reports exactly what was
		// bought, and the second call on the next line returns the same value.
		float progress = GetCanBuyProgress();
		GameData.Player.CurShare+=GetCanBuyProgress();
		GameLogic.SystemMsg(string.Format(LanguageBase.GetString(467),progress));
		CloseReBuyShare();
		UpdateUI();
	}
	private long GetBuyCost()
	{
		// Multiplies first, divides by 100 with integer division, then applies the factor; the
		// cast drops any fraction of the share amount. With LastYearMoney 20000, an amount of 10
		// and a factor of 3: 20000*10/100 = 2000, and 2000*3 = 6000.
		return GameData.Player.LastYearMoney*(long)GetCanBuyProgress()/100*(int)GameDefine.ReBuyShareEventFactor;
	}
	private float GetCanBuyProgress()
	{
		// Returns the smaller of the gap left to CompanyProgress and BuyShareEventShare. With
		// CompanyProgress 100, CurShare 95 and BuyShareEventShare 10, it returns 5.
		if(GameDefine.CompanyProgress-GameData.Player.CurShare<GameDefine.BuyShareEventShare)
		{
			return GameDefine.CompanyProgress-GameData.Player.CurShare;
		}
		else
		{
			return GameDefine.BuyShareEventShare;
		}
	}
	public void OpenReBuyShare()
	{
		thisUI.Find("window/rebuyshare").gameObject.SetActive(true);
		thisUI.Find("window/rebuyshare/img_back/img_txtback/txt_tip").GetComponent<Text>().text = string.Format(LanguageBase.GetString(333),GetBuyCost(),GetCanBuyProgress());
	}
	public void CloseReBuyShare()
	{
		thisUI.Find("window/rebuyshare").gameObject.SetActive(false);
	}

	public void OpenChangeName()
	{
		thisUI.Find("window/changename").gameObject.SetActive(true);
		thisUI.Find("window/changename/img_back/InputField").GetComponent<InputField>().text="";
	}
	public void CloseChangeName()
	{
		thisUI.Find("window/changename").gameObject.SetActive(false);
	}
	public void ChangeName(Text name)
	{
		// Empty input is refused with a message; any other text becomes the name exactly as typed.
		if(name.text=="")
		{
			GameLogic.SystemMsg(LanguageBase.GetString(332));
			return;
		}
		GameData.Player.Name = name.text;
		CloseChangeName();
		UpdateUI();

		GameLogic.RefreshCompany();
	}
	
	
    
	// Use this for initialization
	void Start () 
	{
	    company = thisUI.Find("window/company");
		record = thisUI.Find("window/record/scroll/grid");
	}
    


	// Update is called once per frame
	void Update () 
	{
	    
	}
}
