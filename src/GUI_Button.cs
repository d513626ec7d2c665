using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 按钮：点击时把自己的物体交给监听者
/// </summary>
public class GUI_Button : Button
{
    public delegate void OnGUI_ButtonEventClick(GameObject go);

    /// <summary>
    /// 设置新的点击事件，替换之前的监听
    /// </summary>
    /// <param name="buttonEvent"></param>
    public void SetNewListener(OnGUI_ButtonEventClick buttonEvent)
    {
        onClick.RemoveAllListeners();
        onClick.AddListener(() => buttonEvent(gameObject));
    }

    /// <summary>
    /// 设置按钮文本
    /// </summary>
    /// <param name="text"></param>
    public void SetText(string text)
    {
        GetComponentInChildren<Text>(true).text = text;
    }
}
