/*
 * Runs the level complete screen. In the scene named Scene01, Start finds and hides the
 * special-level unlock panel and its background; it then hides this screen and wires the three
 * buttons. Show picks the level or battle layout by game mode, sets the star sprite and the score
 * or kill line from GameController, and plays the completion sound. The buttons load the Level
 * scene, reload the current level's scene, or move to the next level, which may show the unlock
 * panel instead. The pause and lose screens call mainButton_OnClick and restartButton_OnClick
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 关卡完成UI
/// </summary>
public class UI_LevelCompleteUI : Jun_ComponentSingletonObject<UI_LevelCompleteUI>
{
    /// <summary>
    /// 得分文本
    /// </summary>
    public Text scoreText;

    /// <summary>
    /// 星星level
    /// </summary>
    public Image starLevelImage;

    /// <summary>
    /// 主button
    /// </summary>
    public GUI_Button mainButton;

    /// <summary>
    /// 重试按钮
    /// </summary>
    public GUI_Button restartButton;

    /// <summary>
    /// 下一关按钮
    /// </summary>
    public GUI_Button nextButton;

    /// <summary>
    /// ui界面
    /// </summary>
    public GameObject gameLevelUI;
    public GameObject battleUI;


    /// <summary>
    /// 星星
    /// </summary>
    public Sprite[] starLevelIcon;

    /// <summary>
    /// 过关
    /// </summary>
    public Jun_AudioSetting completeAudio;

    /// <summary>
    /// 开启特殊关卡
    /// </summary>
    public GameObject OpenLevel;

    /// <summary>
    /// bg
    /// </summary>
    public GameObject Bg;

    void Start()
    {
        // Outside Scene01, OpenLevel and Bg keep their inspector values; nextButton_OnClick
        // activates both when the next level is locked.
        if (SceneManager.GetActiveScene().name == "Scene01")
        {
            OpenLevel = GameObject.Find("OpenLevel");
            OpenLevel.SetActive(false);
            Bg = GameObject.Find("bg");
            Bg.SetActive(false);
        }
        Hide();

        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        nextButton.SetNewListener(nextButton_OnClick);
    }

    public override void Show()
    {
        base.Show();
        switch (Jun_ComponentSingletonObject<GameController>.instance.gameLevel.gameMode)
        {
            case ShootingGameMode.Levels:
                gameLevelUI.SetActive(true);
                battleUI.SetActive(false);
                restartButton.gameObject.SetActive(true);
                nextButton.gameObject.SetActive(true);

                Debug.Log("Star:" + Jun_ComponentSingletonObject<GameController>.instance.gamingData.starLevel);
                // starLevel is one-based, so 3 stars picks starLevelIcon[2]. A value of 0, or one
                // past the array, leaves the sprite unchanged.
                int curLevelIndex = Jun_ComponentSingletonObject<GameController>.instance.gamingData.starLevel - 1;
                if(curLevelIndex < starLevelIcon.Length && curLevelIndex >= 0)
                {
                    starLevelImage.sprite = starLevelIcon[curLevelIndex];
                }
                break;
            case ShootingGameMode.Battle:

                gameLevelUI.SetActive(false);
                battleUI.SetActive(true);
                restartButton.gameObject.SetActive(false);
                nextButton.gameObject.SetActive(false);

                // Battle mode hides retry and next and passes the display to the battle complete
                // UI on battleUI.
                battleUI.GetComponent<UI_Game_BattleCompleteUI>().Show();
                break;
        }

        // This switch runs after the mode switch, so kill-goal levels hide the next button even in
        // level mode. Score goals show the current score over the three-star score, for example
        // 850/1000.
        switch (Jun_ComponentSingletonObject<GameController>.instance.gameLevel.goalType)
        {
            case ShootingGameGoalType.Score:
                scoreText.text = Jun_ComponentSingletonObject<GameController>.instance.gamingData.gameScore + "/" + Jun_ComponentSingletonObject<GameController>.instance.gameLevel.GetStarScore(3);
                break;
            case ShootingGameGoalType.Kill:
                nextButton.gameObject.SetActive(false);
                scoreText.text = "击杀:" + Jun_ComponentSingletonObject<GameController>.instance.gamingData.curKillCount + "/" + Jun_ComponentSingletonObject<GameController>.instance.gamingData.maxKillCount;
                break;
        }
        Jun_AudioManager.inter.Play(completeAudio);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void mainButton_OnClick(GameObject go)
    {
        SceneManager.LoadScene("Level");
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    /// <param name="go"></param>
    public void restartButton_OnClick(GameObject go)
    {
        // Reloads the current level's scene without touching GameController.gameLevelPrefab, so it
        // keeps the value it already held.
        SceneManager.LoadScene(Jun_ComponentSingletonObject<GameController>.instance.gameLevel.loadSceneName);
    }

    /// <summary>
    /// 下一关
    /// </summary>
    /// <param name="go"></param>
    private void nextButton_OnClick(GameObject go)
    {
        GameLevel nextLevel = Jun_ComponentSingletonObject<GameController>.instance.gameLevel.GetNextLevel();
        // Next levels with IDs 0 to 4 load freely. From ID 5 on, the saved flag must be 1;
        // otherwise the unlock panel is shown instead, and the current level stays the pending one.
        if(nextLevel.levelID < 5)
        {
            GameController.gameLevelPrefab = nextLevel;
            SceneManager.LoadScene(nextLevel.loadSceneName);
            
        }
        else if(nextLevel.levelID>4 && PlayerPrefs.GetInt("KaiQiBaChang") == 1)
        {
            GameController.gameLevelPrefab = nextLevel;
            SceneManager.LoadScene(nextLevel.loadSceneName);

        }
        else
        {
            // Bg and OpenLevel are shown here; both must have been assigned by Start or the
            // inspector.
            Bg.SetActive(true);
            OpenLevel.SetActive(true);
        }
    }
}
