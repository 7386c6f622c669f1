using UnityEngine;

/// <summary>
/// Removes its own object after a delay (toasts, relation markers).
/// </summary>
public class Destroy : MonoBehaviour
{
    public void DestroySelf(float seconds)
    {
        Object.Destroy(gameObject, seconds);
    }
}
