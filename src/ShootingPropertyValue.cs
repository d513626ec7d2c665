using UnityEngine;

/// <summary>
/// 射击物品的属性值
/// </summary>
[System.Serializable]
public class ShootingPropertyValue
{
    /// <summary>
    /// 属性名：Power、Zoom、Wind Resistance
    /// </summary>
    public string name;
    public float value;
    public Sprite icon;

    public ShootingPropertyValue(string name)
    {
        this.name = name;
    }
}
