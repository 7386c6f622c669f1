using UnityEngine;

/// <summary>
/// Two integer slots that other scripts set and read on this object.
/// </summary>
public class OptionData : MonoBehaviour
{
    public int ID = 0;
    public int ID2 = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
