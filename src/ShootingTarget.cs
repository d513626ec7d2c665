using UnityEngine;

/// <summary>
/// 射击目标（猎物）
/// </summary>
public class ShootingTarget : MonoBehaviour
{
    /// <summary>
    /// 身体部位
    /// </summary>
    public enum Organ
    {
        Head,
        Lung,
        Heart,
        Body,
    }
}
