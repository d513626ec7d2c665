/// <summary>
/// 瞄准镜
/// </summary>
public class ShootingRedDot : ShootingItem
{
    /// <summary>
    /// 放大倍数
    /// </summary>
    public ShootingPropertyValue zoom = new ShootingPropertyValue("Zoom");
    /// <summary>
    /// 红点宽度，占屏幕的比例
    /// </summary>
    public float uSize = 0.02f;
    /// <summary>
    /// 红点高度，占屏幕的比例
    /// </summary>
    public float vSize = 0.02f;

    protected override string itemType
    {
        get { return "RedDot"; }
    }
}
