using UnityEngine;

/// <summary>
/// 游戏道具，数量保存在 "BoosterCount" + 类型 下
/// </summary>
[System.Serializable]
public class ShootingGameBooster
{
    public enum BoosterType
    {
        /// <summary>
        /// 清除风力
        /// </summary>
        ClearWind,
        /// <summary>
        /// 最大倍镜
        /// </summary>
        MaxZoom,
        /// <summary>
        /// 双倍得分
        /// </summary>
        ScoreBouns,
    }

    public BoosterType type;
    public Sprite icon;
    /// <summary>
    /// 数量
    /// </summary>
    [HideInInspector]
    public int count;

    public void Load()
    {
        count = PlayerPrefs.GetInt("BoosterCount" + type);
    }

    public void ChangeCount(int change)
    {
        Load();
        count += change;
        PlayerPrefs.SetInt("BoosterCount" + type, count);
    }
}
