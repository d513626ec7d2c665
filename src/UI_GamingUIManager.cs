/*
 * Routes level end states to the result screens. Start subscribes to the GameController's status
 * event, or disables itself with an error when no controller exists. On LevelComplete the game UI
 * hides after 0.4 seconds and the complete screen shows 0.6 seconds later. On LevelLose the swap
 * happens at once.
 */
using UnityEngine;
using System.Collections;

public class UI_GamingUIManager : MonoBehaviour 
{
	
    void Start()
    {
        if(Jun_ComponentSingletonObject<GameController>.instance == null)
        {
            gameObject.SetActive(false);
            Debug.LogError("游戏控制器不存在！");
            return;
        }
        Jun_ComponentSingletonObject<GameController>.instance.onGameStatusChange += OnGameStatusChange;
    }

    /// <summary>
    /// 游戏状态改变
    /// </summary>
    /// <param name="changeStatus"></param>
    private void OnGameStatusChange(GameController.GameStatus changeStatus)
    {
        switch(changeStatus)
        {
            case GameController.GameStatus.LevelComplete:
                // For the HEIBAO game type with an HBCount under 10, the HbUiManager UI type is
                // set before the result screen appears; the loss branch runs the same check.
                if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO || ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO)
                {
                    if (ExternalAndroidController.Inter.HBCount < 10)
                    {
                        HbUiManager.Inter.HBUiType = HbUiManager.HbUiType.DAYOFGOLD;
                    }
                }
                StartCoroutine(LevelComplete());
                break;
            case GameController.GameStatus.LevelLose:
                if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO || ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO)
                {
                    if (ExternalAndroidController.Inter.HBCount < 10)
                    {
                        HbUiManager.Inter.HBUiType = HbUiManager.HbUiType.DAYOFGOLD;
                    }
                }

                Jun_ComponentSingletonObject<UI_GameUI>.instance.Hide();
                Jun_ComponentSingletonObject<UI_LevelLoseUI>.instance.Show();
                break;
        }
    }

    /// <summary>
    /// 过关
    /// </summary>
    /// <returns></returns>
    private IEnumerator LevelComplete()
    {
        // WaitForSeconds uses scaled time, so these delays stall while Time.timeScale is 0; in
        // normal time the complete screen appears 1.0 second after the status change.
        yield return new WaitForSeconds(0.4f);

        Jun_ComponentSingletonObject<UI_GameUI>.instance.Hide();

        yield return new WaitForSeconds(0.6f);
        Jun_ComponentSingletonObject<UI_LevelCompleteUI>.instance.Show();
    }
    
}
