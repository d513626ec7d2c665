/*
 * Runs the pre-battle screen: it shows the player's rank stage and stars from the win count, and
 * plays out a simulated matchmaking sequence once the battle button is pressed. SetStatus records
 * the change time and does each state's entry work, and Update advances Login, Connected,
 * MatchPlayer, Matched, InitData and LoadScene in turn, waiting a random 1 to 6 seconds in
 * MatchPlayer and 1 second in Matched. Both players are local ShootingPlayer objects with random
 * names, stored in GameController before the level scene loads. Cancel returns to Wait, where
 * Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 对战未开始界面
/// </summary>
public class UI_BattleUI : Jun_ComponentSingletonObject<UI_BattleUI> {
	public enum BattleStatus{
		//等待状态
		Wait,
		//登陆状态
		Login,
		//链接到服务器状态
		Connected,
		//玩家匹配中的状态
		MatchPlayer,
		//匹配完成的状态
		Matched,
		//初始化数据状态
		InitData,
		//加载场景的状态
		LoadScene
	}

	//关卡管理器
	public GameLevelManager levelManager;
	//匹配玩家界面
	public UI_Battle_MatchPlayerUI matchUI; 
	//取消匹配按钮
	public GUI_Button cancelConnectButton;
	//战斗按钮
	public GUI_Button battleButton;

	//当前状态
	public BattleStatus status;
	//当前战斗级别
	public GameLevel gameLevel;
	//匹配时间
	private float matchTime;
	//状态改变时间
	private float statusChangeTimeNote;

	//战斗排名图标
	public Image stageImage;
	//玩家当前星星个数UI
	public Text starCountText; 
	//战斗名称
	public Text stageName; 
	//玩家当前星星
	public GameObject star; 
	//战斗星星根
	public Transform starRoot; 
	//战斗关卡管理器
	public BattleStageManager battleStageManager; 
	
	private List<GameObject>stars = new List<GameObject>();

	//匹配等待时间
	private float waitMatchTime = 1;

	//设置当前状态
	private void SetStatus(BattleStatus setStatus){
		// The time of the change is the reference point for the timed waits in Update.
		statusChangeTimeNote = Time.time;
		switch (setStatus) {
		case BattleStatus.Wait:
			matchUI.gameObject.SetActive (false);
			break;
		case BattleStatus.Login:
			break;
		case BattleStatus.MatchPlayer:
			matchUI.gameObject.SetActive (true);
			matchUI.Matching ();
			// Float Random.Range, so the wait can be any value from 1 to 6 seconds.
			waitMatchTime = Random.Range (1f, 6f);
			ShootingPlayer m = new ShootingPlayer ();
			m.SetRandomName ();
			GameController.mPlayer = m;
			matchUI.SetMPlayerData (m);
			break;
		case BattleStatus.Matched:
			ShootingPlayer o = new ShootingPlayer ();
			o.SetRandomName ();
			GameController.oPlayer = o;
			matchUI.SetOPlayerData (o);
			matchUI.Matched ();
			break;
		case BattleStatus.InitData:
			break;
		case BattleStatus.LoadScene:
			SceneManager.LoadScene (gameLevel.loadSceneName);
			break;
		}
		// status is assigned after the entry work, so Update acts on the new state from the next
		// frame.
		status = setStatus;
	}

	void Start () {
		// The template star is pool entry 0; further stars are cloned under starRoot as needed.
		stars.Add (star);
		cancelConnectButton.SetNewListener (cancelConnectButton_OnClick);
		battleButton.SetNewListener (BattleButton_OnClick);
		int preWinCount = PlayerDataManager.inter.preWinCount;
		int nowWinCount = PlayerDataManager.inter.winCount;
		int nowStarCount = 0;
		BattleStage.Stage nowStage = battleStageManager.GetStage (nowWinCount,ref nowStarCount);
		stageImage.sprite = nowStage.icon;
		stageName.text = nowStage.name;
		if (nowStage.starCount > 0) {
			starCountText.gameObject.SetActive (false);
			// Stars below nowStarCount are coloured and the rest grayed: for a stage with 3 star
			// slots and nowStarCount 2, stars 0 and 1 are coloured and star 2 is gray. Stages with
			// no star slots show a count text such as "X5" instead.
			for (int i = 0; i < nowStage.starCount; i++) {
				if (i >= stars.Count) {
					stars.Add (GameObject.Instantiate (star, starRoot));
				}
				if (i < nowStarCount) {
					stars [i].GetComponent<GUI_Materials> ().CancelGrayShader ();
				} else {
					stars [i].GetComponent<GUI_Materials> ().SetGrayShader ();
				}
			}
		} else {
			starCountText.gameObject.SetActive (true);
			starCountText.text = "X" + nowStarCount;
		}
		// Storing the new win count means the next Start sees no change.
		if (preWinCount != nowWinCount) {
			PlayerDataManager.inter.preWinCount = nowWinCount;
			battleStageManager.GetStage (preWinCount, ref nowStarCount);
		}
	}

	// Update is called once per frame
	void Update () {
		switch (status) {
		case BattleStatus.Login:
			SetStatus (BattleStatus.Connected);
			matchUI.gameObject.SetActive (true);
			break;
		case BattleStatus.Connected:
			SetStatus (BattleStatus.MatchPlayer);
			break;
		case BattleStatus.MatchPlayer:
			// Elapsed seconds are truncated for display, so 2.7 s shows as 2.
			matchTime = Time.time - statusChangeTimeNote;
			if (Time.time - statusChangeTimeNote >= waitMatchTime) {
				SetStatus (BattleStatus.Matched);
			}
			matchUI.SetMatchTime ((int)matchTime);
			break;
		case BattleStatus.Matched:
			if (Time.time - statusChangeTimeNote >= 1f) {
				SetStatus (BattleStatus.InitData);
			}
			break;
		case BattleStatus.InitData:
			SetStatus (BattleStatus.LoadScene);
			break;
		case BattleStatus.LoadScene:
			break;
		}
	}

	#region 回调
	/// <summary>
	/// 点击战斗按钮的调用
	/// </summary>
	void BattleButton_OnClick(GameObject go){
        // Matchmaking starts only when this PlayerPrefs flag is 1; otherwise the request goes by
        // SendMessage to the scene object named HBManager, which must exist and handle OnPaiWei.
        if (PlayerPrefs.GetInt("KaiQiPaiWei") == 1)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Debug.Log("The network is not available,Please check your network settings！");
                return;
            }
            // The level is handed to GameController before matchmaking starts; the LoadScene state
            // later loads gameLevel's scene.
            GameController.gameLevelPrefab = gameLevel;
            SetStatus(BattleStatus.Login);
        }
        else
        {
            GameObject.Find("HBManager").SendMessage("OnPaiWei");
        }
    }

	/// <summary>
	/// 点击关卡Icon按钮回调
	/// </summary>
	void LevelIcon_OnClick(GameObject go){
		// Same network check as the battle button, but matchmaking starts without setting
		// GameController.gameLevelPrefab or checking the PlayerPrefs flag.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log ("The network is not available,Please check your network settings！");
			return;
		}
	    SetStatus (BattleStatus.Login);
	}

	/// <summary>
	/// 点击取消链接按钮回调
	/// </summary>
	void cancelConnectButton_OnClick(GameObject go){
		SetStatus (BattleStatus.Wait);
	}

	#endregion

	public override void Hide ()
	{
		base.Hide ();
		matchUI.gameObject.SetActive (false);
	}
}
