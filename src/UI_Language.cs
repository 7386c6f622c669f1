/*
 * Shows a picker with one row per language name. LoadData clones the grid's template row three
 * times with IDs 0 to 2, and CloseWindow destroys those rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Language:MonoBehaviour
{
    public Transform thisUI;
	/// <summary>
	/// The names are fetched once, when the component is constructed, and not each time the window
	/// opens.
	/// </summary>
	string[] LanguageNames = new string[3]{LanguageBase.GetString(186),LanguageBase.GetString(187),LanguageBase.GetString(188)};
    public void OpenWindow()
	{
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
		Transform list = thisUI.Find("window/scroll/grid");
		for(int i=0;i<LanguageNames.Length;i++)
		{
			Transform child = GameObject.Instantiate<Transform>(list.Find("child"));
			child.SetParent(list, false);
			child.GetComponent<OptionData>().ID = i;
			child.gameObject.SetActive(true);
			child.Find("name").GetComponent<Text>().text = LanguageNames[i];
		}
	}
	public void DealWithData()
	{
		foreach(Transform child in thisUI.Find("window/scroll/grid"))
		{
			// Rows with ID -99 stay in the grid.
			if(child.GetComponent<OptionData>().ID!=-99)
				GameObject.Destroy(child.gameObject);
		}
	}
    // Use this for initialization
	void Start () 
	{
	    
	}
    // Update is called once per frame
	void Update () 
	{
	    
	}
}
