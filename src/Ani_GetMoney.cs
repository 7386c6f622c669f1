using UnityEngine;

/// <summary>
/// A money or gem popup: hidden while it waits behind the others, then shown with its animation and
/// gone after its show time.
/// </summary>
public class Ani_GetMoney : MonoBehaviour
{
    //time until the popup is gone
    public float lefttime;
    // the popup animation's length
    protected float showTime = 1.5f;
    private string aniName = "normal";

    public void DelayShow(float delay, string ani)
    {
        aniName = ani;
        lefttime = delay + showTime;
        // Hidden by scale, not SetActive, so a waiting popup still counts in UI_Ani's queue.
        transform.localScale = Vector3.zero;
        Invoke("Show", delay);
    }

    private void Show()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        GetComponent<Animator>().SetTrigger(aniName);
        Destroy(gameObject, showTime);
    }

    void Update()
    {
        lefttime -= Time.deltaTime;
    }
}
