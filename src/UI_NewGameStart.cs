using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup with open and close only; it loads and clears nothing.
/// </summary>
public class UI_NewGameStart:MonoBehaviour
{
    public Transform thisUI;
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

	}
        
	public void DealWithData()
	{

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
