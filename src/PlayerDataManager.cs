/*
 * Holds player progress. Gold, battle win counts, level and experience live in PlayerPrefs and are
 * read or written on each access, so missing keys read as 0. The daily video counters are kept
 * only in memory. The instance is created on first access to inter.
 */
using UnityEngine;

/// <summary>
/// 玩家数据，保存在PlayerPrefs中
/// </summary>
public class PlayerDataManager
{
    /// <summary>
    /// 每日看视频领取的次数
    /// </summary>
    public class PlayerNewDayData
    {
        public int videoGetGold;
        public int videoGetDiamond;
        public int videoGetMoves;
        public int videoGetEnergy;
    }

    private static PlayerDataManager m_inter;

    public static PlayerDataManager inter
    {
        get
        {
            if (m_inter == null)
            {
                m_inter = new PlayerDataManager();
            }
            return m_inter;
        }
    }

    /// <summary>
    /// 金币
    /// </summary>
    public int gold
    {
        get { return PlayerPrefs.GetInt("PlayerGold"); }
        set { PlayerPrefs.SetInt("PlayerGold", value); }
    }

    /// <summary>
    /// 对战胜利次数
    /// </summary>
    public int winCount
    {
        get { return PlayerPrefs.GetInt("PlayerWinCount"); }
        set { PlayerPrefs.SetInt("PlayerWinCount", value); }
    }

    /// <summary>
    /// 上次显示时的对战胜利次数
    /// </summary>
    public int preWinCount
    {
        get { return PlayerPrefs.GetInt("PlayerPreWinCount"); }
        set { PlayerPrefs.SetInt("PlayerPreWinCount", value); }
    }

    /// <summary>
    /// [等级索引, 当前经验, 升级所需经验]
    /// </summary>
    public int[] playerLevelData
    {
        get
        {
            int level = PlayerPrefs.GetInt("PlayerLevel");
            // Example: level 2 with 50 experience gives {2, 50, 300}.
            return new int[] { level, PlayerPrefs.GetInt("PlayerExp"), GetLevelUpExp(level) };
        }
    }

    /// <summary>
    /// 今日数据，新的一天归零
    /// </summary>
    public PlayerNewDayData playerNewDayData
    {
        get
        {
            // Whenever isNewDay returns true, the counters are replaced with zeros before being
            // returned.
            if (ExternalAndroidController.isNewDay())
            {
                m_newDayData = new PlayerNewDayData();
            }
            return m_newDayData;
        }
    }
    private PlayerNewDayData m_newDayData = new PlayerNewDayData();

    /// <summary>
    /// 升到下一级所需经验
    /// </summary>
    public static int GetLevelUpExp(int level)
    {
        // Level 0 needs 100, level 2 needs 300.
        return 100 * (level + 1);
    }

    /// <summary>
    /// 增加经验，够了就升级
    /// </summary>
    public void AddExp(int exp)
    {
        int level = PlayerPrefs.GetInt("PlayerLevel");
        exp += PlayerPrefs.GetInt("PlayerExp");
        // Carries leftover experience across levels. Example: level 0 with 50 plus AddExp(180)
        // gives 230; minus 100 leaves level 1 with 130, below 200, so it stops. A negative amount
        // never lowers the level.
        while (exp >= GetLevelUpExp(level))
        {
            exp -= GetLevelUpExp(level);
            level++;
        }
        PlayerPrefs.SetInt("PlayerLevel", level);
        PlayerPrefs.SetInt("PlayerExp", exp);
    }
}
