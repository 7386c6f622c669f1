using UnityEngine;

/// <summary>
/// A skill message: hidden while it waits behind the others, then shown with its animation and
/// gone after its show time, as a money popup.
/// </summary>
public class Ani_SkillMsg : Ani_GetMoney
{
    public void DelayShow(float delay)
    {
        // the message animation's length
        showTime = 2f;
        // The clone of an inactive template is switched on and hidden by scale, so its Update counts
        // down while it waits.
        gameObject.SetActive(true);
        DelayShow(delay, "show");
    }
}
