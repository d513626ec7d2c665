/*
 * Links the main-screen tabs to their pages. Start gives each tab its index and a click handler.
 * ShowUI highlights every tab of the chosen type, shows the matching hunt, battle or arsenal page,
 * hides the others and toggles the store object.
 */
using UnityEngine;

/// <summary>
/// 主界面的页签组
/// </summary>
public class UI_ButtonTabGroup : MonoBehaviour
{
    /// <summary>
    /// 页签
    /// </summary>
    public UI_ButtonTab[] tabs;

    public UI_HuntUI huntUI;
    public UI_BattleUI battleUI;
    public UI_ArsenalManagerUI arsenalUI;
    /// <summary>
    /// 商店页面
    /// </summary>
    public GameObject storeUI;

    void Start()
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            UI_ButtonTab tab = tabs[i];
            tab.SetID(i);
            // tab is declared inside the loop, so each handler captures its own tab; reading
            // tabs[i] in the lambda would see i after the loop ended.
            tab.SetNewListener(go =>
            {
                tab.OddsOb();
                ShowUI(tab.uiType);
            });
        }
        // The first tab's page opens at start.
        if (tabs.Length > 0)
        {
            ShowUI(tabs[0].uiType);
        }
    }

    /// <summary>
    /// 显示指定页面，高亮对应页签
    /// </summary>
    /// <param name="type"></param>
    public void ShowUI(UI_ButtonTab.UIType type)
    {
        foreach (UI_ButtonTab tab in tabs)
        {
            if (tab.uiType == type)
            {
                tab.Highlight();
            }
            else
            {
                tab.ClearHighlight();
            }
        }
        ShowPage(huntUI, type == UI_ButtonTab.UIType.Hunt);
        ShowPage(battleUI, type == UI_ButtonTab.UIType.Battle);
        ShowPage(arsenalUI, type == UI_ButtonTab.UIType.Arsenal);
        storeUI.SetActive(type == UI_ButtonTab.UIType.Store);
    }

    /// <summary>
    /// Generic so the three page classes, each a Jun_ComponentSingletonObject of itself, share one
    /// helper; T is inferred from the argument.
    /// </summary>
    private void ShowPage<T>(Jun_ComponentSingletonObject<T> page, bool show) where T : Jun_ComponentSingletonObject<T>
    {
        if (show)
        {
            page.Show();
        }
        else
        {
            page.Hide();
        }
    }
}
