using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 对战匹配玩家界面UI
/// </summary>
public class UI_Battle_MatchPlayerUI : MonoBehaviour {
	//自己的头像
	public Image mPlayerIcon;
	//自己的昵称
	public Text mPlayerName;
	//匹配对方的头像
	public Image oPlayerIcon;
	//匹配对方的昵称
	public Text oPlayerName;

	//匹配时间
	public Text matchTimeText;
	//匹配菊花UI
	public GameObject matchingUI;

	/// <summary>
	/// Whole seconds, as passed in from UI_BattleUI.
	/// </summary>
	private int matchTime;

	/// <summary>
	/// The spinner starts hidden until Matching is called.
	/// </summary>
	void Start(){
		matchingUI.SetActive (false);
	}

	/// <summary>
	/// 设置匹配时间
	/// </summary>
	/// <param name="setTime">匹配时间</param>
	public void SetMatchTime(int setTime){
		matchTime = setTime;
		matchTimeText.text = Jun_Tools.TimeString (matchTime, 2);
	}

	/// <summary>
	/// 设置自己玩家信息
	/// </summary>
	/// <param name="data">自己的玩家数据</param>
	public void SetMPlayerData(ShootingPlayer data){
		mPlayerName.text = "我自己...";
	}

	/// <summary>
	/// 设置匹配的对方玩家信息
	/// </summary>
	/// <param name="data">匹配的对方玩家数据</param>
	public void SetOPlayerData(ShootingPlayer data) {
		oPlayerName.text = data.playerName;
	}


	public void Matching(){
		matchingUI.SetActive (true);
	}

	public void Matched(){
		matchingUI.SetActive (false);
	}
}
