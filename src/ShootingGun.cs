/// <summary>
/// 枪支
/// </summary>
public class ShootingGun : ShootingItem
{
    /// <summary>
    /// 威力
    /// </summary>
    public ShootingPropertyValue power = new ShootingPropertyValue("Power");

    protected override string itemType
    {
        get { return "Gun"; }
    }
}
