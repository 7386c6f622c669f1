/*
 * Spawns short text messages under UI_Msg from two templates. Plain messages appear at once and
 * are destroyed after 3 s. Skill messages are delayed so they show after the skill messages
 * already waiting.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemMsg: MonoBehaviour
{
    public Transform UI_Msg;
    public Transform SysMsg;
    public Transform SysMsg_Skill;


    public void Msg(string msg, bool big)
    {
        Transform sysMsg = Instantiate(SysMsg, new Vector3(0f, 0f, 0f), SysMsg.rotation);
        sysMsg.SetParent(UI_Msg, false);
        sysMsg.Find("msg").GetComponent<Text>().text = msg;
        sysMsg.gameObject.SetActive(true);
        if (big == true)
        {
            // The "big" trigger is set only when requested, so plain messages keep the template's
            // default animation.
            sysMsg.GetComponent<Animator>().SetTrigger("big");
        }
        sysMsg.GetComponent<Destroy>().DestroySelf(3f);
    }

    public void Msg_Skill(string msg)
    {
        float timeDelay = 0f;
        // Each existing skill message adds its remaining time, capped at 1.5 s. For example,
        // waiting messages with 2.0 s and 0.8 s left give a 2.3 s delay.
        foreach (Transform skillMsg in UI_Msg)
        {
            if (skillMsg.GetComponent<Ani_SkillMsg>())
            {
                float t = skillMsg.GetComponent<Ani_SkillMsg>().lefttime;
                if (t > 1.5f) t = 1.5f;
                timeDelay += t;
            }
        }
        if (timeDelay < 0f) timeDelay = 0f;

        Transform sysMsg = Instantiate(SysMsg_Skill, new Vector3(0f, 0f, 0f), SysMsg.rotation);
        sysMsg.SetParent(UI_Msg, false);
        sysMsg.Find("msg").GetComponent<Text>().text = msg;
        sysMsg.GetComponent<Ani_SkillMsg>().DelayShow(timeDelay);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
