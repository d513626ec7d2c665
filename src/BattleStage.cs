using UnityEngine;

/// <summary>
/// 对战段位
/// </summary>
public class BattleStage
{
    /// <summary>
    /// 段位
    /// </summary>
    [System.Serializable]
    public class Stage
    {
        public string name;
        public Sprite icon;
        /// <summary>
        /// 通过本段位所需星星数，0为最后一段，不设上限
        /// </summary>
        public int starCount;
    }
}
