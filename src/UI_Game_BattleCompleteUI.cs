/*
 * Fills the two name and score labels from GameController's static mPlayer and oPlayer. The values
 * are read only when Show runs, and this Show activates nothing itself.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 对战结果界面
/// </summary>
public class UI_Game_BattleCompleteUI : MonoBehaviour
{
    public Text mPlayerNameText;
    public Text mPlayerScoreText;
    public Text oPlayerNameText;
    public Text oPlayerScoreText;

    public void Show()
    {
        mPlayerNameText.text = GameController.mPlayer.playerName;
        mPlayerScoreText.text = GameController.mPlayer.score.ToString();
        oPlayerNameText.text = GameController.oPlayer.playerName;
        oPlayerScoreText.text = GameController.oPlayer.score.ToString();
    }
}
