// The host's scenes: Unity's build settings, the prefab assets and the objects of "Level" and
// "Scene01", built in code the way the editor's scene files would hold them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the prefab templates and level data that BuildPrefabs creates once, then hands them to the
/// scene builders. The scene builders run again on every load of their scene and read this shared
/// state.
/// </summary>
public static class Scenes
{
    /// <summary>Prefab assets, kept outside the scenes under an inactive root.</summary>
    public static Transform prefabs;
    /// <summary>
    /// These are two separate managers. BuildLevel gives hunterLevels to the Hunt page and gives
    /// battleLevels' only level to the Battle page.
    /// </summary>
    public static GameLevelManager hunterLevels;
    public static GameLevelManager battleLevels;
    /// <summary>
    /// BuildPrefabs fills this list and BuildLevel reads it in the same order to make the arsenal's
    /// gun entries, so list index and arsenal position match.
    /// </summary>
    public static List<GameObject> guns = new List<GameObject>();
    public static GameObject redDot;
    public static GameObject bullet;
    /// <summary>
    /// These are templates whose components the Hunt and Arsenal pages are given. They sit under
    /// the inactive prefab root, so Host.Tap and Host.Show, which only look at objects active in
    /// the hierarchy, never see them.
    /// </summary>
    static GameObject groupButton;
    static GameObject levelButton;
    static GameObject itemButton;

