using UnityEngine;

/// <summary>
/// A skill message: hidden while it waits behind the others, then shown with its animation and
/// gone after its show time.
/// </summary>
public class Ani_SkillMsg : MonoBehaviour
{
    //time until the message is gone
    public float lefttime;
    // guess: the message animation's length
    private float showTime = 2f;
    private string aniName = "show";

    public void DelayShow(float delay)
    {
        lefttime = delay + showTime;
        // The clone of an inactive template is switched on and hidden by scale, so its Update counts
        // down while it waits.
        gameObject.SetActive(true);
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
