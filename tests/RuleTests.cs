/*
 * Checks the game rules: score thresholds and stars, kill goals, the time limit, battle wins, the
 * stage walk, the next-level link across groups, item unlock keys and the exp curve. The play
 * tests drive a level as a user would and read GameController's status and gaming data. The rest
 * call BattleStageManager, GameLevel, ShootingItem and PlayerDataManager directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void ScoreLevelNeedsTheFirstStarScoreWhenBulletsRunOut()
    {
        // In level 1, 9 points loses with 0 stars and 20 points wins with 2 stars. 4 + 3 = 7 keeps
        // play going with a bullet left, and reaching 10 on the last bullet wins with 1 star. The
        // saved record keeps the best run, 2 stars and 20 points, rather than the latest.
        PlayHunt(1);
        Shoot(3, 3, 3);
        Assert.Equal(GameController.GameStatus.LevelLose, Game.gameStatus);
        Assert.Equal(0, Game.gamingData.starLevel);
        Host.Tap("LoseRestart");
        Shoot(10, 10, 0);
        Assert.Equal(2, Game.gamingData.starLevel);
        Host.Wait(1);
        Host.Tap("Restart");
        Shoot(4, 3);
        Assert.Equal(GameController.GameStatus.Gaming, Game.gameStatus);
        Shoot(3);
        Assert.Equal(GameController.GameStatus.LevelComplete, Game.gameStatus);
        Assert.Equal(1, Game.gamingData.starLevel);
        Assert.Equal(2, Scenes.hunterLevels.GetGroup(0).GetLevel(0).starCount);
        Assert.Equal(20, Scenes.hunterLevels.GetGroup(0).GetLevel(0).bestScore);
    }

    [Fact]
    public void KillGoalsCountOnlyTheAskedOrganAndLoseWhenBulletsRunOut()
    {
        // Level 2 is won by one lung shot on the deer. Three ring hits with no kill lose it once
        // the bullets run out.
        new GameObject("Cheat").AddComponent<GetAllLevel>();
        PlayHunt(2);
        Host.Aim(0, "Deer", "Lung");
        Host.Fire();
        Assert.Equal(GameController.GameStatus.LevelComplete, Game.gameStatus);
        Host.Wait(1);
        Host.Tap("Restart");
        Shoot(10, 10, 10);
        Assert.Equal(GameController.GameStatus.LevelLose, Game.gameStatus);
        Host.Wait(1);
        Assert.True(Active("GameOver"));

        Host.Tap("LoseMain");
        // Level 3 asks for head kills: a lung hit does not count and a head hit does, leaving a
        // kill count of 1.
        PlayHunt(3);
        Host.Aim(0, "Deer", "Lung");
        Host.Fire();
        Host.Aim(0, "Deer", "Head");
        Host.Fire();
        Assert.Equal(1, Game.gamingData.curKillCount);
    }

    [Fact]
    public void TimeRunningOutEndsTheLevel()
    {
        // Level 4 runs for 30 seconds. With 20 points scored, it is still running after 25 seconds
        // and ends complete at 30 with 0 time left. With no shots, waiting it out loses.
        new GameObject("Cheat").AddComponent<GetAllLevel>();
        PlayHunt(4);
        Shoot(10, 10);
        Host.Wait(25);
        Assert.Equal(GameController.GameStatus.Gaming, Game.gameStatus);
        Host.Wait(5);
        Assert.Equal(GameController.GameStatus.LevelComplete, Game.gameStatus);
        Assert.Equal(0, Game.gamingData.gameTimeLeft);
        Host.Wait(1);
        Host.Tap("Restart");
        Host.Wait(31);
        Assert.True(Active("LevelLose"));
    }

    [Fact]
    public void BattleIsWonOnlyWithTheHigherScoreWhenRoundsRunOut()
    {
        // Ranked play and boosters are bought and winCount is set to 2. After 8 seconds of
        // matching, the battle starts with 5 rounds. The score bonus doubles five 10-ring shots to
        // 100, and the aim shows no target name. The win raises winCount to 3, and the battle
        // result replaces the level buttons.
        Paid("10");
        Paid("9");
        PlayerDataManager.inter.winCount = 2;
        Host.Tap("BattleTab");
        Host.Tap("BattleStart");
        Host.Wait(8);
        Assert.Equal("5", Host.Text("RoundLeftInfo"));
        Host.Tap("ScoreBouns");
        Shoot(10, 10, 10, 10);
        Host.Aim(10);
        Assert.Equal("", Host.Text("TargetName"));
        Host.Fire();
        Assert.Equal(GameController.GameStatus.LevelComplete, Game.gameStatus);
        Host.Wait(1);
        Assert.True(Active("BattleResult"));
        Assert.False(Active("Restart") || Active("Next") || Active("LevelResult"));
        Assert.Equal("100", Host.Text("MyScore"));
        Assert.Equal(GameController.oPlayer.playerName, Host.Text("OpponentName"));
        Assert.Equal(GameController.oPlayer.score.ToString(), Host.Text("OpponentScore"));
        Assert.Equal(3, PlayerDataManager.inter.winCount);

        Host.Tap("Main");
        Host.Tap("BattleTab");
        Assert.Equal("白银", Host.Text("StageName"));
        // 3 wins is still the second stage. Scoring 0 over five rounds loses and leaves winCount
        // at 3.
        Host.Tap("BattleStart");
        Host.Wait(8);
        Shoot(0, 0, 0, 0, 0);
        Assert.Equal(GameController.GameStatus.LevelLose, Game.gameStatus);
        Assert.Equal(3, PlayerDataManager.inter.winCount);
    }

    [Fact]
    public void StagesAreWalkedInOrderAcrossTheirBorders()
    {
        BattleStageManager stages = Find<BattleStageManager>("Stages");
        // The stages cover 0–2, 3–6, 7–11, and 12 and more wins. Stars are the wins past the stage
        // start, for example 40 − 12 = 28 in the last stage, which has no cap.
        int stars = -1;
        string[] reached = new[] { 0, 2, 3, 6, 7, 11, 12, 40 }.Select(wins => stages.GetStage(wins, ref stars).name + stars).ToArray();
        Assert.Equal(new[] { "青铜0", "青铜2", "白银0", "白银3", "黄金0", "黄金4", "王者0", "王者28" }, reached);
    }

    [Fact]
    public void NextLevelCrossesTheGroupEndAndCompletionUnlocksIt()
    {
        // The sixth level of group 0 links to Mountain1, the first level of group 1, while the
        // second level of group 1 has no next. Completing the sixth level stores "True" under
        // GroupID1LevelID0, and LoadData reads it back.
        GameLevel last = Scenes.hunterLevels.GetGroup(0).GetLevel(5);
        GameLevel next = last.GetNextLevel();
        Assert.Equal("Mountain1", next.name);
        Assert.Equal(1, next.myGroupID);
        Assert.Null(Scenes.hunterLevels.GetGroup(1).GetLevel(1).GetNextLevel());
        next.LoadData();
        Assert.False(next.isUnlock);
        last.Complete(40, 2);
        next.LoadData();
        Assert.True(next.isUnlock);
        Assert.Equal("True", PlayerPrefs.GetString("HunterLevelsManagerLevelUnlock:GroupID1LevelID0"));
    }

    [Fact]
    public void ItemsUnlockUnderTheKeysTheStoreWrites()
    {
        // Paid 7 writes the key the arsenal reads for its second item. A priced scope stays locked
        // until UnlockRedDot01 is 1, and Load must be called again to see the change.
        Paid("7");
        Host.Tap("ArsenalTab");
        Host.Tap("ItemButton(Clone)", 2);
        Assert.True(Active("Choose"));
        Assert.False(Active("Buy"));
        PlayerPrefs.SetInt("UnlockBullet01", 0);
        ShootingItem redDot = Scenes.redDot.GetComponent<ShootingItem>();
        redDot.price = 100;
        redDot.Load();
        Assert.False(redDot.isUnlock);
        PlayerPrefs.SetInt("UnlockRedDot01", 1);
        redDot.Load();
        Assert.True(redDot.isUnlock);
    }

    [Fact]
    public void ExpLevelsUpExactlyAtTheNeed()
    {
        // The need starts at 100 and rises by 100 per level. Reaching it exactly levels up with 0
        // left over. 450 against a need of 200 leaves 250, which is below the new need of 300.
        PlayerDataManager.inter.AddExp(99);
        Assert.Equal(new[] { 0, 99, 100 }, PlayerDataManager.inter.playerLevelData);
        PlayerDataManager.inter.AddExp(1);
        Assert.Equal(new[] { 1, 0, 200 }, PlayerDataManager.inter.playerLevelData);
        PlayerDataManager.inter.AddExp(450);
        Assert.Equal(new[] { 2, 250, 300 }, PlayerDataManager.inter.playerLevelData);
    }
}
