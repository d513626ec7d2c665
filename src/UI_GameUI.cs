/*
 * In-game HUD: Start makes the pause button show the UI_PauseUI instance and each booster button
 * call its own UseBooster.
 */
using UnityEngine;

/// <summary>
/// 游戏中的HUD
/// </summary>
public class UI_GameUI : Jun_ComponentSingletonObject<UI_GameUI>
{
    /// <summary>
    /// 暂停按钮
    /// </summary>
    public GUI_Button pauseButton;

    /// <summary>
    /// 道具按钮
    /// </summary>
    public UI_GameUI_GameBoosterUI[] boosterUIs;

    void Start()
    {
        pauseButton.SetNewListener(pauseButton_OnClick);
        foreach (UI_GameUI_GameBoosterUI boosterUI in boosterUIs)
        {
            // The foreach variable is fresh on each pass, so each lambda uses its own booster.
            boosterUI.SetNewListener(go => boosterUI.UseBooster());
        }
    }

    private void pauseButton_OnClick(GameObject go)
    {
        Jun_ComponentSingletonObject<UI_PauseUI>.instance.Show();
    }
}
