using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no members, so attaching it adds no behaviour.
/// </summary>
public class Payed : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
