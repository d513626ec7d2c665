/*
 * Shows how many rewarded-video claims are left for one reward type and how much each claim gives,
 * refreshed every frame. The claims left are 10 minus the count recorded in playerNewDayData. For
 * example, 3 gold claims used shows 7 left with X100, while the other types show X1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShowVideoBounsInfo : MonoBehaviour 
{
    public enum ShowType
    {
        Gold,
        Diamond,
        Moves,
        Energy,
    }

    /// <summary>
    /// 显示类型
    /// </summary>
    public ShowType showType = ShowType.Diamond;

    /// <summary>
    /// 显示剩余数量文本
    /// </summary>
    public Text countText;

    /// <summary>
    /// 能获得数量文本
    /// </summary>
    public Text getCountText;

    void Update()
    {
        int count = 0;
        int getCount = 0;
        switch (showType)
        {
            case ShowType.Gold:
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetGold;
                getCount = 100;
                break;
            case ShowType.Diamond:
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetDiamond;
                getCount = 1;
                break;
            case ShowType.Moves:
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetMoves;
                getCount = 1;
                break;
            case ShowType.Energy:
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetEnergy;
                getCount = 1;
                break;
        }
        // countText is optional and skipped when unassigned, but getCountText is always written.
        if (countText != null)
        {
            countText.text = count.ToString();
        }
        getCountText.text = "X" + getCount;
    }
}
