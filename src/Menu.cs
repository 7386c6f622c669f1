/*
 * Main menu controller: it starts the menu music, flashes a light object at random intervals and,
 * after a delay, loads the game scene. It shows the reset button only when the "DearPlayer"
 * preference is "yes". Reset needs several presses, wipes stored preferences and then loads the
 * loading scene. Because "DearPlayer" is then not "yes", that scene sends the player back here
 * with sound, music and autosave set on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public Transform loadingUI;
    public Transform btnRestart;
    public Transform Light;
    private int confirmCount = 0;
    private int confirmCountMax = 6;
    private float timerandom = 5f;
    private float timekeeping = 0f;


    public void Restart()
    {
        confirmCount++;
        // Each press counts toward confirmCountMax (6). After the first press the message reports
        // 5 presses left, and the sixth press resets. The counter is never set back to 0.
        if (confirmCount >= confirmCountMax)
        {
            // The language setting and one other string key are read before DeleteAll and written
            // back after it, so they survive the wipe.
            int lang = PlayerPrefs.GetInt("Language");
            string review = PlayerPrefs.GetString("review");
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("DearPlayer", "");
            PlayerPrefs.SetString("review", review);
            // The language is applied again through LanguageBase so the stored value is restored
            // after DeleteAll.
            LanguageBase.SetLanguage(lang);
            ReloadScene();
        }
        else
        {
            GameLogic.SystemMsg(string.Format(LanguageBase.GetString(525), (confirmCountMax - confirmCount).ToString()));
        }
    }

    public void EnterGame()
    {
        // The loading UI is shown at once, and the scene switch happens GameDefine.loadingTime
        // seconds later.
        Invoke("ChangeScene", GameDefine.loadingTime);
        loadingUI.gameObject.SetActive(true);
    }

    public void ReloadScene()
    {
        SceneManager.LoadSceneAsync("loading"); 
    }

    private void ChangeScene()
    {
        SceneManager.LoadSceneAsync("game");
    }

    public static void SystemMsg(string msg)
    {
        GameObject.Find("sysmsg").GetComponent<SystemMsg>().Msg(msg, false);
    }

    private void ShowLight()
    {
        Light.gameObject.SetActive(true);
        Invoke("HideLight", 2f);
    }

    private void HideLight()
    {
        Light.gameObject.SetActive(false);
    }



    // Start is called before the first frame update
    void Start()
    {
        timerandom = 5f;

        if (PlayerPrefs.GetString("DearPlayer") == "yes")
        {
            btnRestart.gameObject.SetActive(true);
        }

        GameLogic.MusicInit();
    }

    // Update is called once per frame
    void Update()
    {
        timekeeping += Time.deltaTime;
        // The first flash comes after 5 s and later ones every 4 to 6 s. Each flash lasts 2 s, so
        // flashes never overlap.
        if (timekeeping >= timerandom)
        {
            timekeeping = 0f;
            timerandom = Random.Range(4f, 6f);
            ShowLight();
        }
    }
}
