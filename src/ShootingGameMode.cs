/// <summary>
/// 游戏模式
/// </summary>
public enum ShootingGameMode
{
    /// <summary>
    /// 关卡
    /// </summary>
    Levels,
    /// <summary>
    /// 对战
    /// </summary>
    Battle,
}
