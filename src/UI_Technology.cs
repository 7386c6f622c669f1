using UnityEngine;

/// <summary>
/// Technology window. There is no research here: technologies come only from buying companies, so
/// the window only opens at a page and hides its reduce panel.
/// </summary>
public class UI_Technology : MonoBehaviour
{
    public Transform thisUI;

    public void OpenWindow()
    {
        OpenWindow2(0);
    }

    /// <summary>
    /// Shows the window at a page: the child "page" + page of "window/pages".
    /// </summary>
    public void OpenWindow2(int page)
    {
        foreach (Transform child in thisUI.Find("window/pages"))
        {
            child.gameObject.SetActive(child.name == "page" + page);
        }
        thisUI.Find("window/pages/page" + page).gameObject.SetActive(true);
        thisUI.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        thisUI.gameObject.SetActive(false);
    }

    public void CloseReduce()
    {
        thisUI.Find("window/reduce").gameObject.SetActive(false);
    }
}
