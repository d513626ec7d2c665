/// <summary>
/// 子弹
/// </summary>
public class ShootingBullet : ShootingItem
{
    /// <summary>
    /// 风向阻力
    /// </summary>
    public ShootingPropertyValue windResistance = new ShootingPropertyValue("Wind Resistance");

    protected override string itemType
    {
        get { return "Bullet"; }
    }
}
