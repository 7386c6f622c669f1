using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen that waits 2.5 s and then picks the game or the menu scene.
/// </summary>
public class Loading : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("EnterGame", 2.5f);
    }

    private void EnterGame()
    {
        // Only a stored "yes" skips the menu; anyone else gets sound, music and auto-save switched
        // on before the menu loads.
        if (PlayerPrefs.GetString("DearPlayer") == "yes")
        {
            SceneManager.LoadScene("game");
            return;
        }

        //进入主菜单界面
        PlayerPrefs.SetString("SoundOn", "yes");
        PlayerPrefs.SetString("MusicOn", "yes");
        PlayerPrefs.SetString("AutoSaveOn", "yes");
        SceneManager.LoadScene("menu");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
