/*
 * Holds one group's levels in list order. GetLevel stamps the level it returns with this group's
 * manager and ID, and with its list index as levelID.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡组
/// </summary>
[System.Serializable]
public class GameLevelGroup
{
    public List<GameLevel> levels = new List<GameLevel>();

    [System.NonSerialized]
    public GameLevelManager manager;
    [System.NonSerialized]
    public int groupID;

    public int levelCount
    {
        get { return levels.Count; }
    }

    /// <summary>
    /// 取关卡，并告诉它所属的管理器、组ID和关卡ID
    /// </summary>
    public GameLevel GetLevel(int levelID)
    {
        GameLevel level = levels[levelID];
        level.manager = manager;
        level.myGroupID = groupID;
        level.levelID = levelID;
        return level;
    }
}
