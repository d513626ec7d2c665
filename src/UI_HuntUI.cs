/*
 * Drives the hunt level select screen. Show builds or reuses one group button per level group and
 * loads each level's saved data. It then picks the current level, lists that group's levels and
 * fills the info panel. Clicking a group relists its levels, and clicking a level makes it current
 * and refreshes the panel. The play button hands the chosen level to GameController before
 * leaving. Group and level buttons are kept in pooled lists and reused across calls.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 打猎UI
/// </summary>
public class UI_HuntUI : Jun_ComponentSingletonObject<UI_HuntUI>
{
    /// <summary>
    /// 关卡管理者
    /// </summary>
    public GameLevelManager levelManager;
    
    
    [Header("LevelListUI")]
    /// <summary>
    /// 组父节点
    /// </summary>
    public Transform groupRoot;
    /// <summary>
    /// 关卡根节点
    /// </summary>
    public Transform levelRoot;
    /// <summary>
    /// 敬请期待UI
    /// </summary>
    public Transform comingSoonUI;

    /// <summary>
    /// 参考的组UI
    /// </summary>
    public UI_Hunt_GroupUI groupUI;

    /// <summary>
    /// 参考的关卡
    /// </summary>
    public UI_Hunt_LevelUI levelUI;

    [Header("LevelInfoUI")]
    /// <summary>
    /// 解锁ui
    /// </summary>
    public GameObject unlockUI;
    /// <summary>
    /// 锁着ui
    /// </summary>
    public GameObject lockUI;

    /// <summary>
    /// 开始游戏按钮
    /// </summary>
    public GUI_Button playButton;

    /// <summary>
    /// 关卡文本
    /// </summary>
    public Text levelText;
    /// <summary>
    /// 击杀文本
    /// </summary>
    public Text killText;
    /// <summary>
    /// 星级文本
    /// </summary>
    public Text[] starTexts;

    /// <summary>
    /// 上锁的UI文本
    /// </summary>
    public Text lockText;

    /// <summary>
    /// 组背景图
    /// </summary>
    public Image groupImage;

    public Sprite[] groupSprites;

    /// <summary>
    /// 当前组ID
    /// </summary>
    private int currentGroupID = 0;

    /// <summary>
    /// 当前选择关卡
    /// </summary>
    private GameLevel currentLevel;

    /// <summary>
    /// 组列表
    /// </summary>
    private List<UI_Hunt_GroupUI> groupUIs = new List<UI_Hunt_GroupUI>();

    /// <summary>
    /// 关卡列表
    /// </summary>
    private List<UI_Hunt_LevelUI> levelUIs = new List<UI_Hunt_LevelUI>();

    /// <summary>
    /// Group and level buttons get their listeners as they are instantiated, so only the play
    /// button is wired here.
    /// </summary>
    void Start()
    {
        playButton.SetNewListener(playButton_OnClick);
    }

    public override void Show()
    {
        base.Show();

        // New group buttons are created only while the pool is smaller than groupCount; extra
        // buttons left from a larger earlier count are not touched.
        for (int i = 0; i < levelManager.groupCount; i++)
        {
            GameLevelGroup curGroup = levelManager.GetGroup(i);
            if (i >= groupUIs.Count)
            {
                GameObject newUI = GameObject.Instantiate(groupUI.gameObject, groupRoot);
                UI_Hunt_GroupUI ui_newGroupUI = newUI.GetComponent<UI_Hunt_GroupUI>();
                groupUIs.Add(ui_newGroupUI);
                ui_newGroupUI.GetComponent<GUI_Button>().SetNewListener(GroupOnClick);
            }
            groupUIs[i].SetGroupID(i);
            // Groups past the end of groupSprites keep the sprite they already had.
            if(i < groupSprites.Length)
            {
                groupUIs[i].GetComponent<Image>().sprite = groupSprites[i];
            }

            // Scanning all groups in order leaves currentGroupID and currentLevel at the last
            // unlocked level overall. For example, with levels 0 to 3 of group 0 unlocked and
            // nothing in group 1, group 0 and level 3 become current. currentLevel is not cleared
            // between calls, so when nothing is unlocked it keeps an earlier selection, or takes
            // the first level scanned if it was null.
            for (int j = 0; j < curGroup.levelCount; j++)
            {
                GameLevel curLevel = curGroup.GetLevel(j);
                curLevel.LoadData();
                if (curLevel.isUnlock)
                {
                    currentGroupID = i;
                    currentLevel = curLevel;
                }
                if(currentLevel == null)
                {
                    currentLevel = curLevel;
                }
            }
        }
        ShowGroupLevel(currentGroupID);
        ShowLevelInfo();
    }

    /// <summary>
    /// 组点击
    /// </summary>
    /// <param name="go"></param>
    private void GroupOnClick(GameObject go)
    {
        ShowGroupLevel(go.GetComponent<UI_Hunt_GroupUI>().groupID);
    }

    /// <summary>
    /// 显示指定组的信息
    /// </summary>
    /// <param name="groupID"></param>
    private void ShowGroupLevel(int groupID)
    {
        // An out-of-range group ID leaves the level list as it was, but comingSoonUI is still
        // moved to the end of its siblings.
        if (groupID < levelManager.groupCount)
        {
            GameLevelGroup group = levelManager.GetGroup(groupID);
            // Loops over the larger of the group's level count and the pool size. For example,
            // showing a 3-level group after a 5-level one reuses slots 0 to 2 and hides slots 3
            // and 4.
            int maxLevelCount = group.levelCount > levelUIs.Count ? group.levelCount : levelUIs.Count;
            for (int i = 0; i < maxLevelCount; i++)
            {
                if (i >= levelUIs.Count)
                {
                    GameObject newUI = GameObject.Instantiate(levelUI.gameObject, levelRoot);
                    UI_Hunt_LevelUI hunt_LevelUI = newUI.GetComponent<UI_Hunt_LevelUI>();
                    levelUIs.Add(hunt_LevelUI);
                    hunt_LevelUI.GetComponent<GUI_Button>().SetNewListener(LevelOnClick);
                }

                if (i >= group.levelCount)
                {
                    levelUIs[i].gameObject.SetActive(false);
                }
                else
                {
                    levelUIs[i].SetLevel(group.GetLevel(i));
                    levelUIs[i].gameObject.SetActive(true);
                }
            }
        }
        comingSoonUI.SetAsLastSibling();
    }

    /// <summary>
    /// 显示关卡信息
    /// </summary>
    private void ShowLevelInfo()
    {
        if (currentLevel == null)
        {
            return;
        }
        currentLevel.LoadData();
        if (currentLevel.isUnlock)
        {
            unlockUI.SetActive(true);
            lockUI.SetActive(false);
        }
        else
        {
            unlockUI.SetActive(false);
            lockUI.SetActive(true);
            // Level IDs are zero-based, so a prerequisite with levelID 2 is shown as 3.
            if(currentLevel.unlockPremise != null)
            {
                lockText.text = "需要解锁 " + (currentLevel.unlockPremise.levelID + 1).ToString() + "th 训练营";
            }
            else
            {
                lockText.text = "没有解锁";
            }
        }

        //是否击杀固定部位
        if(currentLevel.killGoalData.isFixedOrgan)
        {
            string organ = string.Empty;
            // Head and Lung get their own wording; any other organ is shown by its enum name.
            switch (currentLevel.killGoalData.fixedOrgan.ToString())
            {
                case "Head":
                    organ = "爆头";
                    break;
                case "Lung":
                    organ = "命中肺部";
                    break;
                default:
                    organ = currentLevel.killGoalData.fixedOrgan.ToString();
                    break;
            }
            killText.text = organ + "击杀";
        }
        else
        {
            killText.text = "杀";
        }

        // Star texts are filled in order with star numbers from 1 up, so three texts show the
        // scores for 1, 2 and 3 stars.
        for (int i = 0; i < starTexts.Length; i++)
        {
            starTexts[i].text = currentLevel.GetStarScore(i + 1).ToString();
        }

        // A zero-based levelID of 0 is shown as 1.
        levelText.text = "关卡:" + (currentLevel.levelID + 1);

        //图片
        if (currentLevel.myGroupID < groupSprites.Length)
        {
            groupImage.sprite = groupSprites[currentLevel.myGroupID];
        }
    }

    /// <summary>
    /// 关卡点击
    /// </summary>
    /// <param name="go"></param>
    private void LevelOnClick(GameObject go)
    {
        UI_Hunt_LevelUI curLevelUI = go.GetComponent<UI_Hunt_LevelUI>();
        currentLevel = curLevelUI.level;
        ShowLevelInfo();
    }

    /// <summary>
    /// 游戏开始按钮
    /// </summary>
    /// <param name="go"></param>
    private void playButton_OnClick(GameObject go)
    {
        if (currentLevel == null)
        {
            return;
        }
        // The chosen level is handed to the next scene through the static
        // GameController.gameLevelPrefab. When the saved int is 1 the scene loads directly;
        // otherwise a message goes to the object named HBManager and no scene loads here.
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved value the HBManager
        // path is taken.
        GameController.gameLevelPrefab = currentLevel;
        if (PlayerPrefs.GetInt("gifBab09") == 1)
        {
            LoadSceneController.LoadScene(currentLevel.loadSceneName);
        }
        else
        {
            GameObject.Find("HBManager").SendMessage("OnBtnHonti");

        }
    }
    public override void Hide()
    {
        base.Hide();
    }
}
