/*
 * Runs one play of the level held in the static prefab fields. Awake copies that level's limits
 * and rewards into gamingData. Update counts down timed levels, and each Fire call adds ring
 * score, counts kills, recomputes stars and may end the game. GameOver stops the player controller
 * and, on a win, pays coin and exp, calls gameLevel.Complete and counts a battle win. Setting
 * gameStatus raises onGameStatusChange for listeners.
 */
using UnityEngine;

/// <summary>
/// 游戏控制器：计分、击杀、子弹、时间、对战回合和关卡结束
/// </summary>
public class GameController : Jun_ComponentSingletonObject<GameController>
{
    public enum GameStatus
    {
        Gaming,
        LevelComplete,
        LevelLose,
    }

    /// <summary>
    /// 本局数据
    /// </summary>
    public class GamingData
    {
        public int gameScore;
        public int fireCount;
        public int curKillCount;
        public int maxKillCount;
        public int roundLeft;
        public int gameTimeLeft;
        public float gameTimeFloatLeft;
        public int starLevel;
        public int rewardCoin;
        public int rewardExp;
        public float wind;
    }

    public static GameLevel gameLevelPrefab;
    public static ShootingGun gunPrefab;
    public static ShootingRedDot redDotPrefab;
    public static ShootingBullet bulletPrefab;
    /// <summary>
    /// 对战中的自己和对手
    /// </summary>
    public static ShootingPlayer mPlayer;
    public static ShootingPlayer oPlayer;

    public delegate void OnGameStatusChange(GameStatus changeStatus);
    public event OnGameStatusChange onGameStatusChange;

    public GamingData gamingData = new GamingData();

    private GameStatus m_gameStatus = GameStatus.Gaming;

    public GameStatus gameStatus
    {
        get
        {
            return m_gameStatus;
        }
        set
        {
            m_gameStatus = value;
            if (onGameStatusChange != null)
            {
                onGameStatusChange(value);
            }
        }
    }

    public GameLevel gameLevel
    {
        get { return gameLevelPrefab; }
    }

    /// <summary>
    /// gameLevelPrefab must be set before this object wakes, and in battle mode mPlayer and oPlayer
    /// too. The whole-second time is rounded up, so a limit of 12.3 shows 13.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        gamingData.maxKillCount = gameLevel.killGoalData.killCount;
        gamingData.roundLeft = gameLevel.roundCount;
        gamingData.gameTimeFloatLeft = gameLevel.timeLimit;
        gamingData.gameTimeLeft = Mathf.CeilToInt(gameLevel.timeLimit);
        gamingData.rewardCoin = gameLevel.rewardCoin;
        gamingData.rewardExp = gameLevel.rewardExp;
        gamingData.wind = gameLevel.wind;
        if (gameLevel.gameMode == ShootingGameMode.Battle)
        {
            mPlayer.score = 0;
            oPlayer.score = 0;
        }
    }

    void Update()
    {
        // A limit of 0 means no clock. Leaving once the status is no longer Gaming keeps a
        // finished level from ending again every frame.
        if (m_gameStatus != GameStatus.Gaming || gameLevel.timeLimit <= 0)
        {
            return;
        }
        gamingData.gameTimeFloatLeft = Mathf.Max(0, gamingData.gameTimeFloatLeft - Time.deltaTime);
        // Rounding up keeps the display at 1 until the float reaches 0, e.g. 0.4 seconds left
        // shows 1.
        gamingData.gameTimeLeft = Mathf.CeilToInt(gamingData.gameTimeFloatLeft);
        if (gamingData.gameTimeFloatLeft <= 0)
        {
            OutOfBulletsOrTime();
        }
    }

    /// <summary>
    /// 本局清除风力
    /// </summary>
    public void ClearWind()
    {
        gamingData.wind = 0;
    }

    /// <summary>
    /// 玩家开了一枪
    /// </summary>
    public void Fire(ShootingFireData fireData)
    {
        if (m_gameStatus != GameStatus.Gaming)
        {
            return;
        }
        gamingData.fireCount++;
        // The score bonus doubles the ring, so ring 9 adds 18.
        gamingData.gameScore += Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useScoreBouns ? fireData.ring * 2 : fireData.ring;
        if (gameLevel.goalType == ShootingGameGoalType.Kill)
        {
            // Every target in the shot counts as one kill, unless the level fixes an organ and the
            // shot's organ differs.
            foreach (ShootingTarget target in fireData.targets)
            {
                if (!gameLevel.killGoalData.isFixedOrgan || fireData.organ == gameLevel.killGoalData.fixedOrgan)
                {
                    gamingData.curKillCount++;
                }
            }
        }
        // Stars are recounted from zero after each shot, as the number of the three thresholds the
        // score has reached. With thresholds 10, 20 and 25, a score of 22 gives 2.
        gamingData.starLevel = 0;
        for (int i = 1; i <= 3; i++)
        {
            if (gamingData.gameScore >= gameLevel.GetStarScore(i))
            {
                gamingData.starLevel++;
            }
        }

        if (gameLevel.gameMode == ShootingGameMode.Battle)
        {
            // 对手跟着开一枪
            mPlayer.score = gamingData.gameScore;
            // Random.Range with int bounds excludes the maximum, so the opponent gains 0 to 10
            // points per shot.
            oPlayer.score += Random.Range(0, 11);
            gamingData.roundLeft--;
            if (gamingData.roundLeft <= 0)
            {
                // A tie counts as a loss, since only a strictly higher score wins.
                GameOver(mPlayer.score > oPlayer.score);
                return;
            }
        }
        // This runs after the battle check, so a battle's last round decides the result first. A
        // kill level ends in a win on the shot that meets the target, even with bullets left.
        if (gameLevel.goalType == ShootingGameGoalType.Kill && gamingData.curKillCount >= gamingData.maxKillCount)
        {
            GameOver(true);
            return;
        }
        // With a limit of 3, the third shot ends the level here: a score level passes with at
        // least one star, and a kill level that got this far loses.
        if (gamingData.fireCount >= gameLevel.bulletLimit)
        {
            OutOfBulletsOrTime();
        }
    }

    /// <summary>
    /// 子弹或时间用完：得分关卡有一星即过关，否则失败
    /// </summary>
    private void OutOfBulletsOrTime()
    {
        GameOver(gameLevel.goalType == ShootingGameGoalType.Score && gamingData.starLevel >= 1);
    }

    private void GameOver(bool win)
    {
        // The controller is disabled on both outcomes, so no shot lands after the end.
        Jun_ComponentSingletonObject<ShootingPlayerController>.instance.enabled = false;
        if (!win)
        {
            gameStatus = GameStatus.LevelLose;
            return;
        }
        PlayerDataManager.inter.gold += gamingData.rewardCoin;
        PlayerDataManager.inter.AddExp(gamingData.rewardExp);
        gameLevel.Complete(gamingData.gameScore, gamingData.starLevel);
        if (gameLevel.gameMode == ShootingGameMode.Battle)
        {
            PlayerDataManager.inter.winCount++;
        }
        // The status is set last, so listeners see the gold, exp and level result already updated.
        gameStatus = GameStatus.LevelComplete;
    }
}
