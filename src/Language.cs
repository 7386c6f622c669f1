using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills this object's Text from the string table once, at Start; it is not refreshed afterwards.
/// </summary>
public class Language : MonoBehaviour
{
    public int uiString_id = 0;

    private void UpdateString()
    {
        gameObject.GetComponent<Text>().text = LanguageBase.GetString(uiString_id);
    }

    // Start is called before the first frame update
    void Start()
    {
        UpdateString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
