/*
 * Shows the aiming overlay for the ShootingPlayerController found in a parent object. Start
 * subscribes to its status and reset events and hides the overlay. The overlay appears when a
 * human-controlled player enters Aim and hides on any other status or on reset. Each frame, while
 * the aim fill is active, it copies the aim progress and sizes the red dot from the controller's
 * relative size and this rect. While aiming it also writes a target label that depends on the
 * level's goal type.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 红色瞄准点UI
/// </summary>
public class UI_RedDotUI : MonoBehaviour 
{
    public GameObject ui;
    /// <summary>
    /// 瞄准时间
    /// </summary>
    public Image slider;

    /// <summary>
    /// 目标文本
    /// </summary>
    public Text targetNameText;

    public RectTransform redDot;

    /// <summary>
    /// 玩家控制
    /// </summary>
    private ShootingPlayerController playerController;
    /// <summary>
    /// RectTransform
    /// </summary>
    private RectTransform m_rect;

    /// <summary>
    /// 屏幕size
    /// </summary>
    private Vector2 screenSize;

	void Start () 
    {
        m_rect = GetComponent<RectTransform>();
        playerController = GetComponentInParent<ShootingPlayerController>();
        playerController.onPlayerGamingStatusChange += OnPlayerGamingStatusChange;
        playerController.onResetPlayer += OnPlayerReset;
        // Stays hidden until the first Aim status arrives.
        ui.SetActive(false);
	}
	
	void Update () 
    {
        if(playerController == null)
        {
            return;
        }

        if (slider.gameObject.activeSelf)
        {
            slider.fillAmount = playerController.getAimValue;
            screenSize = new Vector2(m_rect.rect.width, m_rect.rect.height);
            // uSize and vSize are fractions of this rect's size; a 1920 by 1080 rect with 0.05 and
            // 0.1 gives a 96 by 108 dot.
            redDot.sizeDelta = new Vector2(screenSize.x * playerController.redDot.uSize, screenSize.y * playerController.redDot.vSize);
        }

        // The label is cleared whenever the player is not aiming or no GameController exists.
        if(playerController.gamingStatus == ShootingPlayerController.PlayerGamingStatus.Aim && Jun_ComponentSingletonObject<GameController>.instance != null)
        {
            switch (Jun_ComponentSingletonObject<GameController>.instance.gameLevel.goalType)
            {
                case ShootingGameGoalType.Score:
                    
                    // Score goals show the ring value with the 点 suffix, or nothing for ring 0 or
                    // below, and battle mode always clears it. A null fireData leaves the previous
                    // text.
                    if (playerController.fireData != null)
                    {
                        if (playerController.fireData.ring > 0)
                        {
                            targetNameText.text = playerController.fireData.ring + "点";
                        }
                        else
                        {
                            targetNameText.text = string.Empty;
                        }
                        if(Jun_ComponentSingletonObject<GameController>.instance.gameLevel.gameMode == ShootingGameMode.Battle)
                        {
                            targetNameText.text = string.Empty;
                        }
                    }
                    break;
                case ShootingGameGoalType.Kill:
                    if (playerController.fireData != null)
                    {
                        // Kill goals show the name of the first target in fireData, or nothing
                        // when the list is empty.
                        if (playerController.fireData.targets.Count > 0)
                        {
                            ShootingTarget curTarget = playerController.fireData.targets[0];
                            targetNameText.text = curTarget.name;

                        }
                        else
                        {
                            targetNameText.text = string.Empty;
                        }
                    }
                    break;
            }
        }
        else
        {
            targetNameText.text = string.Empty;
        }
	}

    /// <summary>
    /// 玩家游戏状态改变
    /// </summary>
    /// <param name="changeStatus"></param>
    private void OnPlayerGamingStatusChange(ShootingPlayerController.PlayerGamingStatus changeStatus)
    {
        if(changeStatus == ShootingPlayerController.PlayerGamingStatus.Aim)
        {
            // AI-controlled players never get the overlay on Aim.
            if(!playerController.isAIControl)
            {
                ui.SetActive(true);
            }
        }
        else
        {
            ui.SetActive(false);
        }
    }

    private void OnPlayerReset()
    {
        ui.SetActive(false);
    }
}
