/*
 * Turns a win count into a rank: each win is one star, and stars are spent on each stage's
 * starCount in list order. It returns the first stage that is unpaid, marked 0 or last, with the
 * stars left over.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对战段位管理器
/// </summary>
public class BattleStageManager : MonoBehaviour
{
    /// <summary>
    /// 按顺序排列的段位
    /// </summary>
    public List<BattleStage.Stage> stages = new List<BattleStage.Stage>();

    /// <summary>
    /// 每胜一场得一颗星，按顺序走过各段位，返回到达的段位和在该段位持有的星星
    /// </summary>
    public BattleStage.Stage GetStage(int winCount, ref int starCount)
    {
        starCount = winCount;
        for (int i = 0; i < stages.Count; i++)
        {
            BattleStage.Stage stage = stages[i];
            if (stage.starCount == 0 || starCount < stage.starCount || i == stages.Count - 1)
            {
                return stage;
            }
            starCount -= stage.starCount;
        }
        return null;
    }
}
