/*
 * Tracks one player's aiming and firing. Aim stores the hit data passed in and switches to Aim,
 * which starts the timer that getAimValue turns into progress. Fire hands that data to the
 * GameController instance and returns to Idle. A disabled component ignores both.
 */
using UnityEngine;

/// <summary>
/// 玩家控制（瞄准和射击）
/// </summary>
public class ShootingPlayerController : Jun_ComponentSingletonObject<ShootingPlayerController>
{
    public enum PlayerGamingStatus
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle,
        /// <summary>
        /// 瞄准
        /// </summary>
        Aim,
    }

    public delegate void OnPlayerGamingStatusChange(PlayerGamingStatus changeStatus);
    public delegate void OnResetPlayer();

    /// <summary>
    /// 玩家状态改变
    /// </summary>
    public event OnPlayerGamingStatusChange onPlayerGamingStatusChange;
    /// <summary>
    /// 玩家重置
    /// </summary>
    public event OnResetPlayer onResetPlayer;

    /// <summary>
    /// 是否AI控制
    /// </summary>
    public bool isAIControl;

    /// <summary>
    /// 瞄准稳定所需时间
    /// </summary>
    public float aimTime = 1;

    /// <summary>
    /// 使用的瞄准镜
    /// </summary>
    [HideInInspector]
    public ShootingRedDot redDot;

    [HideInInspector]
    public bool useClearWind;
    [HideInInspector]
    public bool useMaxZoom;
    [HideInInspector]
    public bool useScoreBouns;

    /// <summary>
    /// 瞄准镜当前覆盖的命中数据
    /// </summary>
    public ShootingFireData fireData { get; private set; }

    private PlayerGamingStatus m_gamingStatus = PlayerGamingStatus.Idle;
    private float aimStartTime;

    public PlayerGamingStatus gamingStatus
    {
        get
        {
            return m_gamingStatus;
        }
        set
        {
            // Setting the current status again raises no event and leaves aimStartTime alone.
            if (m_gamingStatus == value)
            {
                return;
            }
            m_gamingStatus = value;
            aimStartTime = Time.time;
            if (onPlayerGamingStatusChange != null)
            {
                onPlayerGamingStatusChange(value);
            }
        }
    }

    /// <summary>
    /// 瞄准进度 0..1
    /// </summary>
    public float getAimValue
    {
        get
        {
            if (m_gamingStatus != PlayerGamingStatus.Aim)
            {
                return 0;
            }
            // Example: with aimTime 1, 0.4 seconds after aiming began this gives 0.4; after 2
            // seconds it stays 1.
            return Mathf.Clamp01((Time.time - aimStartTime) / aimTime);
        }
    }

    public override void Awake()
    {
        base.Awake();
        // base.Awake runs first so instance is set. redDot then starts as GameController's static
        // redDotPrefab.
        redDot = GameController.redDotPrefab;
    }

    /// <summary>
    /// 瞄准（命中数据由射线检测得到）
    /// </summary>
    public void Aim(ShootingFireData setFireData)
    {
        if (!enabled)
        {
            return;
        }
        fireData = setFireData;
        // If already aiming, the status does not change, so the timer keeps running while fireData
        // is swapped.
        gamingStatus = PlayerGamingStatus.Aim;
    }

    /// <summary>
    /// 开火
    /// </summary>
    public void Fire()
    {
        if (!enabled || m_gamingStatus != PlayerGamingStatus.Aim)
        {
            return;
        }
        // Copying before the status change keeps a handler that aims again from changing which
        // shot is passed on.
        ShootingFireData shot = fireData;
        gamingStatus = PlayerGamingStatus.Idle;
        Jun_ComponentSingletonObject<GameController>.instance.Fire(shot);
    }

    public void ResetPlayer()
    {
        fireData = null;
        // The status event fires only if the player was aiming, while onResetPlayer fires every
        // time.
        gamingStatus = PlayerGamingStatus.Idle;
        if (onResetPlayer != null)
        {
            onResetPlayer();
        }
    }
}
