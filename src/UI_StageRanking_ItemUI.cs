using UnityEngine;
using UnityEngine.UI;

public class UI_StageRanking_ItemUI : MonoBehaviour 
{
    public Text rankText;
    public Text nameText;
    public Text stageText;
    public Text starCountText;

    /// <summary>
    /// Fills one ranking row. rank is zero-based, so rank 0 shows as NO.1, and the star count is
    /// shown as X followed by the number.
    /// </summary>
    public void SetStage(BattleStage.Stage setStage,string playerName, int rank,int starCount)
    {
        rankText.text = "NO." + (rank + 1);
        nameText.text = playerName;
        stageText.text = setStage.name;
        starCountText.text = "X" + starCount;
    }
}
