/*
 * Fills one row of the arsenal list from an item's data and wires up its button. The overload that
 * takes an id stores the row's list index and then redraws. The overload without an id only
 * redraws the icon, name and lock mark, leaving ID unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 弹药库物品列表中的一项
/// </summary>
public class UI_Arsenal_ItemUI : MonoBehaviour
{
    /// <summary>
    /// 图标
    /// </summary>
    public Image icon;
    /// <summary>
    /// 名称
    /// </summary>
    public Text nameText;
    /// <summary>
    /// 未解锁标记
    /// </summary>
    public GameObject lockUI;
    /// <summary>
    /// 点击按钮
    /// </summary>
    public GUI_Button button;

    /// <summary>
    /// 在列表中的索引
    /// </summary>
    public int ID { get; private set; }

    public void SetItemData(UI_ArsenalManagerUI.ItemData data, int id)
    {
        ID = id;
        SetItemData(data);
    }

    public void SetItemData(UI_ArsenalManagerUI.ItemData data)
    {
        icon.sprite = data.itemInfo.icon;
        nameText.text = data.itemInfo.name;
        // The lock mark shows exactly when the item is not unlocked.
        lockUI.SetActive(!data.itemInfo.isUnlock);
    }

    public void SetNewListener(GUI_Button.OnGUI_ButtonEventClick clickEvent)
    {
        // Earlier listeners are removed first, so a repeat call replaces the handler; it receives
        // this button's GameObject.
        button.SetNewListener(clickEvent);
    }
}
