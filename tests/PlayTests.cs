using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void WinShowsCompleteScreenAfterDelayAndKeepsRewards()
    {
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
        Assert.Equal("3 stars", Find<UnityEngine.UI.Image>("StarLevel").sprite.name);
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
}
