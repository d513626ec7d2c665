using System.Collections.Generic;

/// <summary>
/// 一次瞄准/射击命中的数据
/// </summary>
public class ShootingFireData
{
    /// <summary>
    /// 命中的环数，0为脱靶
    /// </summary>
    public int ring;
    /// <summary>
    /// 命中的目标
    /// </summary>
    public List<ShootingTarget> targets = new List<ShootingTarget>();
    /// <summary>
    /// 命中的部位
    /// </summary>
    public ShootingTarget.Organ organ = ShootingTarget.Organ.Body;
}
