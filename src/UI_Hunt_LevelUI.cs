/*
 * Renders one level button in the hunt list. SetLevel stores the level, reloads its saved data and
 * writes its one-based number. Unlocked levels get a star sprite chosen by star count and have the
 * grey removed; locked levels are greyed and show the lock overlay. UI_HuntUI reads level back
 * when the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Hunt_LevelUI : MonoBehaviour
{
    /// <summary>
    /// 三星icon
    /// </summary>
    public Sprite star3Icon;
    /// <summary>
    /// 二星icon
    /// </summary>
    public Sprite star2Icon;
    /// <summary>
    /// 一星icon
    /// </summary>
    public Sprite star1Icon;
    /// <summary>
    /// 关卡数
    /// </summary>
    public Text levelText;

    /// <summary>
    /// 星级
    /// </summary>
    public Image starImage;

    /// <summary>
    /// 解锁
    /// </summary>
    public GameObject unlockUI;

    /// <summary>
    /// 未解锁
    /// </summary>
    public GameObject lockUI;

    /// <summary>
    /// GUI_Materials
    /// </summary>
    private GUI_Materials m_guiMaterials;
    /// <summary>
    /// Fetched on first use and cached for later calls.
    /// </summary>
    public GUI_Materials gUI_Materials
    {
        get
        {
            if(m_guiMaterials == null)
            {
                m_guiMaterials = GetComponent<GUI_Materials>();
            }
            return m_guiMaterials;
        }
    }

    /// <summary>
    /// 关卡
    /// </summary>
    private GameLevel m_level;
    public GameLevel level
    {
        get
        {
            return m_level;
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// 设置关卡
    /// </summary>
    /// <param name="setLevel"></param>
    public void SetLevel(GameLevel setLevel)
    {
        // A null level returns early, leaving the previous level and visuals in place.
        if (setLevel == null)
        {
            return;
        }
        m_level = setLevel;
        setLevel.LoadData();
        
        levelText.text = "关卡:" + (setLevel.levelID + 1);
        //是否解锁
        if (setLevel.isUnlock)
        {
            // The colour is reset to white first, so a button reused after a zero-star level loses
            // its dim tint. Zero stars shows the one-star sprite tinted black at 0.4 alpha, and a
            // star count above 3 keeps the previous sprite.
            starImage.color = Color.white;
            switch(setLevel.starCount)
            {
                case 0:
                    starImage.color = new Color(0, 0, 0, 0.4f);
                    starImage.sprite = star1Icon;
                    break;
                case 1:
                    starImage.sprite = star1Icon;
                    break;
                case 2:
                    starImage.sprite = star2Icon;
                    break;
                case 3:
                    starImage.sprite = star3Icon;
                    break;
            }
            unlockUI.SetActive(true);
            lockUI.SetActive(false);
            gUI_Materials.CancelGrayShader();
        }
        else
        {
            unlockUI.SetActive(false);
            lockUI.SetActive(true);
            gUI_Materials.SetGrayShader();
        }
    }
}
