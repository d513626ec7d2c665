/// <summary>
/// 黑包界面管理
/// </summary>
public class HbUiManager
{
    public enum HbUiType
    {
        DAYOFGOLD,
    }

    private static HbUiManager inter;

    /// <summary>
    /// Created on first access; every later read returns that same instance, which holds which
    /// panel to pop up.
    /// </summary>
    public static HbUiManager Inter
    {
        get
        {
            if (inter == null)
            {
                inter = new HbUiManager();
            }
            return inter;
        }
    }

    /// <summary>
    /// 要弹出的界面
    /// </summary>
    public HbUiType HBUiType { get; set; }
}
