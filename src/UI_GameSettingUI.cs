/*
 * Settings panel that binds its close button to Hide in Start and hides itself at once, staying
 * closed until Show is called.
 */
using UnityEngine;

/// <summary>
/// 游戏设置界面
/// </summary>
public class UI_GameSettingUI : Jun_ComponentSingletonObject<UI_GameSettingUI>
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GUI_Button closeButton;

    void Start()
    {
        closeButton.SetNewListener(closeButton_OnClick);
        Hide();
    }

    private void closeButton_OnClick(GameObject go)
    {
        Hide();
    }
}
