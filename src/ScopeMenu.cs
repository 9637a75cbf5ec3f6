/*
 * A scope shop. For 20 coins it grants a random scope not yet owned and records it in PlayerPrefs
 * keys "scope0", "scope1" and so on. The selected index goes in "scope", with -1 meaning none, and
 * the buy and selected buttons and ScopeManager are updated to match.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ScopeMenu : MonoBehaviour
{

    public GameObject[] scopeObject;
    public GameObject[] btnBuy;
    public GameObject[] btnSelected;


    public int scopeWasBuy;

    public int coin;
    public Text coinText;

    int num;
    int r;

    int price = 20;
    // Use this for initialization
    void Start()
    {
        coin = PlayerPrefs.GetInt("coin");
        coinText.text = coin.ToString();
        UpdateScopeInShop();
        int scopeIndex = PlayerPrefs.GetInt("scope");
        // An unset key reads 0, so on the first run scope 0 is selected.
        if (scopeIndex >= 0)
        {
            BtnSelectScope(scopeIndex);
        }

    }

    void Update()
    {
        coin = PlayerPrefs.GetInt("coin");
        coinText.text = coin.ToString();

    }

    //  nut rand
    public void BtnBuyRandomScope()
    {
        scopeWasBuy = 0;
        // Counts owned scopes, and when all are owned it returns before any coins are taken.
        for (int i = 0; i < scopeObject.Length; i++)
        {
            if (PlayerPrefs.GetInt("scope" + i) >= 1)
            {
                scopeWasBuy++;
            }
        }

        if (scopeWasBuy >= scopeObject.Length)
        {
            return;
        }


        if (coin >= price)
        {
            coin -= price;
            PlayerPrefs.SetInt("coin", coin);
            coinText.text = coin.ToString();
            RandomScope();

        }
    }

    // tinh ti le scope random duoc
    void RandomScope()
    {
        // r runs from 0 to 99: 0–49 gives scope 0 (50%), 50–84 gives scope 1 (35%) and 85–99 gives
        // scope 2 (15%). For example, r=60 gives 1.
        r = UnityEngine.Random.Range(0, 100);
        if (r < 50)
        {
            num = 0;
        }
        else if (r < 85)
        {
            num = 1;
        }
        else if (r < 100)
        {
            num = 2;
        }

        // Neu scope da duoc chon, random lai
        if (PlayerPrefs.GetInt("scope" + num) >= 1)
        {
            // It draws again until it finds a scope not yet owned, which relies on
            // BtnBuyRandomScope having confirmed that one exists.
            RandomScope();
        }
        else
        {
            PlayerPrefs.SetInt("scope" + num, 1);
            UpdateScopeInShop();
            BtnSelectScope(num);
        }


    }
    // update trong scenes menu
    void UpdateScopeInShop()
    {
        // btnBuy and btnSelected are indexed alongside scopeObject, so they must be at least as
        // long.
        for (int i = 0; i < scopeObject.Length; i++)
        {
            if (PlayerPrefs.GetInt("scope" + i) >= 1)
            {
                btnBuy[i].SetActive(false);
                Debug.Log(btnBuy[i].name);
            }
            else
            {
                btnBuy[i].SetActive(true);
            }
        }
    }
    // lua chon scope
    public void BtnSelectScope(int num)
    {
        ScopeManager.instance.UpdateScope(num);
        // Only the entry for num shows its selected marker.
        for (int i = 0; i < scopeObject.Length; i++)
        {
            if (i == num)
            {
                btnSelected[i].SetActive(true);
            }
            else
            {
                btnSelected[i].SetActive(false);
            }
        }

        PlayerPrefs.SetInt("scope", num);
       
    }

    /// <summary>
    /// Clears the selection: stores -1, shrinks the scope to its smallest scale and hides every
    /// marker.
    /// </summary>
    public void BtnSelected()
    {
        PlayerPrefs.SetInt("scope", -1);
        ScopeManager.instance.UpdateScope(-1);
        for(int i=0;i<scopeObject.Length;i++)
        {
            btnSelected[i].SetActive(false);
        }


    }

}
