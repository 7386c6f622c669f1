using UnityEngine;

/// <summary>
/// A robot's effect animation above it: 2 earn, 3 big earn, 4 interview failed, 5 interview passed.
/// </summary>
public class Effect
{
    public static void PlayEffect(Transform role, int aniType)
    {
        role.Find("effect").GetComponent<Animator>().SetTrigger("effect" + aniType);
    }
}
