/// <summary>
/// 关卡目标类型
/// </summary>
public enum ShootingGameGoalType
{
    /// <summary>
    /// 得分
    /// </summary>
    Score,
    /// <summary>
    /// 击杀
    /// </summary>
    Kill,
}
