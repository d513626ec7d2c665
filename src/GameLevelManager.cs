/*
 * Keeps the level groups in order. GetGroup gives the returned group this manager and its list
 * index as groupID, which GetLevel passes on to levels.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡管理器
/// </summary>
public class GameLevelManager : MonoBehaviour
{
    public List<GameLevelGroup> groups = new List<GameLevelGroup>();

    public int groupCount
    {
        get { return groups.Count; }
    }

    public GameLevelGroup GetGroup(int groupID)
    {
        GameLevelGroup group = groups[groupID];
        group.manager = this;
        group.groupID = groupID;
        return group;
    }
}
