/*
 * Runs the level lose screen. Show plays the lose sound and shows the game-over panel only once
 * watchVideo is set, which kill-goal levels do at once and a claimed video reward does afterwards.
 * Main and restart reuse the level complete screen's handlers. The video button calls the external
 * controller's ad method and then grants the reward immediately, in the same call.
 */
using UnityEngine;

/// <summary>
/// 关卡失败UI
/// </summary>
public class UI_LevelLoseUI : Jun_ComponentSingletonObject<UI_LevelLoseUI>
{
    /// <summary>
    /// 游戏结束界面
    /// </summary>
    public GameObject gameOverUI;

    /// <summary>
    /// 关闭
    /// </summary>
    public GUI_Button mainButton;
    /// <summary>
    /// 重新开始
    /// </summary>
    public GUI_Button restartButton;
    /// <summary>
    /// 观看视频
    /// </summary>
    public GUI_Button watchVideoButton;
    /// <summary>
    /// 音乐
    /// </summary>
    public Jun_AudioSetting loseAudio;
    /// <summary>
    /// 观看过视频
    /// </summary>
    private bool watchVideo = false;

    void Start()
    {
        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        watchVideoButton.SetNewListener(watchVideoButton_OnClick);
        Hide();
    }

    public override void Show()
    {
        base.Show();
        Jun_AudioManager.inter.Play(loseAudio);
        if (Jun_ComponentSingletonObject<GameController>.instance.gameLevel.goalType == ShootingGameGoalType.Kill)
        {
            watchVideo = true;
        }
        if (!watchVideo)
        {
            gameOverUI.SetActive(false);
        }
        else
        {
            gameOverUI.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    private void mainButton_OnClick(GameObject go)
    {
        Jun_ComponentSingletonObject<UI_LevelCompleteUI>.instance.mainButton_OnClick(go);
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    /// <param name="go"></param>
    private void restartButton_OnClick(GameObject go)
    {
        Jun_ComponentSingletonObject<UI_LevelCompleteUI>.instance.restartButton_OnClick(go);
    }

    /// <summary>
    /// 看广告
    /// </summary>
    private void watchVideoButton_OnClick(GameObject go)
    {
        ExternalAndroidController.Inter.ObAd();
        RewardedVideo();
    }

    /// <summary>
    /// 奖励视频
    /// </summary>
    private void RewardedVideo()
    {
        GetReward();
    }

    /// <summary>
    /// Lowers fireCount by 2, which raises the bullets-left value shown by UI_ShowGameInfo (limit
    /// minus fireCount) by 2. It then sets the game back to Gaming, re-enables and resets the
    /// player, shows the game UI and hides this screen. watchVideo is set last, so a later loss in
    /// the same scene shows the game-over panel.
    /// </summary>
    private void GetReward()
    {
        Jun_ComponentSingletonObject<GameController>.instance.gamingData.fireCount -= 2;
        Jun_ComponentSingletonObject<GameController>.instance.gameStatus = GameController.GameStatus.Gaming;
        Jun_ComponentSingletonObject<ShootingPlayerController>.instance.enabled = true;
        Jun_ComponentSingletonObject<ShootingPlayerController>.instance.ResetPlayer();
        Jun_ComponentSingletonObject<UI_GameUI>.instance.Show();
        Hide();
        watchVideo = true;
    }
}
