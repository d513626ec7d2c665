/*
 * Tip panel that starts hidden. Show(string) activates it, sets the text and restarts a single
 * timer that hides it after showTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示界面
/// </summary>
public class UI_TipsUI : Jun_ComponentSingletonObject<UI_TipsUI>
{
    /// <summary>
    /// 提示文本
    /// </summary>
    public Text tipsText;

    /// <summary>
    /// 显示时间
    /// </summary>
    public float showTime = 2;

    void Start()
    {
        Hide();
    }

    public void Show(string tips)
    {
        // Activating comes first because Unity cannot start a coroutine on an inactive object.
        // Stopping older timers gives each new tip the full showTime.
        Show();
        tipsText.text = tips;
        StopAllCoroutines();
        StartCoroutine(HideLater());
    }

    private IEnumerator HideLater()
    {
        yield return new WaitForSeconds(showTime);
        Hide();
    }
}
