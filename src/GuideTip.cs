/*
 * Runs a step-by-step guide by showing UI objects under the Canvas, picked through
 * GameConfig.Guide.Path by GameData.Player.GuideTipIndex. Update shows the current step again
 * every half second if it was hidden. CloseGuideTip moves the step forward only when called with
 * the current index, or with -99 sends it back to its configured start. Once the index passes
 * GameDefine.MaxGuideTipNum, both do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideTip : MonoBehaviour
{
    private float timekeeping = 0f;

    private void ShowGuideTip()
    {
        // Checking activeSelf first means SetActive runs only when the current step's object is
        // actually hidden.
        if (GameObject.Find("Canvas").transform.Find(GameConfig.Guide.Path[GameData.Player.GuideTipIndex]).gameObject.activeSelf == false)
        {
            GameObject.Find("Canvas").transform.Find(GameConfig.Guide.Path[GameData.Player.GuideTipIndex]).gameObject.SetActive(true);
        }
    }

    public static void CloseGuideTip(int index)
    {
        if (GameData.Player.GuideTipIndex > GameDefine.MaxGuideTipNum)
            return;

        // -99 jumps back to the step's configured start: if StartId[5] were 3, step 5 is hidden
        // and step 3 is shown at once.
        if (index == -99)
        {
            //关闭当前提示
            GameObject.Find("Canvas").transform.Find(GameConfig.Guide.Path[GameData.Player.GuideTipIndex]).gameObject.SetActive(false);

            //返回新起点继续引导
            GameData.Player.GuideTipIndex = GameConfig.Guide.StartId[GameData.Player.GuideTipIndex];

            //开始新的引导
            GameObject.Find("Canvas").transform.Find(GameConfig.Guide.Path[GameData.Player.GuideTipIndex]).gameObject.SetActive(true);
            return;
        }

        // Calls with any other index are ignored, so CloseGuideTip(9) moves the guide forward only
        // while step 9 is current. The next step then appears on Update's next half-second tick.
        if (index == GameData.Player.GuideTipIndex)
        {
            GameObject.Find("Canvas").transform.Find(GameConfig.Guide.Path[GameData.Player.GuideTipIndex]).gameObject.SetActive(false);
            if (GameData.Player.GuideTipIndex == GameDefine.GuideIndex_03)
            {
                GameLogic.SystemTip(LanguageBase.GetString(513));
                GameObject.Find("Game").GetComponent<GameLogic>().NpcMovetoLab_CameraMove(0, 2f);
            }
            GameData.Player.GuideTipIndex++;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameData.Player.GuideTipIndex > GameDefine.MaxGuideTipNum)
            return;

        timekeeping += Time.deltaTime;
        // Polling every 0.5 s brings the current step back if something else has hidden it.
        if (timekeeping >= 0.5f)
        {
            timekeeping = 0f;
            ShowGuideTip();
        }
    }
}
