/*
 * Top bar of the main screen, refreshed every frame with gold from PlayerDataManager and level and
 * experience from playerLevelData.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MainTopUI : MonoBehaviour 
{
    public Text goldText;//玩家金币文本

    public Text levelText;//玩家等级文本
    public Text expText;//玩家经验文本
    public Slider expScrollbar;//经验滚动条

    public GUI_Button moreCoinButton;//更多金币按钮
    public GUI_Button settingButton;//游戏设置
    public UI_ButtonTabGroup buttonGroup;

    private void Update()
    {
        goldText.text = PlayerDataManager.inter.gold.ToString();
        // playerLevelData is read as level index, current experience and experience needed. Level
        // 0 shows as 1, and 30 of 120 fills the bar to 0.25; multiplying by 1.0f keeps the
        // division in floating point.
        int[] playerLevel = PlayerDataManager.inter.playerLevelData;
        levelText.text = (playerLevel[0]+1).ToString();
        expText.text = playerLevel[1] + "/" + playerLevel[2];
        expScrollbar.value = playerLevel[1]*1.0f / playerLevel[2];

        moreCoinButton.SetNewListener(moreCoinButton_OnClick);
        settingButton.SetNewListener(settingButton_OnClick);
    }

    /// <summary>
    /// 显示金币
    /// </summary>
    private void moreCoinButton_OnClick(GameObject go)
    {
        buttonGroup.ShowUI(UI_ButtonTab.UIType.Store);
    }

    /// <summary>
    /// 游戏设置
    /// </summary>
    /// <param name="go"></param>
    private void settingButton_OnClick(GameObject go)
    {
        Jun_ComponentSingletonObject<UI_GameSettingUI>.instance.Show();
    }
}
