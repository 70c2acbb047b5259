/*
 * Drives a two-tab shop panel: the first sub-panel lists the Daimond packs with prices read from
 * PlayerPrefs, and the second lists Cash packs paid for from the TotalDaimond balance. The static
 * HomeManager.IAP_panel_flag picks the tab, read by OnEnable in the Home scene and written by
 * ClickOnSubPanel, which redraws the tabs the same way. Buying cash takes two steps:
 * Click_on_Buy_Cash remembers the chosen pack, and Click_to_purchase_yes applies it, so the second
 * must follow the first. The BuyConsumable methods only play a click sound and pass real-money
 * purchases to Purchaser.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PurchaseScript : MonoBehaviour
{
    public GameObject[] shopname;
    public GameObject[] shop_sub_panel;
    public Sprite[] selectImage;
    public Text coin, daimond;
    public GameObject iap_inform_panel;
    public GameObject enough_dailog_panel;
    public static PurchaseScript instance;

    /// <summary>
    /// Cash[i] is what cash pack i grants and dai_for_cash[i] is its TotalDaimond cost. The loops
    /// run over Cash.Length, so dai_for_cash needs at least as many entries, and each pack needs a
    /// matching child row in its sub-panel.
    /// </summary>
    public int[] Cash;
    public int[] Daimond;
    public int[] dai_for_cash;
    /// <summary>
    /// These hold the pack picked by the last Click_on_Buy_Cash and stay 0 until then, so a confirm
    /// without a pick adds and subtracts nothing.
    /// </summary>
    int local_cash;
    int local_dai_for_cash;

    /// <summary>
    /// instance is only assigned here, so it stays null until Start runs, which comes after the
    /// first OnEnable.
    /// </summary>
    void Start()
    {
        instance = this;
    }

    void OnEnable()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            enough_dailog_panel.SetActive(false);
            coin.text = PlayerPrefs.GetInt("TotalCoins", 0).ToString();
            daimond.text = PlayerPrefs.GetInt("TotalDaimond", 0).ToString();

            if (!HomeManager.IAP_panel_flag)
            {
                // selectImage[1] marks the selected tab button (child 2 for packs, child 3 for
                // cash) and selectImage[0] marks the other.
                transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = selectImage[1];
                transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = selectImage[0];
                shopname[0].SetActive(true);
                shopname[1].SetActive(false);
                shop_sub_panel[0].SetActive(true);
                shop_sub_panel[1].SetActive(false);

                // Row i reads the PlayerPrefs key "price" + (i + 1), where Purchaser stores product
                // i's price, so row 0 shows price1.
                for (int i = 0; i < Daimond.Length; i++)
                {
                    shop_sub_panel[0].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "x " + Daimond[i];
                    print("price if  == " + i + " --------    " + PlayerPrefs.GetString("price" + (i + 1)));
                    shop_sub_panel[0].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetChild(3).GetComponent<Text>().text = PlayerPrefs.GetString("price" + (i + 1));

                } 

            }
            else
            {
                transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = selectImage[1];
                transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = selectImage[0];
                shopname[1].SetActive(true);
                shopname[0].SetActive(false);
                shop_sub_panel[0].SetActive(false);
                shop_sub_panel[1].SetActive(true);

                for (int i = 0; i < Cash.Length; i++)
                {
                    shop_sub_panel[1].transform.GetChild(i).GetChild(1).GetComponent<Text>().text = "x " + Cash[i];
                    shop_sub_panel[1].transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "x " + dai_for_cash[i];
                }
            }
        }
        else
        {
            // Outside Home only the TotalDaimond text and the pack rows are redrawn, and the tab
            // choice and coin text stay as they are.
            daimond.text = PlayerPrefs.GetInt("TotalDaimond", 0).ToString();
            for (int i = 0; i < Daimond.Length; i++)
            {
                shop_sub_panel[0].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "x " + Daimond[i];
                print("price if  == " + i + " --------    " + PlayerPrefs.GetString("price" + (i + 1)));
                shop_sub_panel[0].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetChild(3).GetComponent<Text>().text = PlayerPrefs.GetString("price" + (i + 1));

            }

        }

    }

    void Update()
    {

    }

    public void ClickOnSubPanel(bool sub_panel)
    {
        // true shows the packs tab and false the cash tab, and the flag keeps the choice so a
        // later OnEnable in Home reopens the same tab.
        if (sub_panel)
        {
            HomeManager.IAP_panel_flag = false;
            transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = selectImage[1];
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = selectImage[0];
            shopname[0].SetActive(true);
            shopname[1].SetActive(false);
            shop_sub_panel[0].SetActive(true);
            shop_sub_panel[1].SetActive(false);

            for (int i = 0; i < Daimond.Length; i++)
            {
                shop_sub_panel[0].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "x " + Daimond[i];
                print("price if  == " + i + " --------    " + PlayerPrefs.GetString("price" + (i + 1)));
                shop_sub_panel[0].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).GetChild(3).GetComponent<Text>().text = PlayerPrefs.GetString("price" + (i + 1));
            }

        }
        else
        {
            HomeManager.IAP_panel_flag = true;
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = selectImage[1];
            transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = selectImage[0];
            shopname[1].SetActive(true);
            shopname[0].SetActive(false);
            shop_sub_panel[0].SetActive(false);
            shop_sub_panel[1].SetActive(true);

            for (int i = 0; i < Cash.Length; i++)
            {
                shop_sub_panel[1].transform.GetChild(i).GetChild(1).GetComponent<Text>().text = "x " + Cash[i];
                shop_sub_panel[1].transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "x " + dai_for_cash[i];
            }
        }
    }

    /// <summary>
    /// This reactivates HomeManager's game_obj_use_in_IAP and does not hide this panel itself.
    /// </summary>
    public void BackFrom_SHop()
    {
        HomeManager.instance.game_obj_use_in_IAP.SetActive(true);
    }

    /// <summary>
    /// Example: with Cash[id]=500, dai_for_cash[id]=20 and TotalDaimond 25, the check 25 &gt;= 20
    /// opens the confirm dialog. With 15 the balance is short, so the packs tab and the not-enough
    /// dialog appear instead.
    /// </summary>
    public void Click_on_Buy_Cash(int id)
    {
        local_cash = Cash[id];
        local_dai_for_cash = dai_for_cash[id];

        if (PlayerPrefs.GetInt("TotalDaimond", 0) >= local_dai_for_cash)
        {
            iap_inform_panel.SetActive(true);
            iap_inform_panel.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "DO YOU WISH TO PURCHASE\n" + local_cash + " CASH ?";
        }
        else
        {
            HomeManager.instance.daimond_or_cash_flag = false;
            HomeManager.IAP_panel_flag = false;
            // Calling OnEnable directly redraws the panel for the packs tab, since the flag was
            // just cleared. It hides the dialog in Home, so it runs before the dialog is shown.
            OnEnable();

            // Showing child 1 and hiding child 0 picks which of the dialog's two contents appears.
            enough_dailog_panel.transform.GetChild(1).gameObject.SetActive(true);
            enough_dailog_panel.transform.GetChild(0).gameObject.SetActive(false);
            enough_dailog_panel.SetActive(true); 
        }
    }

    public void Click_to_purchase_yes()
    {
        // No balance check is made here, because Click_on_Buy_Cash only opened the dialog when the
        // balance was enough. For the 500/20 pack with TotalDaimond 25, the labels then read
        // TotalCoins plus 500, and 5.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + local_cash);
        PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond", 0) - local_dai_for_cash);
        coin.text = PlayerPrefs.GetInt("TotalCoins", 0).ToString();
        daimond.text = PlayerPrefs.GetInt("TotalDaimond", 0).ToString();

        iap_inform_panel.SetActive(false);

        HomeManager.instance.set_coin_n_daimond_value();

    }

    /// <summary>
    /// In Home only HomeManager's click sound plays, while elsewhere InputManager's IAP_panel is
    /// closed first, and in both cases the call goes on to Purchaser.instance.BuyConsumable.
    /// </summary>
    public void BuyConsumable()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            HomeManager.instance.BtnClickSound();
        }
        else
        {
            InputManager.instance.IAP_panel.SetActive(false);
            InputManager.instance.PlayBtn_ClickSOund();
        }
        Purchaser.instance.BuyConsumable();
    }
    /// <summary>
    /// This works like BuyConsumable, and the numbered variants differ only in which Purchaser
    /// method they call.
    /// </summary>
    public void BuyConsumable1()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            HomeManager.instance.BtnClickSound();
        }
        else
        {
            InputManager.instance.IAP_panel.SetActive(false);
            InputManager.instance.PlayBtn_ClickSOund();
        }
        Purchaser.instance.BuyConsumable1();
    }
    public void BuyConsumable2()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            HomeManager.instance.BtnClickSound();
        }
        else
        {
            InputManager.instance.IAP_panel.SetActive(false);
            InputManager.instance.PlayBtn_ClickSOund();
        }
        Purchaser.instance.BuyConsumable2();
    }
    public void BuyConsumable3()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            HomeManager.instance.BtnClickSound();
        }
        else
        {
            InputManager.instance.IAP_panel.SetActive(false);
            InputManager.instance.PlayBtn_ClickSOund();
        }
        Purchaser.instance.BuyConsumable3();
    }
}
