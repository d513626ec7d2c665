/*
 * Drives the menu scene with taps, as a user would, and checks the top bar, tab pages, arsenal,
 * hunt list, battle entry and store. Results are read from shown texts, active objects,
 * PlayerPrefs and the recorded Android calls. Paid flows happen in two steps: tapping a pay button
 * only records an offical_pay call, and the grant comes only when the test plays the SDK answer
 * with Paid. Several tests reload the Level scene to check that a choice or purchase is still
 * there after the reload.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void TopBarShowsValuesAndOpensStoreAndSettings()
    {
        PlayerDataManager.inter.gold = 1234;
        // Levels are stored from 0 but shown from 1. 130 exp passes the first need of 100, leaving
        // stored level 1 (shown as 2) with 30 of the next 200, so the bar reads 30/200 = 0.15.
        PlayerDataManager.inter.AddExp(130);
        Host.Step();
        Assert.Equal("1234", Host.Text("Gold"));
        Assert.Equal("2", Host.Text("PlayerLevel"));
        Assert.Equal("30/200", Host.Text("Exp"));
        Assert.Equal(0.15f, Find<Slider>("ExpBar").value, 3);
        // MoreCoin switches to the store page and hides the hunt page. Settings is a separate
        // panel that opens and closes over it.
        Host.Tap("MoreCoin");
        Assert.True(Active("Store"));
        Assert.False(Active("Hunt"));
        Assert.False(Active("Settings"));
        Host.Tap("Setting");
        Assert.True(Active("Settings"));
        Host.Tap("CloseSettings");
        Assert.False(Active("Settings"));
    }

    [Fact]
    public void TabsSwitchPagesAndHighlight()
    {
        Assert.True(Active("Hunt"));
        // Each tab shows only its own page and turns green while the other tabs turn white. The
        // arsenal tab also shows its model object.
        Host.Tap("BattleTab");
        Assert.True(Active("Battle"));
        Assert.False(Active("Hunt"));
        Assert.Equal(Color.green, Find<Image>("BattleTab").color);
        Assert.Equal(Color.white, Find<Image>("HuntTab").color);
        Host.Tap("ArsenalTab");
        Assert.True(Active("Arsenal") && Active("ArsenalModels"));
        Assert.False(Active("Battle"));
        Host.Tap("StoreTab");
        Assert.True(Active("Store"));
        Assert.False(Active("Arsenal") || Active("ArsenalModels"));
    }

    [Fact]
    public void ArsenalBuysOnlyWithGoldAndKeepsTheChoice()
    {
        Host.Tap("ArsenalTab");
        // The second item is the Heavy Sniper at 5000. Buying with too little gold shows the tip,
        // records offical_pay(5) and leaves the Buy button in place.
        Host.Tap("ItemButton(Clone)", 2);
        Assert.Equal("Heavy Sniper", Host.Text("ItemTitle"));
        Assert.Equal("5000", Find<GUI_Button>("Buy").GetComponentInChildren<Text>().text);
        Host.Tap("Buy");
        Assert.Equal("你的钱不够!", Host.Text("TipsText"));
        Assert.True(Called("offical_pay(5)"));
        Assert.True(Active("Buy"));

        // With 6000 gold the purchase takes 5000, leaving 1000. It stores UnlockGun02 = 1 and
        // hides Buy. Choosing relabels the button, and the tip is gone after 3 seconds.
        PlayerDataManager.inter.gold = 6000;
        Host.Tap("Buy");
        Assert.Equal("购买成功!", Host.Text("TipsText"));
        Assert.Equal(1000, PlayerDataManager.inter.gold);
        Assert.False(Active("Buy"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockGun02"));
        Host.Tap("Choose");
        Assert.Equal("确认选择", Find<GUI_Button>("Choose").GetComponentInChildren<Text>().text);
        Host.Wait(3);
        Assert.False(Active("Tips"));

        // RedDotsPage switches the arsenal list to scopes, whose property line shows the +4%
        // bonus.
        Host.Tap("RedDotsPage");
        Assert.Equal("瞄准镜", Host.Text("PageName"));
        Assert.Equal("+4%！", Host.Text("PropertyValue"));

        // After the reload, the chosen gun is the second gun prefab, and the bought item offers
        // Choose rather than Buy.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
        Host.Step();
        Assert.Same(Scenes.guns[1].GetComponent<ShootingGun>(), GameController.gunPrefab);
        Host.Tap("ArsenalTab");
        Host.Tap("ItemButton(Clone)", 2);
        Assert.True(Active("Choose"));
    }

    [Fact]
    public void HuntListInfoAndPlayStoppedUntilBought()
    {
        // The first group lists six level buttons. Level 3 is locked, so it shows the unlock hint
        // and its kill goal but no Play. The second group has two levels, and its first level
        // needs 30 for one star and shows the Mountain image.
        Assert.Equal(2, Engine.AllObjects().Count(o => o.name == "GroupButton(Clone)"));
        Assert.Equal(6, Engine.AllObjects().Count(o => o.name == "LevelButton(Clone)" && o.activeInHierarchy));
        Host.Tap("LevelButton(Clone)", 3);
        Assert.Equal("需要解锁 2th 训练营", Host.Text("LockText"));
        Assert.Equal("爆头击杀", Host.Text("KillGoal"));
        Assert.False(Active("Play"));
        Host.Tap("GroupButton(Clone)", 2);
        Assert.Equal(2, Engine.AllObjects().Count(o => o.name == "LevelButton(Clone)" && o.activeInHierarchy));
        Host.Tap("LevelButton(Clone)", 1);
        Assert.Equal("30", Host.Text("OneStar"));
        Assert.Equal("Mountain", Find<Image>("GroupImage").sprite.name);

        // Play on an unbought hunt stays in Level and opens the hunt window, and Pay11 only
        // records offical_pay(11). Only the Paid answer unlocks the hunt, after which Play loads
        // Scene01 with Forest1.
        Host.Tap("GroupButton(Clone)", 1);
        Host.Tap("LevelButton(Clone)", 1);
        Host.Tap("Play");
        Assert.Equal("Level", Scene);
        Assert.True(Active("HuntWindow"));
        Host.Tap("Pay11");
        Assert.True(Called("offical_pay(11)"));
        Host.Step();
        Assert.Equal("Level", Scene);
        Host.Tap("Close");
        Paid("11");
        Assert.False(Active("HuntBag"));
        Host.Tap("Play");
        Assert.Equal("Scene01", Scene);
        Assert.Equal("Forest1", Game.gameLevel.name);
    }

    [Fact]
    public void BattleShowsRankedStageAndMatchesOnceBought()
    {
        // winCount is set before the reload so that the menu reads it. 4 wins is the second stage
        // with 1 star: the first of the four star images has no material and the other three keep
        // one. preWinCount follows to 4.
        PlayerDataManager.inter.winCount = 4;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
        Host.Step();
        Host.Tap("BattleTab");
        Assert.Equal("白银", Host.Text("StageName"));
        Assert.Equal("Silver", Find<Image>("StageIcon").sprite.name);
        Material[] stars = Engine.AllObjects().Where(o => o.name.StartsWith("Star") && o.GetComponent<Image>() != null && o.activeInHierarchy)
            .Select(o => o.GetComponent<Image>().material).ToArray();
        Assert.Equal(4, stars.Length);
        Assert.Equal(new[] { false, true, true, true }, stars.Select(m => m != null).ToArray());
        Assert.Equal(4, PlayerDataManager.inter.preWinCount);

        // BattleStart first opens the ranked purchase window. After Paid("10"), which also records
        // cancelAd_pay(), it still does nothing while there is no network.
        Host.Tap("BattleStart");
        Assert.True(Active("RankedWindow"));
        Assert.False(Active("Match"));
        Paid("10");
        Assert.True(Called("cancelAd_pay()"));
        Application.internetReachability = NetworkReachability.NotReachable;
        Host.Tap("BattleStart");
        Assert.False(Active("Match"));
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // With a network, the match panel opens and can be cancelled. A new match counts up once
        // per second and, after 8 seconds in all, loads Scene01 in battle mode with a named
        // opponent.
        Host.Tap("BattleStart");
        Assert.True(Active("Match"));
        Assert.Equal("我自己...", Host.Text("MyName"));
        Host.Tap("CancelMatch");
        Assert.False(Active("Match"));
        Host.Tap("BattleStart");
        Host.Wait(1);
        Assert.Equal("00:01", Host.Text("MatchTime"));
        Host.Wait(7);
        Assert.Equal("Scene01", Scene);
        Assert.Equal(ShootingGameMode.Battle, Game.gameLevel.gameMode);
        Assert.NotNull(GameController.oPlayer.playerName);
    }

    [Fact]
    public void StoreShowsGiftOnEntryAndPayButtonsStayUnpaid()
    {
        // Entering the menu pops one of the store offers over a background and records
        // readly_pay(0). Close hides the background.
        Assert.True(new[] { "GiftWindow", "NewPlayerWindow", "GoldWindow" }.Any(Active));
        Assert.True(Active("StoreBg"));
        Assert.True(Called("readly_pay(0)"));
        Host.Tap("Close");
        Assert.False(Active("StoreBg"));
        Host.Tap("GiftBag");
        Assert.Equal("gift without ads", Find<Image>("GiftWindow").sprite.name);
        // Pay buttons record offical_pay(6) and offical_pay(3) but grant nothing: the gun stays
        // locked, the gift window stays open and gold stays 0.
        Host.Tap("Pay6");
        Host.Wait(1);
        Assert.True(Called("offical_pay(6)"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockGun03"));
        Assert.True(Active("GiftWindow"));
        Host.Tap("StoreTab");
        Host.Tap("Gold3");
        Assert.True(Called("offical_pay(3)"));
        Assert.Equal(0, PlayerDataManager.inter.gold);
    }

    [Fact]
    public void StoreCallbacksGrantWhatWasBought()
    {
        // Each Paid code grants its own bundle. Code 6 unlocks a gun and a scope, marks the gift
        // and ad removal and sets the ad switch to 0. Code 7 unlocks another gun and scope, code 8
        // brings gold to 200000, and code 9 gives one of each booster.
        StoreManager store = GameObject.Find("HBManager").GetComponent<StoreManager>();
        Paid("6");
        Assert.Equal(new[] { 1, 1, 1, 1 }, Prefs("UnlockGun03", "UnlockRedDot04", "gifBab06", "OnPayCancelAd"));
        Assert.False(Active("GiftBag"));
        Assert.Equal(0, ExternalAndroidController.Inter.GetAdSwitch);
        Assert.Equal("购买成功!", Host.Text("TipsText"));
        Paid("7");
        Assert.Equal(new[] { 1, 1, 1 }, Prefs("UnlockGun02", "UnlockRedDot03", "gifBab07"));
        Paid("8");
        Assert.Equal(200000, PlayerDataManager.inter.gold);
        Paid("9");
        Assert.Equal(new[] { 1, 1, 1 }, Prefs("BoosterCountClearWind", "BoosterCountMaxZoom", "BoosterCountScoreBouns"));
        // Codes 10, 11 and 12 set the ranked, hunt and level-pack flags, and afterwards the hunt
        // and store backgrounds are closed.
        Paid("10");
        Paid("11");
        Paid("12");
        Assert.Equal(new[] { 1, 1, 1 }, Prefs("KaiQiPaiWei", "gifBab09", "KaiQiBaChang"));
        Assert.False(Active("HuntBag") || Active("StoreBg"));
        // StroeReturnPay codes 1 to 5 add packs of 6000, 11000, 17000, 25000 and 40000. Gold is
        // read before each call, so only the added amount is checked.
        int[] packs = { 6000, 11000, 17000, 25000, 40000 };
        for (int i = 0; i < packs.Length; i++)
        {
            int before = PlayerDataManager.inter.gold;
            store.StroeReturnPay((i + 1).ToString());
            Assert.Equal(before + packs[i], PlayerDataManager.inter.gold);
        }

        // Bought gifts stay bought: their icons are hidden on the next visit, and another gift is offered.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
        Host.Step();
        Assert.False(Active("GiftBag") || Active("NewPlayerBag") || Active("GoldBag") || Active("HuntOffer"));
        Assert.True(Active("PropBag"));
        Assert.True(Active("PropWindow"));
    }
}
