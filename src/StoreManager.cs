/*
 * Runs a store screen of offer windows in gbWind over a shared background bg, with entry buttons
 * in gifBab. On Start it hides entries already bought, opens one offer window and swaps some
 * images when ads are off. Pay buttons pass a product code to the native payment call. CloseBGWind
 * and StroeReturnPay take a code and grant the matching goods, save flags and show a success tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoreManager : MonoBehaviour
{
    [SerializeField] private GameObject[] gifBab;
    [SerializeField] private GameObject[] gbWind;
    [SerializeField] private Sprite[] OnAdSprite;
    [SerializeField] private Sprite[] OffAdSprite;
    [SerializeField] private GameObject bg;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < gifBab.Length; i++)
        {
            // Entry i maps to the key gifBab0 followed by 6+i, so gifBab[0] uses gifBab06 and
            // gifBab[1] uses gifBab07. A saved 1 hides that entry.
            string Str = "gifBab0" + (6 + i);
            if (PlayerPrefs.GetInt(Str) == 1)
            {
                gifBab[i].SetActive(false);
            }
        }
        
       
       
        
        
        bg.SetActive(false);
        
        OnBtnCancel();
        // Sends readly_pay with code 0 every time the store opens.
        ExternalAndroidController.Inter.OBQR("0");
        while (true)
        {
            // On the first visit to build scene 1 in a session, only codes 0 to 2 are drawn.
            // Otherwise the range is 0 to 5, and codes 3 to 5 open nothing. The flag is consumed
            // by the first draw, so any redraw uses 0 to 5.
            int i = Random.Range(0, ExternalAndroidController.Inter.GetOnFirstOpenScene(1) ? 3 : 6);
            // Once all three offers are bought, the props window opens instead.
            if (PlayerPrefs.GetInt("gifBab06") != 0 && PlayerPrefs.GetInt("gifBab07") != 0 && PlayerPrefs.GetInt("gifBab08") != 0)
            {
               
                OnBtnPropBab();
                break;
            }

            // continue redraws when the chosen offer is already bought. A break inside a case only
            // leaves the switch, and the break after the switch ends the loop.
            switch (i)
            {
                case 0 :
                    if (PlayerPrefs.GetInt("gifBab06") == 0)
                    {
                        OnBtnGifBab();
                        break;
                    }
                    else continue;
                case 1 :
                    if (PlayerPrefs.GetInt("gifBab07") == 0)
                    {
                        OnBtnNewPlayerBab();
                        break;
                    }
                    else continue;
                case 2 :
                    if (PlayerPrefs.GetInt("gifBab08") == 0)
                    {
                        OnBtnGlobBab();
                        break;
                    }
                    else continue;
            }
            break;

        }



        // With ads off, windows 0, 1 and 4 use the alternate sprites. This needs at least three
        // OffAdSprite entries.
        if (ExternalAndroidController.Inter.GetAdSwitch == 0)
        {
            gbWind[0].GetComponent<Image>().sprite = OffAdSprite[0];
            gbWind[1].GetComponent<Image>().sprite = OffAdSprite[1];
            gbWind[4].GetComponent<Image>().sprite = OffAdSprite[2];
        }

    }

    /// <summary>
    /// Each window method opens one gbWind entry together with the background and leaves other
    /// windows open. gbWind needs seven entries.
    /// </summary>
    public void OnBtnGifBab()
    {
        gbWind[0].SetActive(true);
        bg.SetActive(true);
    }
    public void OnBtnNewPlayerBab()
    {
        gbWind[1].SetActive(true);
        bg.SetActive(true);
    }
    public void OnBtnGlobBab()
    {
        gbWind[2].SetActive(true);
        bg.SetActive(true);
    }
    public void OnBtnPropBab()
    {
        gbWind[3].SetActive(true);
        bg.SetActive(true);
    }
    public void OnPaiWei()
    {
        gbWind[4].SetActive(true);
        bg.SetActive(true);
    }
    public void OnBtnHonti()
    {
        gbWind[5].SetActive(true);
        bg.SetActive(true);
    }
    public void OnLevel()
    {
        gbWind[6].SetActive(true);
        bg.SetActive(true);
    }

    /// <summary>
    /// Pay buttons only start payment. Goods are granted later in CloseBGWind.
    /// </summary>
    public void OnBtnPay6()
    {
        ExternalAndroidController.Inter.OBLB("6");
        Debug.Log("Unity========= 开始调用支付；商品编号6");
    }
    public void OnBtnPay7()
    {
        ExternalAndroidController.Inter.OBLB("7");
        Debug.Log("Unity========= 开始调用支付；商品编号7");
    }
    public void OnBtnPay8()
    {
        ExternalAndroidController.Inter.OBLB("8");
        Debug.Log("Unity========= 开始调用支付；商品编号8");
    }
    public void OnBtnPay9()
    {
        ExternalAndroidController.Inter.OBLB("9");
        Debug.Log("Unity========= 开始调用支付；商品编号9");
    }
    public void OnBtnPay10()
    {
        ExternalAndroidController.Inter.OBLB("10");
        Debug.Log("Unity========= 开始调用支付；商品编号10");
    }
    public void OnBtnPay11()
    {
        ExternalAndroidController.Inter.OBLB("11");
        Debug.Log("Unity========= 开始调用支付；商品编号11");
    }
    public void OnBtnPay12()
    {
        ExternalAndroidController.Inter.OBLB("12");
        Debug.Log("Unity========= 开始调用支付；商品编号12");
    }

    /// <summary>
    /// Hides every window and the background.
    /// </summary>
    public void OnBtnCancel()
    {
        for (int i = 0; i < gbWind.Length; i++)
        {
            gbWind[i].SetActive(false);
        }
        bg.SetActive(false); 
    }
   

    /// <summary>
    /// Codes 6, 7 and 10 also turn ads off for good. They set the switch to 0, save OnPayCancelAd
    /// for Init to read on later launches, and tell native code to cancel ads.
    /// </summary>
    public void CloseBGWind(string i)
    {
        if (i == "6")
        {
            gifBab[0].SetActive(false);
            PlayerPrefs.SetInt("UnlockGun03",1);
            PlayerPrefs.SetInt("UnlockRedDot04",1);
            PlayerPrefs.SetInt("gifBab06",1);
            ExternalAndroidController.Inter.SetAdSwitch = 0;
            PlayerPrefs.SetInt("OnPayCancelAd",1);
            ExternalAndroidController.Inter.CLAD();
        }

        else if (i == "7")
        {
            gifBab[1].SetActive(false);
            PlayerPrefs.SetInt("UnlockGun02",1);
            PlayerPrefs.SetInt("UnlockRedDot03",1);
            PlayerPrefs.SetInt("gifBab07",1);
            ExternalAndroidController.Inter.SetAdSwitch = 0;
            PlayerPrefs.SetInt("OnPayCancelAd",1);
            ExternalAndroidController.Inter.CLAD();
        }
        else if (i == "8")
        {
            // Code 8 adds 200000 gold immediately.
            PlayerDataManager.inter.gold += 200000;
            gbWind[2].SetActive(false);
            gifBab[2].SetActive(false);
            PlayerPrefs.SetInt("gifBab08",1);
        }
        else if (i == "9")
        {
            // Code 9 adds one of each of three boosters.
            PlayerPrefs.SetInt("BoosterCountClearWind",PlayerPrefs.GetInt("BoosterCountClearWind")+1);
            PlayerPrefs.SetInt("BoosterCountMaxZoom",PlayerPrefs.GetInt("BoosterCountMaxZoom")+1);
            PlayerPrefs.SetInt("BoosterCountScoreBouns",PlayerPrefs.GetInt("BoosterCountScoreBouns")+1);
        }
        else if (i == "10")
        {
            PlayerPrefs.SetInt("KaiQiPaiWei", 1);
            ExternalAndroidController.Inter.SetAdSwitch = 0;
            PlayerPrefs.SetInt("OnPayCancelAd",1);
            ExternalAndroidController.Inter.CLAD();
        }
        else if (i == "11")
        {
            PlayerPrefs.SetInt("gifBab09",1);
            gifBab[4].SetActive(false);
        }
        else if(i == "12")
        {
            PlayerPrefs.SetInt("KaiQiBaChang",1);
        }
        
        // Every code, known or not, closes all windows and shows the success tip.
        OnBtnCancel();
        bg.SetActive(false);
        Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("购买成功!");
    }
    


/// <summary>
/// Works like the OnBtnPay methods but accepts any product code.
/// </summary>
public void StoreReadyPay(string i)
{
    Debug.Log("Unity========= 开始调用支付；商品编号"+i);
    ExternalAndroidController.Inter.OBLB(i);
    
}

public void StroeReturnPay(string i)
{
    // Codes 1 to 5 add 6000, 11000, 17000, 25000 or 40000 gold. Any other code adds nothing but
    // still shows the success tip.
    switch (i)
    {
        case "1":
            PlayerDataManager.inter.gold += 6000;
            break;
        case "2":
            PlayerDataManager.inter.gold += 11000;
            break;
        case "3":
            PlayerDataManager.inter.gold += 17000;
            break;
        case "4":
            PlayerDataManager.inter.gold += 25000;
            break;
        case "5":
            PlayerDataManager.inter.gold += 40000;
            break;
    }
    
    Jun_ComponentSingletonObject<UI_TipsUI>.instance.Show("购买成功!");
    Debug.Log("Unity========回调成功");
}
}
