/*
 * Checks the Android bridge singleton and several small helpers against a fake Android object that
 * records each call as text. Each test starts from a fresh host in the Level scene.
 * ExternalAndroidController.Inter is built on first access, or rebuilt after the test destroys it,
 * and it reads PlayerPrefs at that moment, so the order of PlayerPrefs writes decides what it
 * sees. The rest of the file covers the once-per-day checks, the video bonus counter, ranking row
 * text, time formatting, the unlock cheat, the data wipe and the daily counter.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BridgeTests : GameTest
{
    [Fact]
    public void InitReadsAdSwitchAndPushAdsFollowTheScene()
    {
        // Reading Inter is what runs the init. The asserts below expect it to have called
        // AdSwitch(), set the game type and filled four first-open scenes.
        ExternalAndroidController android = ExternalAndroidController.Inter;
        Assert.True(Called("AdSwitch()"));
        Assert.Equal(ExternalAndroidController.GameType.SHENHEBAO, android.G_gameType);
        Assert.Equal(4, android.OnFirstOpenScenes.Count);
        Assert.True(android.FirstOpenGame);
        // FirstOpenGame is expected to clear within 1.2 seconds of game time, and no push ad call
        // is made while the menu is open.
        Host.Wait(1.2f);
        Assert.False(android.FirstOpenGame);
        Assert.False(Called("hidePushAd()") || Called("showPushAd()"));

        // Entering a hunt hides the push ad, and leaving through the pause menu back to the menu
        // shows it again.
        PlayHunt(1);
        Host.Wait(0.5f);
        Assert.True(Called("hidePushAd()"));
        Assert.False(Called("showPushAd()"));
        Host.Tap("Pause");
        Host.Tap("PauseMain");
        Host.Wait(0.5f);
        Assert.True(Called("showPushAd()"));
    }

    [Fact]
    public void BoughtAdRemovalClosesAdsAtInit()
    {
        Assert.False(Called("cancelAd_pay()"));
        // The flag must be written before the singleton is rebuilt, because the new instance reads
        // it at init. Destroying the old object lets the next Inter access create that new
        // instance.
        PlayerPrefs.SetInt("OnPayCancelAd", 1);
        UnityEngine.Object.Destroy(ExternalAndroidController.Inter.gameObject);
        ExternalAndroidController android = ExternalAndroidController.Inter;
        Assert.True(Called("cancelAd_pay()"));
        // With ad removal bought, the switch reads 0. Forcing it to 1 afterwards makes ObAd play
        // ad 0.
        Assert.Equal(0, android.GetAdSwitch);
        android.SetAdSwitch = 1;
        android.ObAd();
        Assert.True(Called("PlayAd(0)"));
    }

    [Fact]
    public void NewDayAndFirstOpenSceneAreTrueOnce()
    {
        // isNewDay answers true only once per day, so the second call is false. Rewinding the
        // AllDay key to yesterday's date, with the same leading slash, makes it true again.
        Assert.True(ExternalAndroidController.isNewDay());
        Assert.False(ExternalAndroidController.isNewDay());
        PlayerPrefs.SetString("AllDay", "/" + DateTime.Now.AddDays(-1).ToLongDateString());
        Assert.True(ExternalAndroidController.isNewDay());

        ExternalAndroidController android = ExternalAndroidController.Inter;
        // Scene 1 is not a first-open scene here. Scene 3 answers true before a hunt starts and
        // again right after it, then false on the very next query.
        Assert.False(android.GetOnFirstOpenScene(1));
        Assert.True(android.GetOnFirstOpenScene(3));
        PlayHunt(1);
        Assert.True(android.GetOnFirstOpenScene(3));
        Assert.False(android.GetOnFirstOpenScene(3));
    }

    [Fact]
    public void VideoBonusInfoCountsDownAndResetsOnNewDay()
    {
        // The component is built by hand with its two Text fields. After one Step, the gold type
        // shows 10 videos left at X100 each.
        UI_ShowVideoBounsInfo info = new GameObject("VideoBonus").AddComponent<UI_ShowVideoBounsInfo>();
        info.showType = UI_ShowVideoBounsInfo.ShowType.Gold;
        info.countText = new GameObject("Left").AddComponent<Text>();
        info.getCountText = new GameObject("Get").AddComponent<Text>();
        Host.Step();
        Assert.Equal("10", info.countText.text);
        Assert.Equal("X100", info.getCountText.text);
        // Three gold videos already taken give 10 − 3 = 7 left. Clearing AllDay makes the next
        // Step count as a new day, and the count returns to 10.
        PlayerDataManager.inter.playerNewDayData.videoGetGold = 3;
        Host.Step();
        Assert.Equal("7", info.countText.text);
        PlayerPrefs.SetString("AllDay", "");
        Host.Step();
        Assert.Equal("10", info.countText.text);
    }

    [Fact]
    public void RankingRowAndMatchTime()
    {
        UI_StageRanking_ItemUI row = new GameObject("Row").AddComponent<UI_StageRanking_ItemUI>();
        row.rankText = row.gameObject.AddComponent<Text>();
        row.nameText = new GameObject().AddComponent<Text>();
        row.stageText = new GameObject().AddComponent<Text>();
        row.starCountText = new GameObject().AddComponent<Text>();
        int stars = 0;
        // GetStage writes the stars within the stage through the ref argument. 9 wins gives the
        // third stage with 2 stars, and rank index 0 is shown as NO.1.
        row.SetStage(Find<BattleStageManager>("Stages").GetStage(9, ref stars), "老王", 0, stars);
        Assert.Equal(new[] { "NO.1", "老王", "黄金", "X2" }, new[] { row.rankText.text, row.nameText.text, row.stageText.text, row.starCountText.text });

        UI_Battle_MatchPlayerUI match = Find<UI_Battle_MatchPlayerUI>("Match");
        // 65 seconds is shown as 01:05. TimeString with 3 parts splits 3725 s into 1 h, 2 min and
        // 5 s.
        match.SetMatchTime(65);
        Assert.Equal("01:05", match.matchTimeText.text);
        Assert.Equal("01:02:05", Jun_Tools.TimeString(3725, 3));
    }

    [Fact]
    public void GetAllLevelDeleteAllPlayerPrefsAndDailyCount()
    {
        // One Step with GetAllLevel present sets gold to 999999 and unlocks levels, so Play
        // appears for the second level of the second group.
        new GameObject("Cheat").AddComponent<GetAllLevel>();
        Host.Step();
        Assert.Equal(999999, PlayerDataManager.inter.gold);
        Host.Tap("BattleTab");
        Host.Tap("HuntTab");
        Host.Tap("GroupButton(Clone)", 2);
        Host.Tap("LevelButton(Clone)", 2);
        Assert.True(Active("Play"));

        // DeleteAllData clears both the in-memory gold and the stored keys, so a read of an unlock
        // key afterwards returns the empty default.
        new GameObject("Data").AddComponent<DeleteAllPlayerPrefs>().DeleteAllData();
        Assert.Equal(0, PlayerDataManager.inter.gold);
        Assert.Equal("", PlayerPrefs.GetString("HunterLevelsManagerLevelUnlock:GroupID1LevelID1"));

        // AddCountByToday keeps its count under a key made from today's date, so it returns 1 and
        // then 2. Zeroing that key starts the count again at 1.
        Assert.Equal(1, HeiBaoDailyCount.AddCountByToday());
        Assert.Equal(2, HeiBaoDailyCount.AddCountByToday());
        PlayerPrefs.SetInt(DateTime.Today.ToString(), 0);
        Assert.Equal(1, HeiBaoDailyCount.AddCountByToday());
    }
}