    /// <summary>Build settings (index 1 "Level", index 3 "Scene01"), prefab assets and the scene builders.</summary>
    public static void Install()
    {
        // Only Level and Scene01 get a builder in the handler below, so loading Launch or Loading
        // gets no objects from this class.
        Engine.SetBuildScenes("Launch", "Level", "Loading", "Scene01");
        // The prefabs must exist before the first load, because both builders read hunterLevels,
        // battleLevels, guns and the button templates.
        BuildPrefabs();
        // Every load of a scene runs its builder again, so each visit gets fresh objects. Each
        // call to Install adds one more handler, and with two handlers every load would build its
        // scene twice.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Level")
            {
                BuildLevel();
            }
            else if (scene.name == "Scene01")
            {
                BuildScene01();
            }
        };
    }

    #region helpers

    /// <summary>
    /// Creates a named object, sets its own active flag, then parents it. With a null parent it
    /// stays a root object.
    /// </summary>
    static GameObject Node(Transform parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Returns the new component rather than the object, so callers can fill its serialized fields
    /// in place.
    /// </summary>
    static T Add<T>(Transform parent, string name, bool active = true) where T : Component
    {
        return Node(parent, name, active).AddComponent<T>();
    }

    /// <summary>
    /// The text defaults to empty. Host.Show skips Text objects with empty text, so a blank label
    /// appears only once game code writes to it.
    /// </summary>
    static Text Label(Transform parent, string name, string text = "")
    {
        Text label = Add<Text>(parent, name);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The object name is what "tap NAME" matches. The optional caption goes in a child named
    /// exactly "Text", the child Host.Show reads to print a button's caption. Passing "" still
    /// creates that child; passing null does not.
    /// </summary>
    static GUI_Button Button(Transform parent, string name, string label = null, bool active = true)
    {
        GameObject go = Node(parent, name, active);
        GUI_Button button = go.AddComponent<GUI_Button>();
        button.targetGraphic = go.AddComponent<Image>();
        if (label != null)
        {
            Label(go.transform, "Text", label);
        }
        return button;
    }

    /// <summary>
    /// The sprite carries only a name, and Host.Show prints that name in angle brackets, so the
    /// name shows which picture an Image currently holds.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>Sets a serialized field, private ones too, as the scene file would.</summary>
    static void Set(object target, string field, object value)
    {
        // Looks the field up on the object's runtime type. If no field matches, GetField returns
        // null and the SetValue call throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// The root starts inactive, so Unity holds back Awake and OnEnable of everything added under
    /// it until the builder calls SetActive(true) after all references are wired.
    /// </summary>
    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    #endregion

    static void BuildPrefabs()
    {
        GameObject root = Root("Prefabs");
        // Marked to survive scene loads, so the templates and level data stay the same objects
        // across every load of Level and Scene01.
        Object.DontDestroyOnLoad(root);
        prefabs = root.transform;

        hunterLevels = Add<GameLevelManager>(prefabs, "HunterLevelsManager");
        GameLevelGroup forest = new GameLevelGroup();
        GameLevelGroup mountain = new GameLevelGroup();
        hunterLevels.groups.Add(forest);
        hunterLevels.groups.Add(mountain);
        // Reading the arguments for Forest1: a score goal, 3 bullets, star thresholds 10, 20 and
        // 25, a reward of 500 coin and 60 exp. With no kills and no time given, there is no kill
        // target and no clock.
        forest.levels.Add(Level("Forest1", ShootingGameGoalType.Score, 3, new[] { 10, 20, 25 }, 500, 60));
        forest.levels.Add(Level("Forest2", ShootingGameGoalType.Kill, 3, new[] { 0, 0, 0 }, 600, 80, kills: 1));
        GameLevel headShot = Level("Forest3", ShootingGameGoalType.Kill, 3, new[] { 0, 0, 0 }, 800, 100, kills: 2);
        // GameController.Fire counts a kill in this level only when the shot's organ equals Head,
        // so "aim RING Deer head" scores a kill and other organs do not.
        headShot.killGoalData.isFixedOrgan = true;
        headShot.killGoalData.fixedOrgan = ShootingTarget.Organ.Head;
        forest.levels.Add(headShot);
        // This is the only timed level. A 30 second limit makes GameController.Update count down
        // and end the level when it reaches zero.
        forest.levels.Add(Level("Forest4", ShootingGameGoalType.Score, 5, new[] { 20, 35, 45 }, 900, 100, time: 30));
        forest.levels.Add(Level("Forest5", ShootingGameGoalType.Score, 5, new[] { 25, 35, 45 }, 1000, 120));
        forest.levels.Add(Level("Forest6", ShootingGameGoalType.Score, 5, new[] { 30, 40, 48 }, 1200, 150));
        mountain.levels.Add(Level("Mountain1", ShootingGameGoalType.Score, 5, new[] { 30, 40, 48 }, 1500, 200));
        mountain.levels.Add(Level("Mountain2", ShootingGameGoalType.Kill, 5, new[] { 0, 0, 0 }, 2000, 250, kills: 3));
        // Chains the forest levels so each one after Forest1 needs the one before it. Forest1
        // keeps no premise.
        for (int i = 1; i < forest.levels.Count; i++)
        {
            forest.levels[i].unlockPremise = forest.levels[i - 1];
        }
        // Mountain1 needs the last forest level, here Forest6, and Mountain2 needs Mountain1.
        mountain.levels[0].unlockPremise = forest.levels[forest.levels.Count - 1];
        mountain.levels[1].unlockPremise = mountain.levels[0];

        battleLevels = Add<GameLevelManager>(prefabs, "GameLevelManager");
        // The star thresholds are all zero. roundCount 5 makes GameController end the battle on
        // the fifth shot by comparing scores, which happens before the 5-bullet check is reached.
        GameLevel battle = Level("Battle", ShootingGameGoalType.Score, 5, new[] { 0, 0, 0 }, 1000, 100);
        battle.gameMode = ShootingGameMode.Battle;
        battle.roundCount = 5;
        // One group with one level, which BuildLevel fetches as GetGroup(0).GetLevel(0).
        battleLevels.groups.Add(new GameLevelGroup { levels = { battle } });

        // Cleared before filling, so running BuildPrefabs again does not leave guns from an
        // earlier run ahead of the new ones.
        guns.Clear();
        // Arguments are id, price and property value: the rifle is id 1, free, power 3; the sniper
        // is id 2, costs 5000, power 8.
        guns.Add(Item<ShootingGun>("Hunting Rifle", 1, 0, 3).gameObject);
        guns.Add(Item<ShootingGun>("Heavy Sniper", 2, 5000, 8).gameObject);
        // The red dot gets zoom 4 and the bullet gets wind resistance 10, both free with id 1.
        redDot = Item<ShootingRedDot>("Red Dot 4x", 1, 0, 4).gameObject;
        bullet = Item<ShootingBullet>("Standard Bullet", 1, 0, 10).gameObject;

        groupButton = Button(prefabs, "GroupButton").gameObject;
        // Hunt receives this template only through its UI_Hunt_GroupUI component, taken in
        // BuildLevel.
        groupButton.AddComponent<UI_Hunt_GroupUI>();

        GUI_Button levelRow = Button(prefabs, "LevelButton");
        // SetGrayShader puts this material on every Graphic in the row, and Host.Show adds "
        // (grey)" to any Text or Image with a material, so greyed rows are visible in "show".
        levelRow.gameObject.AddComponent<GUI_Materials>().grayMaterial = new Material { name = "Gray" };
        UI_Hunt_LevelUI levelUI = levelRow.gameObject.AddComponent<UI_Hunt_LevelUI>();
        levelUI.levelText = Label(levelRow.transform, "LevelText");
        // The three star sprites are names only, for UI_Hunt_LevelUI to place on this Image.
        levelUI.starImage = Add<Image>(levelRow.transform, "Stars");
        levelUI.star1Icon = Art("1 star");
        levelUI.star2Icon = Art("2 stars");
        levelUI.star3Icon = Art("3 stars");
        levelUI.unlockUI = Node(levelRow.transform, "Open");
        levelUI.lockUI = Label(levelRow.transform, "Locked", "锁").gameObject;
        levelButton = levelRow.gameObject;

        GUI_Button itemRow = Button(prefabs, "ItemButton");
        UI_Arsenal_ItemUI itemUI = itemRow.gameObject.AddComponent<UI_Arsenal_ItemUI>();
        // The item UI's button field points at the row's own GUI_Button.
        itemUI.button = itemRow;
        itemUI.icon = Add<Image>(itemRow.transform, "Icon");
        itemUI.nameText = Label(itemRow.transform, "ItemName");
        itemUI.lockUI = Label(itemRow.transform, "Locked", "锁").gameObject;
        itemButton = itemRow.gameObject;
    }

    /// <summary>
    /// Every level gets wind 3. kills and time default to 0, and a time limit of 0 makes
    /// GameController.Update skip the countdown.
    /// </summary>
    static GameLevel Level(string name, ShootingGameGoalType goal, int bullets, int[] stars, int coin, int exp, int kills = 0, float time = 0)
    {
        GameLevel level = Add<GameLevel>(prefabs, name);
        level.goalType = goal;
        level.bulletLimit = bullets;
        level.starScores = stars;
        level.rewardCoin = coin;
        level.rewardExp = exp;
        level.killGoalData.killCount = kills;
        level.timeLimit = time;
        level.wind = 3;
        return level;
    }

    static T Item<T>(string name, int id, int price, float value) where T : ShootingItem
    {
        // Each item and its empty uiModel node are created under the prefab root, so both stay
        // inactive.
        T item = Add<T>(prefabs, name);
        item.id = id;
        item.price = price;
        item.icon = Art(name + " icon");
        item.uiModel = Node(prefabs, name + " model");
        ShootingGun gun = item as ShootingGun;
        ShootingRedDot dot = item as ShootingRedDot;
        ShootingBullet ammo = item as ShootingBullet;
        // The property edited depends on the runtime type: power for a gun, zoom for a red dot,
        // otherwise the bullet's wind resistance. Its icon sprite takes the property's own name.
        ShootingPropertyValue property = gun != null ? gun.power : dot != null ? dot.zoom : ammo.windResistance;
        property.value = value;
        property.icon = Art(property.name);
        return item;
    }

    static UI_ArsenalManagerUI.ItemData ItemData(GameObject prefab)
    {
        // Wraps the prefab as an arsenal entry; no other field of the entry is set.
        return new UI_ArsenalManagerUI.ItemData { itemPrefab = prefab };
    }

    /// <summary>The main menu: top bar, tabs, Hunt, Battle, Arsenal, Store, the gift shop manager, tips and settings.</summary>
    public static void BuildLevel()
    {
        GameObject root = Root("Level");
        Transform r = root.transform;
        // FirstOpenGameUI sits on the root object itself, so its Awake also waits for the
        // SetActive(true) at the end.
        root.AddComponent<FirstOpenGameUI>();

        UI_TipsUI tips = Add<UI_TipsUI>(r, "Tips");
        tips.tipsText = Label(tips.transform, "TipsText");
        UI_GameSettingUI settings = Add<UI_GameSettingUI>(r, "Settings");
        Label(settings.transform, "SettingsTitle", "设置");
        settings.closeButton = Button(settings.transform, "CloseSettings", "关闭");

        // Hunt
        UI_HuntUI hunt = Add<UI_HuntUI>(r, "Hunt");
        Transform h = hunt.transform;
        // The Hunt page gets the shared level manager from the prefab root, not a copy. Its
        // groupUI and levelUI are the inactive templates.
        hunt.levelManager = hunterLevels;
        hunt.groupRoot = Node(h, "Groups").transform;
        hunt.levelRoot = Node(h, "Levels").transform;
        hunt.comingSoonUI = Label(hunt.levelRoot, "ComingSoon", "敬请期待").transform;
        hunt.groupUI = groupButton.GetComponent<UI_Hunt_GroupUI>();
        hunt.levelUI = levelButton.GetComponent<UI_Hunt_LevelUI>();
        hunt.groupImage = Add<Image>(h, "GroupImage");
        // The order matches hunterLevels' groups, Forest then Mountain, so group index i takes
        // sprite i.
        hunt.groupSprites = new[] { Art("Forest"), Art("Mountain") };
        hunt.levelText = Label(h, "LevelInfo");
        hunt.killText = Label(h, "KillGoal");
        hunt.starTexts = new[] { Label(h, "OneStar"), Label(h, "TwoStars"), Label(h, "ThreeStars") };
        hunt.unlockUI = Node(h, "Unlocked");
        hunt.playButton = Button(hunt.unlockUI.transform, "Play", "开始");
        hunt.lockUI = Node(h, "LockedInfo");
        hunt.lockText = Label(hunt.lockUI.transform, "LockText");

        // Battle
        UI_BattleUI battle = Add<UI_BattleUI>(r, "Battle");
        Transform b = battle.transform;
        battle.levelManager = battleLevels;
        // This is the same GameLevel object held under the prefab root.
        battle.gameLevel = battleLevels.GetGroup(0).GetLevel(0);
        battle.battleStageManager = Add<BattleStageManager>(b, "Stages");
        // A worked example with GetStage: 9 wins spend 3 on Bronze (6 left) and 4 on Silver (2
        // left), then stop at Gold since 2 < 5, returning Gold with 2 stars. The final 0 lets King
        // hold any remainder.
        battle.battleStageManager.stages.AddRange(new[]
        {
            new BattleStage.Stage { name = "青铜", icon = Art("Bronze"), starCount = 3 },
            new BattleStage.Stage { name = "白银", icon = Art("Silver"), starCount = 4 },
            new BattleStage.Stage { name = "黄金", icon = Art("Gold"), starCount = 5 },
            new BattleStage.Stage { name = "王者", icon = Art("King"), starCount = 0 },
        });
        battle.stageImage = Add<Image>(b, "StageIcon");
        battle.stageName = Label(b, "StageName");
        battle.starCountText = Label(b, "StarCount");
        battle.starRoot = Node(b, "Stars").transform;
        // A single star image under starRoot, with a sprite and a grey material attached.
        battle.star = Add<Image>(battle.starRoot, "Star").gameObject;
        battle.star.GetComponent<Image>().sprite = Art("star");
        battle.star.AddComponent<GUI_Materials>().grayMaterial = new Material { name = "Gray" };
        battle.battleButton = Button(b, "BattleStart", "排位赛");
        // Match is built inactive, so it and its CancelMatch button cannot be tapped or shown
        // until game code activates it.
        UI_Battle_MatchPlayerUI match = Add<UI_Battle_MatchPlayerUI>(b, "Match", false);
        battle.matchUI = match;
        match.mPlayerIcon = Add<Image>(match.transform, "MyIcon");
        match.mPlayerName = Label(match.transform, "MyName");
        match.oPlayerIcon = Add<Image>(match.transform, "OpponentIcon");
        match.oPlayerName = Label(match.transform, "OpponentName");
        match.matchTimeText = Label(match.transform, "MatchTime");
        match.matchingUI = Label(match.transform, "Matching", "匹配中...").gameObject;
        battle.cancelConnectButton = Button(match.transform, "CancelMatch", "取消");

        // Arsenal
        UI_ArsenalManagerUI arsenal = Add<UI_ArsenalManagerUI>(r, "Arsenal");
        Transform a = arsenal.transform;
        arsenal.arsenalCamera = Add<Camera>(a, "ArsenalCamera");
        arsenal.itemUI = itemButton.GetComponent<UI_Arsenal_ItemUI>();
        arsenal.itemUIRoot = Node(a, "Items").transform;
        // ArsenalModels hangs under the scene root, not under Arsenal, so the gun, red dot and
        // bullet model roots sit outside the arsenal page.
        arsenal.arsenalRoot = Node(r, "ArsenalModels").transform;
        arsenal.gunRoot = Node(arsenal.arsenalRoot, "Guns").transform;
        arsenal.redDotRoot = Node(arsenal.arsenalRoot, "RedDots").transform;
        arsenal.bulletRoot = Node(arsenal.arsenalRoot, "Bullets").transform;
        arsenal.propertyValueIcon = Add<Image>(a, "PropertyIcon");
        arsenal.pageNameText = Label(a, "PageName");
        arsenal.introductionText = Label(a, "Introduction");
        arsenal.propertyValueName = Label(a, "PropertyName");
        arsenal.propertyValueText = Label(a, "PropertyValue");
        arsenal.NameText = Label(a, "ItemTitle");
        arsenal.gunsPageButton = Button(a, "GunsPage", "枪支");
        arsenal.redDotsPageButton = Button(a, "RedDotsPage", "瞄准镜");
        arsenal.bulletsPageButton = Button(a, "BulletsPage", "弹药");
        // The captions are empty but the Text child still exists, which GUI_Button.SetText needs,
        // since it looks up a Text in the children.
        arsenal.buyButton = Button(a, "Buy", "");
        arsenal.chooseButton = Button(a, "Choose", "");
        // Adds gun entries in the order of the guns list, so arsenal entry i is guns[i].
        foreach (GameObject gun in guns)
        {
            arsenal.gunDatas.Add(ItemData(gun));
        }
        arsenal.redDotDatas.Add(ItemData(redDot));
        arsenal.bulletDatas.Add(ItemData(bullet));

        // Store page: gold packs 1-5
        StoreManager store = Add<StoreManager>(r, "HBManager");
        GameObject storePage = Node(r, "Store");
        // Five packs give buttons Gold1 to Gold5. Each caption is the amount followed by the
        // currency word.
        int[] packs = { 6000, 11000, 17000, 25000, 40000 };
        for (int i = 0; i < packs.Length; i++)
        {
            // code is declared inside the loop, so each listener captures its own "1" to "5".
            // Capturing i instead would give every listener the value after the loop ends.
            string code = (i + 1).ToString();
            Button(storePage.transform, "Gold" + code, packs[i] + "金币").onClick.AddListener(() => store.StoreReadyPay(code));
        }

        // The gift shop: gift icons, the pop-up windows with their pay buttons, and the backdrop
        Transform s = store.transform;
        // bg and the fields set below may be private on StoreManager, so they are written through
        // Set.
        Set(store, "bg", Node(s, "StoreBg"));
        // gifBab: the three gift icons, then the hunt offer's frame and its button inside it; the
        // props bag, bought again and again, is not one of them.
        GameObject huntOffer = Node(s, "HuntOffer");
        // The first four icons sit directly under the store object, and HuntBag sits inside the
        // HuntOffer frame.
        GUI_Button[] icons =
        {
            Button(s, "GiftBag", "豪华礼包"), Button(s, "NewPlayerBag", "新手礼包"), Button(s, "GoldBag", "金币礼包"),
            Button(s, "PropBag", "道具礼包"), Button(huntOffer.transform, "HuntBag", "狩猎礼包"),
        };
        icons[0].onClick.AddListener(store.OnBtnGifBab);
        icons[1].onClick.AddListener(store.OnBtnNewPlayerBab);
        icons[2].onClick.AddListener(store.OnBtnGlobBab);
        icons[3].onClick.AddListener(store.OnBtnPropBab);
        icons[4].onClick.AddListener(store.OnBtnHonti);
        Set(store, "gifBab", new[] { icons[0].gameObject, icons[1].gameObject, icons[2].gameObject, huntOffer, icons[4].gameObject });
        // The windows and pays arrays run in parallel. Window i gets a button "Pay(6+i)" wired to
        // pays[i]: GiftWindow gets Pay6 and OnBtnPay6, through to LevelWindow with Pay12 and
        // OnBtnPay12.
        string[] windows = { "GiftWindow", "NewPlayerWindow", "GoldWindow", "PropWindow", "RankedWindow", "HuntWindow", "LevelWindow" };
        UnityEngine.Events.UnityAction[] pays = { store.OnBtnPay6, store.OnBtnPay7, store.OnBtnPay8, store.OnBtnPay9, store.OnBtnPay10, store.OnBtnPay11, store.OnBtnPay12 };
        GameObject[] gbWind = new GameObject[windows.Length];
        for (int i = 0; i < windows.Length; i++)
        {
            gbWind[i] = Add<Image>(s, windows[i]).gameObject;
            gbWind[i].GetComponent<Image>().sprite = Art(windows[i] + " with ads");
            Button(gbWind[i].transform, "Pay" + (6 + i), "购买").onClick.AddListener(pays[i]);
            // Every window's Close goes to OnBtnCancel. Since all seven are named Close, "tap
            // Close N" picks the Nth active one.
            Button(gbWind[i].transform, "Close", "关闭").onClick.AddListener(store.OnBtnCancel);
        }
        // gbWind keeps the order of the windows array, so index i names the same window in both.
        Set(store, "gbWind", gbWind);
        // Both sprite arrays keep one order, gift, new player, ranked, so an index picks the same
        // offer with or without ads.
        Set(store, "OnAdSprite", new[] { Art("gift with ads"), Art("new player with ads"), Art("ranked with ads") });
        Set(store, "OffAdSprite", new[] { Art("gift without ads"), Art("new player without ads"), Art("ranked without ads") });

        // Top bar and tabs
        UI_MainTopUI top = Add<UI_MainTopUI>(r, "TopBar");
        top.goldText = Label(top.transform, "Gold");
        top.levelText = Label(top.transform, "PlayerLevel");
        top.expText = Label(top.transform, "Exp");
        top.expScrollbar = Add<Slider>(top.transform, "ExpBar");
        top.moreCoinButton = Button(top.transform, "MoreCoin", "+");
        top.settingButton = Button(top.transform, "Setting", "设置");
        // The tab group holds the four pages. The store page is a plain node, not a component.
        UI_ButtonTabGroup group = Add<UI_ButtonTabGroup>(r, "Tabs");
        top.buttonGroup = group;
        group.huntUI = hunt;
        group.battleUI = battle;
        group.arsenalUI = arsenal;
        group.storeUI = storePage;
        // The names and types arrays run in parallel. Each tab button is named from its enum value
        // plus "Tab", e.g. "HuntTab", which is what "tap" takes.
        string[] tabNames = { "打猎", "排位", "武器库", "商店" };
        UI_ButtonTab.UIType[] tabTypes = { UI_ButtonTab.UIType.Hunt, UI_ButtonTab.UIType.Battle, UI_ButtonTab.UIType.Arsenal, UI_ButtonTab.UIType.Store };
        group.tabs = new UI_ButtonTab[tabTypes.Length];
        for (int i = 0; i < tabTypes.Length; i++)
        {
            GUI_Button tabButton = Button(group.transform, tabTypes[i] + "Tab");
            // The caption child is named "Name", not "Text". Host.Show therefore prints the tab as
            // a bare "[HuntTab]" with the Name label on its own line below.
            Label(tabButton.transform, "Name", tabNames[i]);
            Add<Image>(Node(tabButton.transform, "Icon").transform, "IconImage");
            group.tabs[i] = tabButton.gameObject.AddComponent<UI_ButtonTab>();
            // UI_ButtonTab is added after its child objects exist, but its Awake still waits for
            // the root to become active.
            group.tabs[i].uiType = tabTypes[i];
        }

        // All components of the menu wake now, with every field already set.
        root.SetActive(true);
    }

    /// <summary>The level: controller, player with its aim dot, targets, HUD, pause, complete and lose screens.</summary>
    public static void BuildScene01()
    {
        // The same inactive-root pattern as BuildLevel, for the same reason.
        GameObject root = Root("Scene01");
        Transform r = root.transform;
        // GameController.Awake reads its static gameLevelPrefab, and in battle mode mPlayer and
        // oPlayer too, so these must be assigned before this root is activated at the end.
        Add<GameController>(r, "GameController");

        // Host.Aim and Host.Fire reach this through the ShootingPlayerController singleton
        // instance.
        ShootingPlayerController player = Add<ShootingPlayerController>(r, "Player");
        UI_RedDotUI redDotUI = Add<UI_RedDotUI>(player.transform, "RedDotUI");
        ((RectTransform)redDotUI.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        redDotUI.ui = Node(redDotUI.transform, "AimUI");
        redDotUI.slider = Add<Image>(redDotUI.ui.transform, "AimTime");
        redDotUI.slider.sprite = Art("aim time");
        redDotUI.redDot = (RectTransform)Add<Image>(redDotUI.ui.transform, "RedDot").transform;
        redDotUI.targetNameText = Label(redDotUI.transform, "TargetName");

        // Host.Aim finds targets by these exact names through GameObject.Find and needs the
        // ShootingTarget component on them.
        foreach (string target in new[] { "Deer", "Boar", "Wolf" })
        {
            Add<ShootingTarget>(r, target);
        }

        UI_GameUI gameUI = Add<UI_GameUI>(r, "GameUI");
        Transform g = gameUI.transform;
        gameUI.pauseButton = Button(g, "Pause", "暂停");
        ShootingGameBooster.BoosterType[] types = { ShootingGameBooster.BoosterType.ClearWind, ShootingGameBooster.BoosterType.MaxZoom, ShootingGameBooster.BoosterType.ScoreBouns };
        gameUI.boosterUIs = new UI_GameUI_GameBoosterUI[types.Length];
        for (int i = 0; i < types.Length; i++)
        {
            // Booster buttons are named from their enum values, e.g. "ClearWind", which is what
            // "tap" takes.
            GUI_Button button = Button(g, types[i].ToString());
            button.gameObject.AddComponent<GUI_Materials>().grayMaterial = new Material { name = "Gray" };
            UI_GameUI_GameBoosterUI booster = button.gameObject.AddComponent<UI_GameUI_GameBoosterUI>();
            booster.button = button;
            booster.booster = new ShootingGameBooster { type = types[i], icon = Art(types[i] + " icon") };
            booster.icon = Add<Image>(button.transform, "Icon");
            booster.countUI = Node(button.transform, "Count");
            booster.countText = Label(booster.countUI.transform, "CountText");
            gameUI.boosterUIs[i] = booster;
        }
        // Each entry becomes an object named after its type plus "Info", e.g. "BulletInfo", with
        // once false.
        UI_ShowGameInfo.InfoType[] hud =
        {
            UI_ShowGameInfo.InfoType.Bullet, UI_ShowGameInfo.InfoType.Score, UI_ShowGameInfo.InfoType.BestScore,
            UI_ShowGameInfo.InfoType.RoundLeft, UI_ShowGameInfo.InfoType.TimeLeft, UI_ShowGameInfo.InfoType.KillInfo,
        };
        foreach (UI_ShowGameInfo.InfoType type in hud)
        {
            Info(g, type, false);
        }

        Add<UI_GamingUIManager>(r, "GamingUIManager");

        UI_PauseUI pause = Add<UI_PauseUI>(r, "PauseUI");
        // The screens use distinct names, PauseMain, Main and LoseMain, so a tap by name reaches
        // the intended screen's button.
        pause.mainButton = Button(pause.transform, "PauseMain", "主菜单");
        pause.restartButton = Button(pause.transform, "Continue", "继续");

        UI_LevelCompleteUI complete = Add<UI_LevelCompleteUI>(r, "LevelComplete");
        Transform c = complete.transform;
        complete.completeAudio = new Jun_AudioSetting { clip = new AudioClip { name = "level complete" } };
        complete.gameLevelUI = Node(c, "LevelResult");
        complete.starLevelImage = Add<Image>(complete.gameLevelUI.transform, "StarLevel");
        complete.starLevelIcon = new[] { Art("1 star"), Art("2 stars"), Art("3 stars") };
        complete.scoreText = Label(c, "ResultScore");
        // The reward lines are built with once true, unlike the HUD lines.
        Info(c, UI_ShowGameInfo.InfoType.RewardCoin, true);
        Info(c, UI_ShowGameInfo.InfoType.RewardExp, true);
        complete.battleUI = Node(c, "BattleResult");
        UI_Game_BattleCompleteUI battleResult = complete.battleUI.AddComponent<UI_Game_BattleCompleteUI>();
        battleResult.mPlayerNameText = Label(complete.battleUI.transform, "MyName");
        battleResult.mPlayerScoreText = Label(complete.battleUI.transform, "MyScore");
        battleResult.oPlayerNameText = Label(complete.battleUI.transform, "OpponentName");
        battleResult.oPlayerScoreText = Label(complete.battleUI.transform, "OpponentScore");
        complete.mainButton = Button(c, "Main", "主菜单");
        complete.restartButton = Button(c, "Restart", "重玩");
        complete.nextButton = Button(c, "Next", "下一关");
        // "bg" must exist before the c.Find("bg") below; otherwise Find returns null and the Bgs
        // line throws.
        Node(c, "bg");
        GameObject openLevel = Node(c, "OpenLevel");
        Label(openLevel.transform, "OpenLevelText", "开启全部关卡");
        // The Android side answers by object name, so the receiver stays active during play.
        UIGetLevelPayBtn levelPay = Add<UIGetLevelPayBtn>(r, "HBManager");
        levelPay.gameObject.AddComponent<Scene01GamePropGetSet>();
        Button(openLevel.transform, "Pay12", "购买").onClick.AddListener(levelPay.OnBtnPay12);
        Button(openLevel.transform, "Cancel", "取消").onClick.AddListener(levelPay.OnBtnCancel);
        // Bgs holds the pay panel first and the backdrop second.
        levelPay.Bgs = new[] { openLevel, c.Find("bg").gameObject };

        UI_LevelLoseUI lose = Add<UI_LevelLoseUI>(r, "LevelLose");
        lose.loseAudio = new Jun_AudioSetting { clip = new AudioClip { name = "level lose" } };
        lose.gameOverUI = Label(lose.transform, "GameOver", "游戏结束").gameObject;
        lose.mainButton = Button(lose.transform, "LoseMain", "主菜单");
        lose.restartButton = Button(lose.transform, "LoseRestart", "重玩");
        lose.watchVideoButton = Button(lose.transform, "WatchVideo", "看视频");

        // Activating the root wakes GameController, the player and every screen together.
        root.SetActive(true);
    }

    static void Info(Transform parent, UI_ShowGameInfo.InfoType type, bool once)
    {
        // The Text sits on the info object itself, so Host.Show prints it as "TypeInfo: value"
        // once it holds text.
        UI_ShowGameInfo info = Add<UI_ShowGameInfo>(parent, type + "Info");
        info.infoType = type;
        info.once = once;
        info.text = info.gameObject.AddComponent<Text>();
    }
}
