/*
 * Pause screen that freezes the game: Show sets Time.timeScale to 0 and Hide sets it back to 1.
 * Start hides the screen at launch, which also sets the scale to 1. Resume only hides it. The main
 * button hides it before delegating, so time runs again before the Level scene loads.
 */
using UnityEngine;

public class UI_PauseUI : Jun_ComponentSingletonObject<UI_PauseUI> 
{
	/// <summary>
    /// 主button
    /// </summary>
    public GUI_Button mainButton;

    /// <summary>
    /// 继续
    /// </summary>
    public GUI_Button restartButton;

	void Start () 
    {
        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        Hide();
	}

    public override void Show()
    {
        base.Show();
        Time.timeScale = 0;
    }
    public override void Hide()
    {
        base.Hide();
        Time.timeScale = 1;
    }

    /// <summary>
    /// 关闭
    /// </summary>
    private void mainButton_OnClick(GameObject go)
    {
        Hide();
        Jun_ComponentSingletonObject<UI_LevelCompleteUI>.instance.mainButton_OnClick(go);
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    /// <param name="go"></param>
    private void restartButton_OnClick(GameObject go)
    {
        Hide();
    }
}
