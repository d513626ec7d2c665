/*
 * Plays hunt levels end to end with aim and fire, and checks the win and loss screens, rewards,
 * the continue-by-video path, boosters, pause, the level purchase panel, the aim dot and the HUD.
 * Each test enters play through PlayHunt, which plays the hunt purchase answer first. Several
 * tests add GetAllLevel beforehand so that later levels can be picked. Shoot aims at a ring and
 * fires once per value, so each value spends one bullet.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void WinShowsCompleteScreenAfterDelayAndKeepsRewards()
    {
        // Level 1 has three bullets. Two shots leave 1, and the third brings the total to 30
        // against 25, which ends the level. The status changes at once, but the complete screen
        // appears only after a second.
        PlayHunt(1);
        Assert.Equal("Scene01", Scene);
        Shoot(10, 10);
        Assert.Equal("1", Host.Text("BulletInfo"));
        Shoot(10);
        Assert.Equal(GameController.GameStatus.LevelComplete, Game.gameStatus);
        Assert.False(Active("LevelComplete"));
        Host.Wait(1);
        Assert.True(Active("LevelComplete"));
        Assert.Equal("30/25", Host.Text("ResultScore"));
        Assert.Contains("Audio: plays level complete", log.ToString());
        Assert.Equal("3 stars", Find<UnityEngine.UI.Image>("StarLevel").sprite.name);
        // Three stars pay 500 gold, and the level gives 60 exp, so the stored data is level 0 with
        // 60 of 100. Back in the menu the new gold shows and level 2 can be played.
        Assert.Equal("X500", Host.Text("RewardCoinInfo"));
        Assert.Equal(500, PlayerDataManager.inter.gold);
        Assert.Equal(new[] { 0, 60, 100 }, PlayerDataManager.inter.playerLevelData);
        Host.Tap("Main");
        Assert.Equal("Level", Scene);
        Assert.Equal("500", Host.Text("Gold"));
        Host.Tap("LevelButton(Clone)", 2);
        Assert.True(Active("Play"));
        Assert.Equal("关卡:2", Host.Text("LevelInfo"));
    }

    [Fact]
    public void LossShowsLoseScreenThenRestartAndMain()
    {
        // Three 3-ring shots make 9, which loses: the lose screen opens and the player controller
        // is disabled. A further aim and fire adds nothing, so the score stays 9.
        PlayHunt(1);
        Shoot(3, 3, 3);
        Assert.True(Active("LevelLose"));
        Assert.Contains("Audio: plays level lose", log.ToString());
        Assert.False(Active("GameUI") || Active("GameOver"));
        Assert.False(Jun_ComponentSingletonObject<ShootingPlayerController>.instance.enabled);
        Host.Aim(10);
        Host.Fire();
        Assert.Equal(9, Game.gamingData.gameScore);
        // LoseRestart reloads the same level with three bullets. Losing again and leaving to the
        // menu gives no gold.
        Host.Tap("LoseRestart");
        Assert.Equal("Scene01", Scene);
        Assert.Equal("3", Host.Text("BulletInfo"));
        Assert.False(Active("LevelLose"));
        Shoot(0, 0, 0);
        Host.Tap("LoseMain");
        Assert.Equal("Level", Scene);
        Assert.Equal(0, PlayerDataManager.inter.gold);
    }

    [Fact]
    public void WatchVideoGivesTwoShotsBackThenGameOver()
    {
        // WatchVideo closes the lose screen and gives two bullets back. Spending both loses again,
        // this time with the GameOver panel shown as well.
        PlayHunt(1);
        Shoot(3, 3, 3);
        Host.Tap("WatchVideo");
        Assert.False(Active("LevelLose"));
        Assert.True(Active("GameUI"));
        Assert.Equal("2", Host.Text("BulletInfo"));
        Shoot(0);
        Assert.Equal("1", Host.Text("BulletInfo"));
        Shoot(0);
        Assert.True(Active("LevelLose") && Active("GameOver"));
    }

    [Fact]
    public void BoostersWorkOnceAndAskForMoreWhenNoneLeft()
    {
        // With no boosters owned, ClearWind is grey and shows no count. Tapping it records a code
        // 9 payment, and the wind stays at 3.
        PlayHunt(1);
        Assert.Equal("Gray", Find<Image>("ClearWind").material.name);
        Assert.False(Active("Count"));
        Host.Tap("ClearWind");
        Assert.True(Called("offical_pay(9)"));
        Assert.Equal(3f, Game.gamingData.wind);

        // Paid 9 gives one of each booster, so after a Step the count reads 1 and the grey
        // material is gone. Using all three zeroes the wind, turns on max zoom, stores 0 for each
        // count and records no Android call.
        Paid("9");
        Host.Step();
        Assert.Equal("1", Host.Text("CountText"));
        Assert.Null(Find<Image>("ClearWind").material);
        AndroidJavaObject.calls.Clear();
        Host.Tap("ClearWind");
        Host.Tap("MaxZoom");
        Host.Tap("ScoreBouns");
        Assert.Equal(0f, Game.gamingData.wind);
        Assert.True(Jun_ComponentSingletonObject<ShootingPlayerController>.instance.useMaxZoom);
        Assert.Equal(new[] { 0, 0, 0 }, Prefs("BoosterCountClearWind", "BoosterCountMaxZoom", "BoosterCountScoreBouns"));
        Assert.NotNull(Find<Image>("ScoreBouns").material);
        Assert.Empty(AndroidJavaObject.calls);
        // A 5-ring shot shows 10 because the score bonus doubles it. Once used up, ScoreBouns asks
        // for payment again.
        Shoot(5);
        Assert.Equal("10", Host.Text("ScoreInfo"));
        Host.Tap("ScoreBouns");
        Assert.True(Called("offical_pay(9)"));

        // Startgo rereads the stored count, so writing 1 to MaxZoom's key makes the booster usable
        // again without a payment call.
        PlayerPrefs.SetInt("BoosterCountMaxZoom", 1);
        Find<UI_GameUI_GameBoosterUI>("MaxZoom").Startgo();
        Assert.Null(Find<Image>("MaxZoom").material);
        AndroidJavaObject.calls.Clear();
        Host.Tap("MaxZoom");
        Assert.Empty(AndroidJavaObject.calls);
    }

    [Fact]
    public void PauseFreezesTimeAndContinueResumes()
    {
        // Level 4 is timed. The 30 stays frozen while paused with timeScale 0, then drops by 2
        // over 2 seconds after Continue. Leaving through PauseMain must put timeScale back to 1.
        new GameObject("Cheat").AddComponent<GetAllLevel>();
        PlayHunt(4);
        Assert.Equal("30", Host.Text("TimeLeftInfo"));
        Host.Tap("Pause");
        Assert.True(Active("PauseUI"));
        Assert.Equal(0f, Time.timeScale);
        Host.Wait(5);
        Assert.Equal("30", Host.Text("TimeLeftInfo"));
        Host.Tap("Continue");
        Assert.False(Active("PauseUI"));
        Host.Wait(2);
        Assert.Equal("28", Host.Text("TimeLeftInfo"));
        Host.Tap("Pause");
        Host.Tap("PauseMain");
        Assert.Equal("Level", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelPurchasePanelStopsTheSixthLevel()
    {
        // After winning level 5, Next opens the level purchase panel. Pay12 only records the call
        // and Cancel closes the panel. After a second win, Paid 12 closes it, so Next enters
        // Forest6 with five bullets, and winning that level makes Next cross the group end to
        // Mountain1.
        new GameObject("Cheat").AddComponent<GetAllLevel>();
        PlayHunt(5);
        Shoot(10, 10, 10, 10, 10);
        Host.Wait(1);
        Host.Tap("Next");
        Assert.True(Active("OpenLevel") && Active("bg"));
        Host.Tap("Pay12");
        Assert.True(Called("offical_pay(12)"));
        Host.Tap("Cancel");
        Assert.False(Active("OpenLevel") || Active("bg"));
        Host.Tap("Restart");
        Assert.Equal("Forest5", Game.gameLevel.name);
        Shoot(10, 10, 10, 10, 10);
        Host.Wait(1);
        Host.Tap("Next");
        Paid("12");
        Assert.False(Active("OpenLevel"));
        Host.Tap("Next");
        Assert.Equal("Forest6", Game.gameLevel.name);
        Assert.Equal("5", Host.Text("BulletInfo"));
        Assert.False(Active("LevelComplete"));
        Shoot(10, 10, 10, 10, 10);
        Host.Wait(1);
        Host.Tap("Next");
        Assert.Equal("Mountain1", Game.gameLevel.name);
        Assert.Equal("Scene01", Scene);
    }

    [Fact]
    public void AimDotShowsRingOrTargetAndHides()
    {
        // Aiming shows the aim UI with the ring label. After half a second the aim timer is
        // between half and three quarters full, and the red dot is 2% of the 1920 width. Firing
        // hides the UI and clears the label.
        new GameObject("Cheat").AddComponent<GetAllLevel>();
        PlayHunt(1);
        Assert.False(Active("AimUI"));
        Host.Aim(7);
        Assert.True(Active("AimUI"));
        Assert.Equal("7点", Host.Text("TargetName"));
        Host.Wait(0.5f);
        Assert.InRange(Find<Image>("AimTime").fillAmount, 0.5f, 0.75f);
        Assert.Equal(1920 * 0.02f, ((RectTransform)Find<Image>("RedDot").transform).sizeDelta.x, 3);
        Host.Fire();
        Assert.False(Active("AimUI"));
        Assert.Equal("", Host.Text("TargetName"));

        Host.Tap("Pause");
        Host.Tap("PauseMain");
        // In level 2, aiming at an animal shows its name, and the wind booster is not shown.
        PlayHunt(2);
        Host.Aim(0, "Boar");
        Assert.Equal("Boar", Host.Text("TargetName"));
        Assert.False(Active("ClearWind"));
    }

    [Fact]
    public void HudTextsFollowTheShots()
    {
        // Level 3 asks for two head kills with three bullets. A body hit does not count, while a
        // head hit counts in either letter case. The second head kill ends the level with 2/2 and
        // no Next button.
        new GameObject("Cheat").AddComponent<GetAllLevel>();
        PlayHunt(3);
        Assert.Equal("爆头击杀:0/2", Host.Text("KillInfoInfo"));
        Assert.Equal("3", Host.Text("BulletInfo"));
        Host.Aim(0, "Deer", "Body");
        Host.Fire();
        Assert.Equal("爆头击杀:0/2", Host.Text("KillInfoInfo"));
        Host.Aim(0, "Wolf", "Head");
        Host.Fire();
        Assert.Equal("爆头击杀:1/2", Host.Text("KillInfoInfo"));
        Assert.Equal("1", Host.Text("BulletInfo"));
        Host.Aim(0, "Boar", "head");
        Host.Fire();
        Assert.Equal(GameController.GameStatus.LevelComplete, Game.gameStatus);
        Host.Wait(1);
        Assert.Equal("击杀:2/2", Host.Text("ResultScore"));
        Assert.False(Active("Next"));
    }
}
