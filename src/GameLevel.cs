/*
 * Holds one level's settings and its saved progress, kept in PlayerPrefs under keys built from the
 * manager's name and the level's group and level IDs. The manager and both IDs are hidden from the
 * Inspector. GameLevelManager.GetGroup and GameLevelGroup.GetLevel fill them in, and LoadData,
 * Unlock and Complete need them set before they can build a key. Complete raises the saved best
 * score and stars, then unlocks whatever level GetNextLevel returns.
 */
using UnityEngine;

/// <summary>
/// 关卡（挂在关卡预制体上）
/// </summary>
public class GameLevel : MonoBehaviour
{
    /// <summary>
    /// 击杀目标
    /// </summary>
    [System.Serializable]
    public class KillGoalData
    {
        /// <summary>
        /// 是否必须击中固定部位
        /// </summary>
        public bool isFixedOrgan;
        public ShootingTarget.Organ fixedOrgan;
        /// <summary>
        /// 需要击杀的数量
        /// </summary>
        public int killCount;
    }

    /// <summary>
    /// 要加载的场景
    /// </summary>
    public string loadSceneName = "Scene01";
    public ShootingGameMode gameMode;
    public ShootingGameGoalType goalType;
    /// <summary>
    /// 子弹数量
    /// </summary>
    public int bulletLimit = 5;
    /// <summary>
    /// 时间限制（秒），0为不限时
    /// </summary>
    public float timeLimit;
    /// <summary>
    /// 对战回合数
    /// </summary>
    public int roundCount;
    /// <summary>
    /// 一星、二星、三星所需分数
    /// </summary>
    public int[] starScores = new int[3];
    public KillGoalData killGoalData = new KillGoalData();
    /// <summary>
    /// 解锁前提关卡
    /// </summary>
    public GameLevel unlockPremise;
    /// <summary>
    /// 奖励金币
    /// </summary>
    public int rewardCoin;
    /// <summary>
    /// 奖励经验
    /// </summary>
    public int rewardExp;
    /// <summary>
    /// 风力
    /// </summary>
    public float wind;

    [HideInInspector]
    public GameLevelManager manager;
    [HideInInspector]
    public int myGroupID;
    [HideInInspector]
    public int levelID;

    [HideInInspector]
    public bool isUnlock;
    [HideInInspector]
    public int starCount;
    [HideInInspector]
    public int bestScore;

    private string GetKey(string dataName)
    {
        // Example: a manager named Levels, dataName LevelStar, group 1 and level 2 give
        // LevelsLevelStar:GroupID1LevelID2.
        return manager.name + dataName + ":GroupID" + myGroupID + "LevelID" + levelID;
    }

    /// <summary>
    /// 读取解锁、星级和最高分
    /// </summary>
    public void LoadData()
    {
        // Group 0 level 0 is unlocked without a saved key. Missing keys read as an empty string or
        // 0, so the level is locked, with no stars and a best score of 0.
        isUnlock = (myGroupID == 0 && levelID == 0) || PlayerPrefs.GetString(GetKey("LevelUnlock")) == "True";
        starCount = PlayerPrefs.GetInt(GetKey("LevelStar"));
        bestScore = PlayerPrefs.GetInt(GetKey("LevelBestScore"));
    }

    public int GetStarScore(int star)
    {
        return starScores[star - 1];
    }

    /// <summary>
    /// 本组的下一关，没有就是下一组的第一关，再没有为null
    /// </summary>
    public GameLevel GetNextLevel()
    {
        GameLevelGroup group = manager.GetGroup(myGroupID);
        // Example: in a group of 3 levels, level 2 falls through to level 0 of the next group. An
        // empty next group returns null without checking later groups.
        if (levelID + 1 < group.levelCount)
        {
            return group.GetLevel(levelID + 1);
        }
        if (myGroupID + 1 < manager.groupCount && manager.GetGroup(myGroupID + 1).levelCount > 0)
        {
            return manager.GetGroup(myGroupID + 1).GetLevel(0);
        }
        return null;
    }

    public void Unlock()
    {
        PlayerPrefs.SetString(GetKey("LevelUnlock"), "True");
        isUnlock = true;
    }

    /// <summary>
    /// 过关：保存最高分和星级，解锁下一关
    /// </summary>
    public void Complete(int score, int stars)
    {
        // Reloading first makes the maxima compare against the saved values. Example: with 300 and
        // 2 stars saved, Complete(250, 3) keeps 300 and raises stars to 3.
        LoadData();
        bestScore = Mathf.Max(bestScore, score);
        starCount = Mathf.Max(starCount, stars);
        PlayerPrefs.SetInt(GetKey("LevelBestScore"), bestScore);
        PlayerPrefs.SetInt(GetKey("LevelStar"), starCount);
        GameLevel nextLevel = GetNextLevel();
        if (nextLevel != null)
        {
            nextLevel.Unlock();
        }
    }
}
