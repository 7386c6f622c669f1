/*
 * Builds a leaderboard that ranks the player's money against every company's price. It shows the
 * top GameDefine.CompanyRankNum entries by cloning a template row, and refreshes each company's
 * ownership text on a timer while the window is open. OpenWindow fills the rows and CloseWindow
 * destroys them, so each opening rebuilds the list from current data. Each row stores its entry in
 * OptionData.ID: -1 for the player and a company index otherwise, while children with -99 are left
 * alone. Start looks up the grid, so it must run before the window is first opened.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_CompanyRank : MonoBehaviour
{
    // 界面物体
    public Transform thisUI;
    public Transform Game;
    /// <summary>
    /// Grid that holds the rows, cached by Start and used by every method that builds, updates or
    /// clears rows.
    /// </summary>
    private Transform list;
    /// <summary>
    /// Seconds since the last periodic refresh in Update.
    /// </summary>
    private float timekeeping;

    public void OpenWindow()
    {
        LoadData();
        thisUI.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }

    public void LoadData()
    {
        // Insertion sort into descending order, seeded with -1 for the player. The -1 entry reads
        // its value from the player's money and every other entry reads from CompanyPrice. A
        // company goes before the first entry it strictly exceeds, so a tie lands after the
        // existing entry. Example with money 500 and prices [300, 800, 500]: the list becomes [-1,
        // 0], then [1, -1, 0], then [1, -1, 2, 0], where company 2 ties the player and goes after
        // it.
        List<int> rank = new List<int>();
        rank.Add(-1);
        long compareVal = 0;
        bool inserted = false;
        for (int companyId = 0; companyId < GameData.World.CompanyPrice.Count; companyId++)
        {
            inserted = false;
            for (int index = 0; index < rank.Count; index++)
            {
                if (rank[index] == -1)
                {
                    compareVal = GameData.Player.Money;
                }
                else
                {
                    compareVal = GameData.World.CompanyPrice[rank[index]];
                }
                if (GameData.World.CompanyPrice[companyId] > compareVal)
                {
                    rank.Insert(index, companyId);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
            {
                rank.Add(companyId);
            }
        }
        for (int i = 0; i < rank.Count; i++)
        {
            // Entries past GameDefine.CompanyRankNum are ranked but get no row.
            if (i < GameDefine.CompanyRankNum)
            {
                Transform child = Instantiate(list.Find("child"));
                child.SetParent(list, false);
                child.GetComponent<OptionData>().ID = rank[i];
                int id = rank[i];
                if (id == -1)
                {
                    Texture2D texture = (Texture2D)Resources.Load(GameDefine.MyCompanyIconPath);
                    Sprite spr = Sprite.Create(texture, new Rect(new Vector2(0, 0), new Vector2(texture.width, texture.height)), new Vector2(0.5f, 0.5f));
                    child.Find("icon").GetComponent<Image>().sprite = spr;
                    child.Find("icon").GetComponent<Image>().color = GameDefine.MyCompanyIconColor;
                    child.Find("name").GetComponent<Text>().text = GameData.Player.Name;
                    child.Find("info").GetComponent<Text>().text = string.Format(LanguageBase.GetString(290), GameData.Player.Name);
                    child.Find("price/num").GetComponent<Text>().text = GameData.Player.Money.ToString();
                    // The player row's ownership text is set only here, from CurShare, because
                    // UpdateUI skips id -1.
                    child.Find("own").GetComponent<Text>().text = string.Format(LanguageBase.GetString(461), GameData.Player.CurShare);
                }
                else
                {
                    Texture2D texture = (Texture2D)Resources.Load(GameConfig.Company.iconPath[id]);
                    Sprite spr = Sprite.Create(texture, new Rect(new Vector2(0, 0), new Vector2(texture.width, texture.height)), new Vector2(0.5f, 0.5f));
                    child.Find("icon").GetComponent<Image>().sprite = spr;
                    child.Find("icon").GetComponent<Image>().color = new Color(GameConfig.Company.Color_R[id] / 255f, GameConfig.Company.Color_G[id] / 255f, GameConfig.Company.Color_B[id] / 255f);
                    child.Find("name").GetComponent<Text>().text = GameData.GetCompanyName(id);
                    child.Find("info").GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Company.InfoId[id]);
                    child.Find("price/num").GetComponent<Text>().text = GameData.World.CompanyPrice[id].ToString();
                }
                // The rank label is one-based, so position 0 shows "1".
                child.Find("img_rank/rank").GetComponent<Text>().text = (i + 1).ToString();
                child.gameObject.SetActive(true);
            }
        }
        // Fills the ownership text of the company rows just created.
        UpdateUI();
    }

    public void DealWithData()
    {
        foreach (Transform child in list)
        {
            // Destroys every child whose ID is not -99, which includes all rows LoadData created.
            if (child.GetComponent<OptionData>().ID != -99)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void UpdateUI()
    {
        foreach (Transform child in list)
        {
            int id = child.GetComponent<OptionData>().ID;
            // Skips -99 children and the player row, whose text comes from LoadData.
            if (id != -99 && id != -1)
            {
                if (GameData.World.CompanyBuyProgress[id] > 0)
                {
                    // Ownership is CompanyBuyProgress set against GameDefine.CompanyProgress,
                    // scaled by 100 and printed with no decimals.
                    float own = GameData.World.CompanyBuyProgress[id] / GameDefine.CompanyProgress * 100f;
                    child.Find("own").GetComponent<Text>().text = string.Format(LanguageBase.GetString(461), own.ToString("f0"));
                }
                else
                {
                    child.Find("own").GetComponent<Text>().text = LanguageBase.GetString(462);
                }
            }
        }
    }

    public void OpenCompanyUI(GameObject child)
    {
        int id = child.GetComponent<OptionData>().ID;
        // Clicking the player's own row opens nothing.
        if (id == -1)
        {
            return;
        }

        Game.GetComponent<UI_Company>().OpenWindow(id);
    }


    // Use this for initialization
    void Start()
    {
        list = thisUI.Find("window/list/scroll/grid");
    }

    // Update is called once per frame
    void Update()
    {
        if (!thisUI.gameObject.activeSelf)
        {
            return;
        }
        // The counter resets to zero instead of carrying the overshoot, so refreshes come at least
        // GameDefine.perWorldTime seconds apart.
        timekeeping += Time.deltaTime;
        if (timekeeping >= GameDefine.perWorldTime)
        {
            timekeeping = 0;
            UpdateUI();
        }
    }
}
