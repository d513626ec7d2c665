/*
 * Shows one in-game booster button. Startgo loads the booster's saved count, greys the button when
 * none is left, sets its icon, and shows the button only on score-goal levels. Update keeps the
 * count text current while the count display is visible. UseBooster spends one booster by setting
 * the matching flag on the shooting player controller, so a button can be used at most once until
 * Startgo runs again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏内道具UI
/// </summary>
public class UI_GameUI_GameBoosterUI : MonoBehaviour
{
    /// <summary>
    /// 点击按钮
    /// </summary>
    public GUI_Button button;
    /// <summary>
    /// 道具数据
    /// </summary>
    public ShootingGameBooster booster;
    /// <summary>
    /// 道具数量UI
    /// </summary>
    public GameObject countUI;
    /// <summary>
    /// 道具数量文本
    /// </summary>
    public Text countText;
    /// <summary>
    /// 图标
    /// </summary>
    public Image icon;

    /// <summary>
    /// 有道具
    /// </summary>
    private bool haveBooster = true;
    /// <summary>
    /// GUI_Materials
    /// </summary>
    private GUI_Materials guiMaterials;

    private void Start()
    {
        Startgo();
    }

    /// <summary>
    /// Public so the button can be refreshed again later; Start calls it once. When no
    /// GameController instance exists, the icon is still set but the show or hide by goal type is
    /// skipped.
    /// </summary>
    public void Startgo()
    {
        guiMaterials = GetComponent<GUI_Materials>();
        booster.Load();
        // A count of zero or less greys the button and hides the number; a count above zero shows
        // both again, so a run after a refill makes the button usable again.
        if (booster.count <= 0)
        {
            countUI.SetActive(false);
            haveBooster = false;
            guiMaterials.SetGrayShader();
        }
        else
        {
            countUI.SetActive(true);
            haveBooster = true;
            guiMaterials.CancelGrayShader();
        }
        icon.sprite = booster.icon;
        if (Jun_ComponentSingletonObject<GameController>.instance == null)
        {
            return;
        }
        // Score levels show the button and kill levels hide the whole object; any other goal type
        // leaves its active state unchanged.
        switch (Jun_ComponentSingletonObject<GameController>.instance.gameLevel.goalType)
        {
            case ShootingGameGoalType.Score:
                gameObject.SetActive(true);
                break;
            case ShootingGameGoalType.Kill:
                gameObject.SetActive(false);
                break;
        }
    }

    private void Update()
    {
        // The text is refreshed only while the count is shown, so a hidden zero count is never
        // written.
        if(countUI.activeSelf)
        {
            countText.text = booster.count.ToString();
        }
    }

    /// <summary>
    /// 设置点击事件
    /// </summary>
    /// <param name="clickEvent"></param>
    public void SetNewListener(GUI_Button.OnGUI_ButtonEventClick clickEvent)
    {
        button.SetNewListener(clickEvent);
    }

    /// <summary>
    /// 设置灰色图片
    /// </summary>
    public void SetGrayShader()
    {
        guiMaterials.SetGrayShader();
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    public bool UseBooster()
    {
        
        // Returns false without spending in two cases: nothing is left (after calling the external
        // controller with "9"), or the player controller already has this booster's flag set. On
        // success the count drops by one and the button greys and locks.
        if (!haveBooster)
        {
            ExternalAndroidController.Inter.OBLB("9");

            Debug.Log("道具数量不足");
            return false;
        }
        // ClearWind also tells the GameController to clear the wind at once, while the other two
        // only set a flag for the player controller to read. A type outside these three cases
        // skips the switch and is still spent.
        switch (booster.type)
        {
            case ShootingGameBooster.BoosterType.ClearWind:
                if(Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useClearWind)
                {
                    return false;
                }
                Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useClearWind = true;
                Jun_ComponentSingletonObject<GameController>.instance.ClearWind();
                break;
            case ShootingGameBooster.BoosterType.MaxZoom:
                if(Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useMaxZoom)
                {
                    return false;
                }
                Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useMaxZoom = true;
                break;
            case ShootingGameBooster.BoosterType.ScoreBouns:
                if(Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useScoreBouns)
                {
                    return false;
                }
                Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useScoreBouns = true;
                break;
        }
        // haveBooster is set false however many remain, so with a count of 3 only one use is
        // allowed per run and the shown count becomes 2.
        booster.ChangeCount(-1);
        SetGrayShader();
        haveBooster = false;
        return true;
    }
}
