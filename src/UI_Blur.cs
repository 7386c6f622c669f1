/*
 * Keeps a shared count of open panels in GameLogic.OpenUICount. Each enabled panel turns on the
 * main camera blur and hides the main buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Blur : MonoBehaviour
{
    void OnEnable()
    {
        GameLogic.OpenUICount = GameLogic.OpenUICount + 1;
        Camera.main.gameObject.GetComponent<BlurScript>().enabled = true;
        GameLogic.ShowMainUIBtns(false);
    }
    void OnDisable()
    {
        GameLogic.OpenUICount = GameLogic.OpenUICount - 1;
        if (GameLogic.OpenUICount <= 0)
        {
            GameLogic.OpenUICount = 0;
            // The 0.1 second delay, rechecked in DisableBlur, keeps the blur on when another panel
            // opens right after.
            Invoke("DisableBlur", 0.1f);
        }
    }
    void DisableBlur()
    {
        if (GameLogic.OpenUICount <= 0)
        {
            Camera.main.gameObject.GetComponent<BlurScript>().enabled = false;
            GameLogic.ShowMainUIBtns(true);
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
