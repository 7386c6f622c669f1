/*
 * Drives the purchase window. Each list entry's OptionData ID indexes GameConfig.Pay for its icon,
 * text, discount and price. A product counts as bought when PlayerPrefs holds buy under its IAPID.
 * A gem-to-money exchange panel uses a slider from 0 to the player's gems: moving it previews the
 * trade, and Exchange carries it out at GetPerMoney money per gem. UpdateUI redraws purchase
 * states and resets the exchange panel, and it runs again after each exchange.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Pay : MonoBehaviour {
	public Transform thisUI;

	/// <summary>
	/// Both are found in Start, and every other method needs them to be set.
	/// </summary>
	private Transform list;
	private Transform exchange;
	public void OpenWindow(){
		LoadData ();
		thisUI.gameObject.SetActive (true);
	}
	public void CloseWindow(){
		thisUI.gameObject.SetActive (false);
	}
	public void LoadData(){
		
		// Entries with ID -99 are skipped; the rest are filled from GameConfig.Pay by their ID.
		foreach (Transform child in list) {
			int id = child.GetComponent<OptionData> ().ID;
			if (id != -99) {
				Texture2D tempTexture = (Texture2D)Resources.Load (GameConfig.Pay.iconPath [id]);
				Sprite tempSprite = Sprite.Create (tempTexture, new Rect (new Vector2 (0, 0), new Vector2 (tempTexture.width, tempTexture.height)), new Vector2 (0.5f, 0.5f));
				child.Find ("icon").GetComponent<Image> ().sprite = tempSprite;

				child.Find ("info").GetComponent<Text> ().text = LanguageBase.GetString (GameConfig.Pay.InfoId [id]);

				// The discount badge is hidden when DiscountId is 0 or less, while the limit mark
				// shows for any DiscountId above -1. A DiscountId of 0 therefore shows the limit
				// mark without a badge.
				if (GameConfig.Pay.DiscountId [id] > 0) {
					child.Find ("discount/num").GetComponent<Text> ().text = LanguageBase.GetString (GameConfig.Pay.DiscountId [id]);
				} else {
					child.Find ("discount").gameObject.SetActive (false);
				}

				// UpdateUI, which LoadData calls right after, repeats these purchase-state steps.
				if (!IsBought (id)) {
					child.Find ("cost").gameObject.SetActive (true);
					child.Find ("bought").gameObject.SetActive (false);
					child.Find ("cost/num").GetComponent<Text> ().text = LanguageBase.GetString (GameConfig.Pay.CostId [id]);
				} else {
					child.Find ("cost").gameObject.SetActive (false);
					child.Find ("bought").gameObject.SetActive (true);
				}
				if (GameConfig.Pay.DiscountId [id] > -1) {
					child.Find("limit").gameObject.SetActive(true);
				} else {
					child.Find ("limit").gameObject.SetActive (false);
				}
			}
		}

		UpdateUI ();
	}
	public void DealWithData(){
		// Removes every entry except those with ID -99.
		foreach (Transform child in list) {
			if (child.GetComponent<OptionData> ().ID != -99) {
				Destroy (child.gameObject);
			}
		}
	}
	private bool IsBought(int payId){
		// Only the exact string buy counts, so a missing key does not count as bought.
		if (PlayerPrefs.GetString (GameConfig.Pay.IAPID [payId]) == "buy") {
			return true;
		}
		return false;
	}
	public void UpdateUI(){
		foreach (Transform child in list) {
			int id = child.GetComponent<OptionData> ().ID;
			if (id != -99) {
				if (!IsBought (id)) {
					child.Find ("cost").gameObject.SetActive (true);
					child.Find ("bought").gameObject.SetActive (false);
					child.Find ("cost/num").GetComponent<Text> ().text = LanguageBase.GetString (GameConfig.Pay.CostId [id]);
				} else {
					child.Find ("cost").gameObject.SetActive (false);
					child.Find ("bought").gameObject.SetActive (true);
				}
				if (GameConfig.Pay.DiscountId [id] > -1) {
					child.Find ("limit").gameObject.SetActive (true);
				} else {
					child.Find ("limit").gameObject.SetActive (false);
				}
			}
		}
		UpdateMoney ();
		// The slider goes back to 0 with its maximum at the current gem count, so each redraw
		// starts a fresh trade.
		InitExchange ();
		UpdateExchange (0);
	}
	public void OpenExchangeUI(){
		exchange.gameObject.SetActive (true);
	}
	public void CloseExchangeUI(){
		exchange.gameObject.SetActive (false);
	}
	private void InitExchange(){
		exchange.Find ("img_back/Slider").GetComponent<Slider> ().value = 0;
		exchange.Find ("img_back/Slider").GetComponent<Slider> ().minValue = 0;
		exchange.Find ("img_back/Slider").GetComponent<Slider> ().maxValue = GameData.Player.Gem;
		// The rate tip shows the per-gem amount, computed the same way as GetPerMoney.
		exchange.Find ("img_back/scaletip").GetComponent<Text> ().text = string.Format (LanguageBase.GetString (447), (int)(GameData.GetMoneyScale () * GameDefine.StartGemExchangeMoney));
	}
	private void UpdateMoney(){
		exchange.Find ("img_back/gem/num").GetComponent<Text>().text=GameData.Player.Gem.ToString();
		exchange.Find("img_back/money/num").GetComponent<Text>().text=GameData.Player.Money.ToString();
	}
	private void UpdateExchange(int gem){
		// At 0 gems both change labels and their signs are hidden.
		if (gem == 0) {
			exchange.Find ("img_back/gem/change").gameObject.SetActive (false);
			exchange.Find ("img_back/gem/-").gameObject.SetActive (false);
			exchange.Find ("img_back/money/change").gameObject.SetActive (false);
			exchange.Find ("img_back/money/+").gameObject.SetActive (false);
		} else {
			exchange.Find ("img_back/gem/change").gameObject.SetActive (true);
			exchange.Find ("img_back/gem/-").gameObject.SetActive (true);
			exchange.Find ("img_back/money/change").gameObject.SetActive (true);
			exchange.Find ("img_back/money/+").gameObject.SetActive (true);

			exchange.Find ("img_back/gem/change").GetComponent<Text>().text=gem.ToString();
			// The cast to long makes the product 64-bit, so large gem counts do not overflow int:
			// 25 gems at 1000 per gem show 25000.
			exchange.Find("img_back/money/change").GetComponent<Text>().text=((long)gem*GetPerMoney()).ToString();
		}
	}
	public void OnExchange(){
		// The slider value is truncated to whole gems.
		int gem = (int)exchange.Find ("img_back/Slider").GetComponent<Slider> ().value;
		UpdateExchange (gem);
	}
	public void Exchange(){
		int gem = (int)exchange.Find ("img_back/Slider").GetComponent<Slider> ().value;
		// Nothing happens for 0 gems or more gems than the player holds. Otherwise the trade is
		// paid out and UpdateUI redraws, which puts the slider back at 0.
		if (gem > 0 && GameData.Player.Gem >= gem) {
			GameData.SetGem (-gem);
			GameData.SetMoney_L ((long)gem * GetPerMoney ());
			GameLogic.SystemMsg (LanguageBase.GetString (448));
			UpdateUI ();
		}
	}
	/// <summary>
	/// Money per gem, truncated to int after scaling.
	/// </summary>
	private int GetPerMoney(){
		return (int)(GameDefine.StartGemExchangeMoney * GameData.GetMoneyScale ());
	}
	// Use this for initialization
	private void Start () {
		list = thisUI.Find ("window/list");
		exchange = thisUI.Find ("window/exchange");
		
	}
	// Update is called once per frame
	private void Update () {
		
	}
}
