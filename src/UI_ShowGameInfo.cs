/*
 * Binds one Text to a single GameController value chosen by infoType. Start writes it once, and
 * when once is false Update rewrites it every frame. ShowInfo does nothing when no GameController
 * instance exists, so the text keeps whatever it held.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShowGameInfo : MonoBehaviour 
{
    public enum InfoType
    {
        /// <summary>
        /// 子弹
        /// </summary>
        Bullet,
        /// <summary>
        /// 分数
        /// </summary>
        Score,
        /// <summary>
        /// 最好的分数
        /// </summary>
        BestScore,
        /// <summary>
        /// 回合剩余数
        /// </summary>
        RoundLeft,
        /// <summary>
        /// 时间剩余
        /// </summary>
        TimeLeft,
        /// <summary>
        /// 时间剩余浮点
        /// </summary>
        TimeFloatLeft,
        /// <summary>
        /// 奖励金币数
        /// </summary>
        RewardCoin,
        /// <summary>
        /// 击杀记录
        /// </summary>
        KillInfo,
        /// <summary>
        /// 奖励经验
        /// </summary>
        RewardExp,
    }
    /// <summary>
    /// 信息类型
    /// </summary>
    public InfoType infoType;
    /// <summary>
    /// 参考UI文本
    /// </summary>
    public Text text;

    /// <summary>
    /// 只显示一次？
    /// </summary>
    public bool once;

    void Start()
    {
        ShowInfo();
    }

    void Update()
    {
        if(!once)
        {
            ShowInfo();
        }
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    public void ShowInfo()
    {
        if(Jun_ComponentSingletonObject<GameController>.instance == null)
        {
            return;
        }
        switch(infoType)
        {
            case InfoType.Bullet:
                // Bullets left is the level's limit minus shots fired, so a limit of 10 after 3
                // shots shows 7; lowering fireCount raises this value.
                text.text = (Jun_ComponentSingletonObject<GameController>.instance.gameLevel.bulletLimit - Jun_ComponentSingletonObject<GameController>.instance.gamingData.fireCount).ToString();
                break;
            case InfoType.Score:
                text.text = Jun_ComponentSingletonObject<GameController>.instance.gamingData.gameScore.ToString();
                break;
            case InfoType.BestScore:
                text.text = Jun_ComponentSingletonObject<GameController>.instance.gameLevel.bestScore.ToString();
                break;
            case InfoType.RoundLeft:
                text.text = Jun_ComponentSingletonObject<GameController>.instance.gamingData.roundLeft.ToString();
                break;
            case InfoType.TimeLeft:
                text.text = Jun_ComponentSingletonObject<GameController>.instance.gamingData.gameTimeLeft.ToString();
                break;
            case InfoType.TimeFloatLeft:
                // Two decimal places, so 12.5 seconds shows as 12.50.
                text.text = Jun_ComponentSingletonObject<GameController>.instance.gamingData.gameTimeFloatLeft.ToString("0.00");
                break;
            case InfoType.RewardCoin:
                // Coin and experience rewards are prefixed with X, for example X50.
                text.text = "X" + Jun_ComponentSingletonObject<GameController>.instance.gamingData.rewardCoin.ToString();
                break;
            case InfoType.KillInfo:
                string organText = string.Empty;
                // The organ name gets a trailing space so an unmatched name stays apart from the
                // kill text. Head and Lung are replaced by their own words with no space; with a
                // Head goal and 2 of 5 kills the text is 爆头击杀:2/5. With no fixed organ the prefix
                // is empty.
                if(Jun_ComponentSingletonObject<GameController>.instance.gameLevel.killGoalData.isFixedOrgan)
                {
                    organText = Jun_ComponentSingletonObject<GameController>.instance.gameLevel.killGoalData.fixedOrgan.ToString();
                    organText += " ";
                }
                switch (organText)
                {
                    case "Head ":
                        organText = "爆头";
                        break;
                    case "Lung ":
                        organText = "命中肺部";
                        break;
                }
                text.text = organText + "击杀:" + Jun_ComponentSingletonObject<GameController>.instance.gamingData.curKillCount + "/" + Jun_ComponentSingletonObject<GameController>.instance.gamingData.maxKillCount;
                break;
            case InfoType.RewardExp:
                text.text = "X" + Jun_ComponentSingletonObject<GameController>.instance.gamingData.rewardExp;
                break;
        }
    }
}
