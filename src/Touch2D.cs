/*
 * Handles taps on a world sprite. Pressing dims it to half alpha; releasing restores it and runs
 * an action chosen by index. Update records whether the latest press or touch began over a UI
 * element, and the delayed effects do nothing in that case. As a result, taps meant for UI drawn
 * on top do not trigger the sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Touch2D : MonoBehaviour
{
    public int index = 0;
    public Transform Game;
    private bool clickedUI = false;

    void OnMouseDown()
    {
        // The delay lets Update record clickedUI for this press before the effect reads it.
        Invoke("MouseDownEffect", 0.1f);
    }

    void MouseDownEffect()
    {
        if (clickedUI)
            return;

        Color color = gameObject.GetComponent<SpriteRenderer>().color;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(color.r, color.g, color.b, 0.5f);
    }

    void OnMouseUp()
    {
        Invoke("MouseUpEffect", 0.15f);
    }

    void MouseUpEffect()
    {
        if (clickedUI)
            return;
        // With index -1 the sprite stays dimmed and no action runs.
        if (index == -1)
        {
            return;
        }

        Color color = gameObject.GetComponent<SpriteRenderer>().color;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(color.r, color.g, color.b, 1f);

        // Indexes from 1000 up open npc details, e.g. 1003 opens npc 3.
        if (index >= 1000)
        {
            GameObject.Find("Game").GetComponent<UI_NpcDetail>().OpenWindow2(index - 1000);
            return;
        }

        //清理垃圾
        if (index == 900)
        {
            Rubbish(0);
            return;
        }

        if (index == 901)
        {
            Rubbish(1);
            return;
        }

        if (index == 902)
        {
            Rubbish(2);
            return;
        }

        // 899 opens the company window and moves the guide forward only if step 0 is current.
        if (index == 899)
        {
            Game.GetComponent<UI_MyCompany>().OpenWindow();
            GuideTip.CloseGuideTip(0);
            return;
        }

        // 101 and 102 both open the technology window at tab 0.
        if (index == 101)
        {
            GameObject.Find("Game").GetComponent<UI_Technology>().OpenWindow2(0);
            return;
        }

        if (index == 102)
        {
            GameObject.Find("Game").GetComponent<UI_Technology>().OpenWindow2(0);
            return;
        }
    }

    private void Rubbish(int labId)
    {
        // Below GameDefine.LabAshcan[0], it shows a message and stops. Otherwise it moves guide
        // step 9 forward if that step is current, then plays the lab's rubbish animation.
        if (GameData.Lab.Ashcan[labId] < GameDefine.LabAshcan[0])
        {
            GameLogic.SystemMsg(LanguageBase.GetString(494));
            return;
        }

        GuideTip.CloseGuideTip(9);

        Game.GetComponent<GameLogic>().PlayRubbishAni(labId);
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0) == true || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // With a touch, the check uses that finger's id; otherwise it uses the mouse pointer.
            bool overUI = Input.touchCount > 0
                ? EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)
                : EventSystem.current.IsPointerOverGameObject();
            if (overUI)
            {
                clickedUI = true;
            }
            else
            {
                clickedUI = false;
            }
        }
    }
}
