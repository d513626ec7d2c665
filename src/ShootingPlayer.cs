/*
 * Holds a battle player's display name and score. SetRandomName picks from the fixed names, since
 * the int Random.Range excludes its upper bound.
 */
using UnityEngine;

/// <summary>
/// 对战玩家
/// </summary>
public class ShootingPlayer
{
    private static readonly string[] randomNames = { "孤独的猎人", "神枪手", "老王", "小李飞刀", "夜行者", "山鹰", "Hunter", "Sniper" };

    public string playerName;
    /// <summary>
    /// 对战得分
    /// </summary>
    public int score;

    public void SetRandomName()
    {
        playerName = randomNames[Random.Range(0, randomNames.Length)];
    }
}
