/*
 * Connects Unity to the current Android activity through static JNI calls for ads, payments and a
 * push display, and tracks first-run state. The Inter property creates a persistent object on
 * first use. Its Init fetches the activity, reads the ad switch from native code, and forces the
 * switch off if a saved purchase removed ads. Init then fills one first-visit flag per build scene
 * and starts two polling coroutines. Other scripts read GetAdSwitch, G_gameType and the odds
 * properties, and call the wrappers to reach native code. Every wrapper uses s_jo, so Init must
 * have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ExternalAndroidController : MonoBehaviour
{


    /// <summary>
    /// 当前的游戏模式
    /// </summary>
    public enum GameType
    {
        Default = 0,
        SHENHEBAO = 1, //审核包
        GUANGGAOBAO = 2, //广告包
        HEIBAO = 3,//黑包
    }
    
    //第一次打开游戏
    public bool FirstOpenGame;


    private string CompanyName;
    private string ProductName;
  

    //给外部调用的安卓对象
    [HideInInspector]
    public static AndroidJavaObject s_jo;

    //单例模式
    private static ExternalAndroidController inter = null;

    //媒体开关
    private int AdSwitch = 1;

    //黑包界面已弹出的次数
    public int HBCount;


    //获取正常的广告开关
    public int SetAdSwitch
    {
        // SetAdSwitch is write-only and GetAdSwitch is read-only. Both go through AdSwitch, which
        // starts at 1 until Init overwrites it from native code.
        set => AdSwitch = value;
    }
    public int GetAdSwitch
    {
        get => AdSwitch;
    }
    

    //游戏模式
    private GameType gameType = GameType.GUANGGAOBAO;
    public GameType G_gameType
    {
        get
        {
            // Only switch values 0 and 1 change the mode. Any other value keeps the last computed
            // mode, which starts as GUANGGAOBAO.
            if (GetAdSwitch == 0)
            {
                gameType = GameType.SHENHEBAO;
            }

            if (GetAdSwitch == 1)
            {
                gameType = GameType.GUANGGAOBAO;
            }
            return gameType;
        }
    }




    //中奖几率1----几率值可以调整
    [SerializeField] private int odds0 = 2;

    [HideInInspector]
    public bool ObOdds0
    {
        get
        {
            obAdOdds0 = false;
            // The integer Random.Range excludes its upper bound, so R runs from 1 to 10 and the
            // chance is odds0 in ten. With odds0 = 2, an R of 1 or 2 gives true, a 20% chance.
            // Each read draws again, and a value of 10 or more always gives true.
            int R = UnityEngine.Random.Range(1, 11);
            if (R <= odds0)
            {
                obAdOdds0 = true;
                
            }
           
            return obAdOdds0;
        }
    }

    private bool obAdOdds0 = false;

    //中奖几率2
    [SerializeField] private int odds1 = 1;

    [HideInInspector]
    public bool ObOdds1
    {
        get
        {
            obAdOdds1 = false;
            // Same draw as ObOdds0, using odds1: the default of 1 gives a 10% chance.
            int R = UnityEngine.Random.Range(1, 11);
            if (R <= odds1)
            {
          
                obAdOdds1 = true;
                      
            }
            return obAdOdds1;
        }
    }

    private bool obAdOdds1 = false;
    

    //中奖几率3
    [SerializeField] private int odds2 = 2;

    [HideInInspector]
    public bool ObOdds2
    {
        get
        {
            obAdOdds2 = false;
            // Same draw using odds2: the default of 2 gives a 20% chance.
            int R = UnityEngine.Random.Range(1, 11);
            if (R <= odds2)
            {
                obAdOdds2 = true;

            }
            return obAdOdds2;
        }
    }

    private bool obAdOdds2 = false;

    
    
    //中奖几率4
    [SerializeField] private int odds3 = 3;

    [HideInInspector]
    public bool ObOdds3
    {
        get
        {
            obAdOdds3 = false;
            // Same draw using odds3: the default of 3 gives a 30% chance.
            int R = UnityEngine.Random.Range(1, 11);
            if (R <= odds3)
            {
                obAdOdds3 = true;

            }
            return obAdOdds3;
        }
    }


    private bool obAdOdds3 = false;


    

    /// <summary>
    /// Both coroutines wait for or compare against this scene name.
    /// </summary>
    private const string SceneName = "Level";



    public void Init()
    {
        AndroidSingle();

        // This call needs s_jo from AndroidSingle. The native AdSwitch method receives an empty
        // string and returns the switch value.
        SetAdSwitch = s_jo.CallStatic<int>("AdSwitch",string.Empty);
        Debug.Log("=========AdSwitch:广告内容开关"+AdSwitch);
        
        // A saved purchase flag overrides the native value. Ads then stay off across launches, and
        // the native side is told again to cancel them.
        if (PlayerPrefs.GetInt("OnPayCancelAd")==1)
        {
           SetAdSwitch = 0;
           CLAD();
           Debug.Log("Unity========已经购买礼包去除广告");
        }

        
        Debug.Log("Unity====开关值_ AD：" + GetAdSwitch);

        // Adds one true flag per build scene, indexed by build index, for GetOnFirstOpenScene. The
        // list is not saved, so the flags reset every session.
        for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++)
        {
           OnFirstOpenScenes.Add(true);
        }


        StartCoroutine(TestFirstOpen());
       
        StartCoroutine(NTController());

    }

    
    
    
    //单例模式用的单例模式
    public static ExternalAndroidController Inter
    {
        get
        {
            // The first access builds the object, keeps it across scene loads and runs Init. Later
            // accesses reuse the cached instance.
            if (inter == null)
            {
                GameObject go = new GameObject();
                go.name = "ExternalAndroidController";
                go.AddComponent<ExternalAndroidController>();
                DontDestroyOnLoad(go);
                inter = go.GetComponent<ExternalAndroidController>();
                inter.Init();
            }

            return inter;
        }
    }


    //测试是否是第一次进入游戏
    IEnumerator TestFirstOpen()
    {
        // FirstOpenGame stays true from startup until one second after the Level scene first
        // becomes active. The check runs once per frame.
        FirstOpenGame = true;
        while (true)
        {
            yield return null;
            if (SceneManager.GetActiveScene().name == SceneName)
            {
                break;
            }
        }

        yield return new WaitForSeconds(1);
        FirstOpenGame = false;
        
        Debug.Log(SceneManager.GetActiveScene().name+"===第一次运行完毕===");
    }
    
    /// <summary>
    ///  内推开关
    /// </summary>
    /// <returns></returns>
    IEnumerator NTController()
    {
        // isOn starts false, so the first poll outside Level hides the push display and the first
        // poll inside Level does nothing. After that, entering Level shows the display once and
        // leaving it hides it once.
        bool isOn = false;
        while (true)
        {
            
            if (SceneManager.GetActiveScene().name == SceneName)
            {
                if (isOn == true)
                {
                    OBNT();
                }

                isOn = false;
            }
            else
            {
                if (isOn == false)
                {
                    CLNT();

                }
                isOn = true;
            }
            
            
            // Polls every 0.2 seconds, so a scene change is noticed within about that time.
            yield return new WaitForSeconds(0.2f);
        }
    }
    
    
    

    #region 广告接口

    /// <summary>
    /// 打开载入的内容开关
    /// </summary>
    public void ObAd()
    {
        // Ads are requested only when the switch is exactly 1.
        if (GetAdSwitch == 1)
        {
            Debug.Log("=========广告内容开启");
            s_jo.CallStatic("PlayAd","0");
          
        }
       
    }
    

    /// <summary>
    /// 开启载入的支付流程
    /// </summary>
    /// <param name="i">商品码</param>
    public void OBLB(string i)
    {
        Debug.Log("Unity========开启支付；商品码："+i);
        s_jo.CallStatic("offical_pay",i);

    }
    
    /// <summary>
    /// 确认载入支付
    /// </summary>
    /// <param name="i">商品码</param>
    public void OBQR(string i)
    {
        Debug.Log("Unity========确认支付");
        s_jo.CallStatic("readly_pay",i);
    }

    /// <summary>
    /// 展示内推
    /// </summary>
    public void OBNT()
    {
        Debug.Log("Unity展示内推");
        s_jo.CallStatic("showPushAd");
    }
    
    /// <summary>
    /// 关闭内推
    /// </summary>
    public void CLNT()
    {
        Debug.Log("Unity关闭内推");
        s_jo.CallStatic("hidePushAd");
    }

    /// <summary>
    /// 关闭广告
    /// </summary>
    public void CLAD()
    {
        Debug.Log("Unity关闭广告");
        s_jo.CallStatic("cancelAd_pay");
    }

    #endregion


    public static bool isNewDay()
    {
        // AllDay collects long date strings separated by '/'. A date it does not yet contain is
        // appended, so only the first call on each calendar day returns true.
        if(!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
        {
            PlayerPrefs.SetString("AllDay", PlayerPrefs.GetString("AllDay")+'/'+DateTime.Now.ToLongDateString());
            return  true;
        }

        return false;
    }

    //设置场景下用于判断第几次进入
    public List<bool> OnFirstOpenScenes = new List<bool>();
    
    
    public bool GetOnFirstOpenScene(int Count)
    {
        // When Count matches the active scene, the flag is consumed: the first call returns true
        // and clears it, and later calls return false. For any other index the stored flag is
        // returned unchanged.
        if (Count == SceneManager.GetActiveScene().buildIndex)
        {
            if (OnFirstOpenScenes[Count])
            {
                OnFirstOpenScenes[Count] = false;
                Debug.Log("Unity==场景首次运行");
                return true;
            }
            else
            {
                Debug.Log("Unity==场景已经运行");
                return false;
            }

        }
        else
        {
            Debug.Log("Unity==场景编号不匹配");
        }
        
        return OnFirstOpenScenes[Count];
    }


    public void AndroidSingle()
    {
        if (s_jo == null)
        {
            // Reads UnityPlayer.currentActivity once and caches it in the static s_jo. Later calls
            // keep the cached object.
            AndroidJavaClass java = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = java.GetStatic<AndroidJavaObject>("currentActivity");
            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");
            }
            else
            {
                Debug.Log("jni init finish");
            }
        }
    }
}
