using UnityEngine;

/// <summary>
/// 射击物品（枪支、瞄准镜、子弹）的基类，解锁状态保存在 "Unlock" + 类型 + 两位ID 下
/// </summary>
public abstract class ShootingItem : MonoBehaviour
{
    /// <summary>
    /// 物品ID
    /// </summary>
    public int id;
    /// <summary>
    /// 图标
    /// </summary>
    public Sprite icon;
    /// <summary>
    /// 价格，0为免费
    /// </summary>
    public int price;
    /// <summary>
    /// 弹药库中展示的模型
    /// </summary>
    public GameObject uiModel;

    /// <summary>
    /// 是否解锁
    /// </summary>
    [HideInInspector]
    public bool isUnlock;

    /// <summary>
    /// 类型名：Gun、RedDot、Bullet
    /// </summary>
    protected abstract string itemType { get; }

    private string unlockKey
    {
        get { return "Unlock" + itemType + id.ToString("00"); }
    }

    public void Load()
    {
        isUnlock = price == 0 || PlayerPrefs.GetInt(unlockKey) == 1;
    }

    public void Unlock()
    {
        PlayerPrefs.SetInt(unlockKey, 1);
        isUnlock = true;
    }
}
