/*
 * Pins down the rules the jobs rest on: first-run defaults, control types and their bounds, score
 * and life loss with its grace time, spawner counts, item effects, limits on wins and revives, and
 * the lane mode's tables and ranges. As in JobTests, a scene is loaded on a clean engine,
 * PlayerPrefs are seeded first, host commands drive the game and results are read back. Contact is
 * made by placing a fish or item prefab on the player or its dau child instead of steering there.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on, related cases together.
/// </summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Holds a fish of the given kind with its dau on the player for 0.05 s, then destroys it and
    /// runs 0.05 s more, so each call is a single contact that can't repeat later.
    /// </summary>
    static void Hit(int kind)
    {
        GameObject fish = FishHeadOnPlayer(kind);
        Do("run 0.05");
        Object.Destroy(fish);
        Do("run 0.05");
    }

    [Fact]
    public void StartMenuButtonsReachTheirScreensAndServices()
    {
        Load("Begin");
        // Rate, share and invite reach outside services, so they are checked through the printed
        // lines.
        Do("press btRate", "press btShareFace", "press btInviteFace");
        Assert.True(Printed("OpenURL: " + MyConstan.rateLinkApp));
        Assert.True(Printed("Analytics: Click Rate"));
        Assert.True(Printed("Facebook share: " + MyConstan.linkApp));
        Assert.True(Printed("Facebook invite: " + MyConstan.linkApp));
        // The tutorial button prints a default ad and an analytics click and loads Tutorial.
        Do("press btTutorial");
        Assert.Equal("Tutorial", Scene);
        Assert.True(Printed("Ad shown: default"));
        Assert.True(Printed("Analytics: Click Tutorial"));
        Do("tap btTutorialHome");
        Assert.Equal("Begin", Scene);
        Do("press btOption");
        Assert.Equal("SceneOption", Scene);
        Assert.True(Printed("Analytics: Click Option"));
        // Begin is loaded again because the option screen isn't left here; btMore leads to
        // QuangCao.
        Load("Begin");
        Do("press btMore");
        Assert.Equal("QuangCao", Scene);
    }

    [Fact]
    public void DefaultLanguageFallsBackToEnglishAndUnsetIsDerivedAgain()
    {
        // A system language with no index of its own falls back to 3.
        Application.systemLanguage = SystemLanguage.Afrikaans;
        Load("Begin");
        Assert.Equal(3, PlayerPrefs.GetInt("Language"));
        // Deleting the key makes the next Begin derive it again from the system language: German
        // gives 5 and flag5.
        PlayerPrefs.DeleteKey("Language");
        Application.systemLanguage = SystemLanguage.German;
        Load("Begin");
        Assert.Equal(5, PlayerPrefs.GetInt("Language"));
        Assert.Equal("flag5", Get<Button>("btSetLanguage").image.sprite.name);
    }

    [Fact]
    public void MapUnlocksLevelOneOnTheFirstRun()
    {
        // Empty PlayerPrefs save level 1, so only btLevel1 is unlocked and pressing btLevel2 stays
        // on the map.
        Load("MapLoading2");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.False(Obj("btLevel1").transform.Find("lock").gameObject.activeSelf);
        Assert.True(Obj("btLevel2").transform.Find("lock").gameObject.activeSelf);
        Do("press btLevel2");
        Assert.Equal("MapLoading2", Scene);
    }

    [Fact]
    public void OptionPopupTogglesAndDefaults()
    {
        Load("Level3");
        Do("press btPause", "press btPauseOption");
        // The controller type defaults to 1 inside a level as well.
        Assert.Equal(1, PlayerPrefs.GetInt("typeControler"));
        Assert.Equal("open", Get<Image>("btOptionMusic").sprite.name);
        // Music and sound go to 2 and show close; sensor saves 2 as the controller type and shows
        // open.
        Do("press btOptionMusic", "press btOptionSound", "press btOptionSensor");
        Assert.Equal(2, PlayerPrefs.GetInt("music_bg"));
        Assert.Equal(2, PlayerPrefs.GetInt("sound_fx"));
        Assert.Equal(2, PlayerPrefs.GetInt("typeControler"));
        Assert.Equal("close", Get<Image>("btOptionMusic").sprite.name);
        Assert.Equal("open", Get<Image>("btOptionSensor").sprite.name);
        // A second press returns music and sound to 1, so each toggle alternates between 1 and 2.
        Do("press btOptionMusic", "press btOptionSound");
        Assert.Equal(1, PlayerPrefs.GetInt("music_bg"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound_fx"));
        Do("press btOptionMenu");
        Assert.Equal("Begin", Scene);
    }

    [Fact]
    public void DragJoystickBoundsAndSua()
    {
        PlayerPrefs.SetInt("typeControler", 1);
        CalmLevel(3);
        Transform player = Obj("Player").transform;
        // A drag right from screen point 960, 540 moves the player past x 0.2.
        Do("touch 960 540 began", "touch 1060 540 moved", "touch 1160 540 moved", "touch 1160 540 ended");
        float right = player.position.x;
        Assert.True(right > 0.2f);
        // Dragging back left in 100-pixel steps (1060, 960, 860, 760) sets quayDau and moves the
        // player more than 0.4 left.
        Do("touch 1160 540 began");
        for (int x = 1060; x >= 760; x -= 100)
        {
            Do("touch " + x + " 540 moved");
        }
        Assert.True(Get<FishPlayerScript>("Player").quayDau);
        Assert.True(player.position.x < right - 0.4f);

        // With gamepad chosen, six moves 100 pixels right of the Joystick's screen point push the
        // player more than 0.3 right.
        Do("press btControlGamePad");
        Vector3 stick = Camera.main.WorldToScreenPoint(Obj("Joystick").transform.position);
        float before = player.position.x;
        for (int i = 0; i < 6; i++)
        {
            Do(JobTests.FormattableString("touch {0} {1} moved", stick.x + 100, stick.y));
        }
        Assert.True(player.position.x > before + 0.3f);

        // A player placed at x 20 is back under x 8.6 after 0.05 s.
        player.position = new Vector3(20, 0, -1);
        Do("run 0.05");
        Assert.True(player.position.x < 8.6f);

        // Back on touch control, a player set on Sua has stopMove set, and a tap then leaves its
        // position unchanged.
        PlayerPrefs.SetInt("typeControler", 1);
        player.position = Obj("Sua").transform.position;
        Do("run 0.05");
        Vector3 stopped = player.position;
        JobTests.TapWorld(4, 4);
        Do("run 0.3");
        Assert.True(Get<FishPlayerScript>("Player").stopMove);
        Assert.Equal(stopped, player.position);
    }

    [Fact]
    public void HitsDropTheScoreToItsTierFloorAndGraceIgnoresHits()
    {
        CalmLevel(3);
        // A hit costs a life and drops the score to the lower hundred: 250 gives 200, and later 50
        // gives 0.
        Player.scores = 250;
        Hit(4);
        Assert.Equal(2, Player.lifes);
        Assert.Equal(200, Player.scores);
        // A hit 0.5 s later falls inside the 3 s grace time, costs nothing and must not print an
        // exception.
        Do("run 0.5");
        Hit(4);
        Assert.Equal(2, Player.lifes);
        Assert.False(Printed("Exception"));
        // After 3.5 s more the grace is over, so the next hit counts.
        Do("run 3.5");
        Player.scores = 50;
        Hit(4);
        Assert.Equal(1, Player.lifes);
        Assert.Equal(0, Player.scores);
        Do("run 3.5");
        // A bomb placed on the player takes the last life, spawns EffectBomb and is removed.
        Object.Instantiate(Get<AddItems>("AddItems").prefabBombItem).position = Obj("Player").transform.position;
        Do("run 0.05");
        Assert.Equal(0, Player.lifes);
        Assert.NotNull(Obj("EffectBomb(Clone)"));
        Assert.Null(Obj("Bomb(Clone)"));
    }

    [Fact]
    public void ThornyFishCostPoints()
    {
        // In Level4 a kind-1 fish takes 10 points off, 50 to 40, and costs no life.
        CalmLevel(4);
        Player.scores = 50;
        FishAtHead(1);
        Do("run 0.05");
        Assert.Equal(40, Player.scores);
        Assert.Equal(3, Player.lifes);
    }

    [Fact]
    public void SpawnersKeepTheirCountsAndSchoolsFreeTheirSlot()
    {
        // Level19 spawns one kind-5 fish, named 1005, within 0.5 s.
        Load("Level19");
        Do("run 0.5");
        var five = Get<AddFishLevel10>("AddFish");
        Assert.Equal(1, five.numberFish5curnet);
        Assert.NotNull(Obj("1005"));

        Load("Level15");
        Do("run 0.3");
        // Level15 starts one school of each kind.
        var spawner = Get<AddgroupFishScript>("AddGroupFish");
        Assert.Equal(1, spawner.numberGroupFish1curnet);
        Assert.Equal(1, spawner.numberGroupFish2curnet);
        GameObject school = Obj("GroupFish1(Clone)");
        // Members are copied first so the loop doesn't enumerate the school's children while
        // eating removes them.
        var members = new List<Transform>();
        foreach (Transform member in school.transform)
        {
            members.Add(member);
        }
        foreach (Transform member in members)
        {
            member.position = Obj("Player").transform.Find("dau").position;
            Do("run 0.05");
        }
        // Eating the whole school gives 60 points; the emptied school is destroyed and a new
        // GroupFish1 takes its slot, keeping the count at 1.
        RunUntil(() => Player.scores >= 60, 1);
        Assert.Equal(60, Player.scores);
        Do("run 0.3");
        // This relies on UnityEngine.Object's == reporting a destroyed object as null.
        Assert.True(school == null);
        Assert.NotNull(Obj("GroupFish1(Clone)"));
        Assert.Equal(1, spawner.numberGroupFish1curnet);
    }

    [Fact]
    public void SpeedItemBoostsForFiveSeconds()
    {
        CalmLevel(3);
        var steer = Get<FishPlayerScript>("Player");
        float speed = steer.speed;
        // The speed item multiplies speed by 1.5 and spawns Thunder; after 5.1 s the saved speed
        // is back.
        Object.Instantiate(Get<AddItemSpeed>("AddItemSpeed").itemSpeedPrefab).position = Obj("Player").transform.Find("dau").position;
        Do("run 0.05");
        Assert.Equal(speed * 1.5f, steer.speed, 3);
        Assert.NotNull(Obj("Thunder(Clone)"));
        Do("run 5.1");
        Assert.Equal(speed, steer.speed, 3);
    }

    [Fact]
    public void DarkLevelLightBulbsAndPickups()
    {
        // In Level28 the light's spotAngle shrinks to spotAngleMin within 5.4 s, and a bongden is
        // present.
        CalmLevel(28);
        var light = Get<LightScript>("lightPlayer");
        Do("run 5.4");
        Assert.True(light.spotAngle <= light.spotAngleMin);
        Assert.NotNull(Obj("bongden"));
        float angle = light.spotAngle;
        Transform prefab = Get<AddLightScript>("AddLight").hoasangPrefab;
        // A hoasang pickup on the player widens the angle by more than 14.
        Object.Instantiate(prefab).position = Obj("Player").transform.position;
        Do("run 0.05");
        Assert.True(light.spotAngle > angle + 14);
        var pickups = new List<HoaSangScript>();
        // Ten pickups placed away from the player start at speed 0.4 at most, soon take a taget
        // beyond 1 on some axis, and at least one exceeds 1.05 within a second.
        for (int i = 0; i < 10; i++)
        {
            Transform pickup = Object.Instantiate(prefab);
            pickup.position = new Vector3(5, 3, -1);
            pickups.Add(pickup.GetComponent<HoaSangScript>());
        }
        EngineHost.Frame();
        Assert.All(pickups, p => Assert.True(p.velocity.magnitude <= 0.401f));
        Do("run 0.05");
        Assert.Contains(pickups, p => Mathf.Abs(p.taget.x) > 1 || Mathf.Abs(p.taget.y) > 1);
        Do("run 1");
        // p && skips pickups already destroyed, through UnityEngine.Object's bool conversion.
        Assert.Contains(pickups, p => p && p.velocity.magnitude > 1.05f);
    }

    [Fact]
    public void WithThreeLivesTheFairyFishMustBeTappedFirst()
    {
        // With three lives and 300 points the win waits for tienCa to be tapped; only then does
        // the game end, saving level 4 and Score 300.
        PlayerPrefs.SetInt("level", 3);
        CalmLevel(3);
        Player.scores = 300;
        Do("run 0.5");
        Assert.NotNull(Obj("tienCa"));
        Assert.False(Game.endGame);
        Do("tap tienCa", "run 2.5");
        Assert.True(Game.endGame);
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Equal(300, PlayerPrefs.GetInt("Score"));
        Assert.True(Get<Animator>("WinPopup").GetBool("show"));
    }

    [Fact]
    public void LevelIsRaisedOnlyFromTheHighestAndNeverPast40()
    {
        // Winning level 3 with 5 saved leaves 5: only a win on the highest saved level raises it.
        PlayerPrefs.SetInt("level", 5);
        WinCalmLevel(3, "0.5");
        Assert.True(Game.endGame);
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        // A win at level 40 keeps 40.
        PlayerPrefs.SetInt("level", 40);
        WinCalmLevel(40, "0.5");
        Assert.True(Game.endGame);
        Assert.Equal(40, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void AtMostTwoRevivesAndNoneWithNoAds()
    {
        CalmLevel(3);
        // Two revives each give one life; a third zero goes straight to game over with no offer.
        for (int i = 0; i < 2; i++)
        {
            Player.lifes = 0;
            Do("run 0.5", "press btReviveVideo");
            Assert.Equal(1, Player.lifes);
        }
        Player.lifes = 0;
        Do("run 0.5");
        Assert.Null(Obj("PopupShowAdGetLife"));
        Assert.True(Game.endGame);
        Assert.True(Get<Animator>("PopupGameOver").GetBool("show"));

        // With NoAds 1 there is no revive offer, and leaving to the menu prints no default ad.
        PlayerPrefs.SetInt("NoAds", 1);
        CalmLevel(3);
        Player.lifes = 0;
        Do("run 0.5");
        Assert.Null(Obj("PopupShowAdGetLife"));
        Assert.True(Game.endGame);
        Do("press btOverMenu");
        Assert.Equal("Begin", Scene);
        Assert.False(Printed("Ad shown: default"));
    }

    [Fact]
    public void NoVideoShowsTheInternetPopupAndEndsTheRound()
    {
        CalmLevel(3);
        Player.lifes = 0;
        Do("run 0.5");
        // ads off makes the video unavailable: popupCheckInternet opens, the round ends at 0 lives
        // and timeScale goes back to 1.
        Do("ads off", "press btReviveVideo");
        Assert.NotNull(Obj("popupCheckInternet"));
        Assert.True(Game.endGame);
        Assert.Equal(0, Player.lifes);
        Assert.Equal(1, Time.timeScale);
        // The game-over video also only reopens that popup, adds no coin and shows no ad.
        Do("press btCloseCheckInternet", "press btOverVideo");
        Assert.NotNull(Obj("popupCheckInternet"));
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.False(Printed("Ad shown"));
    }

    [Fact]
    public void CompletePopupMapMoreAndRatePromptLevels()
    {
        // A level 4 win shows no rate prompt, unlike level 3; btCompleteMore leads to QuangCao.
        WinCalmLevel(4, "2.5");
        Assert.NotNull(Obj("PopupGameComplete"));
        Assert.Null(Obj("rateObj"));
        Do("press btCompleteMore");
        Assert.Equal("QuangCao", Scene);
        Assert.True(Printed("Analytics: Click More"));
        // After a second win the map button leads to MapLoading2, and a default ad is printed.
        WinCalmLevel(4, "2.5");
        Do("press btCompleteMap");
        Assert.Equal("MapLoading2", Scene);
        Assert.True(Printed("Ad shown: default"));
    }

    [Fact]
    public void LanesTapsSwipesAndFormsStayInRange()
    {
        // TutorialNumber 4 skips the tutorial, so the lane game starts in DEFAULT.
        PlayerPrefs.SetInt("TutorialNumber", 4);
        Load("GamePlay");
        var player = Get<FishPlayerControler>("Player");
        Assert.Equal(StateFishPlayer.DEFAULT, player.state);
        Obj("AddFish").SetActive(false);
        // A and LeftArrow both move left and stop at lane 0, x -2.1; lanes sit 1.4 apart, so lane
        // 2 is at 0.7 and lane 3 at 2.1.
        Do("key A", "key LeftArrow");
        Assert.Equal(0, player.indexPosition);
        Assert.Equal(-2.1f, player.transform.position.x, 3);
        // From lane 0 these taps, swipes and keys end at lane 3; a left swipe then moves back to
        // lane 2.
        Do("tap 900 300", "touch 300 500 began", "touch 800 520 ended", "key D", "key RightArrow");
        Assert.Equal(3, player.indexPosition);
        Do("touch 800 500 began", "touch 300 480 ended");
        Assert.Equal(2, player.indexPosition);
        // Twenty W presses stop at form 17, with only fishs[17] shown.
        for (int i = 0; i < 20; i++)
        {
            Do("key W");
        }
        Assert.Equal(17, player.indexFish);
        Assert.True(player.fishs[17].activeSelf);
        Assert.False(player.fishs[16].activeSelf);
        // ShowBoss followed by DownFishLevel leaves the form at 17.
        player.ShowBoss();
        player.DownFishLevel();
        Assert.Equal(17, player.indexFish);
    }

    [Fact]
    public void LaneItems()
    {
        PlayerPrefs.SetInt("TutorialNumber", 4);
        Load("GamePlay");
        Obj("AddFish").SetActive(false);
        var player = Get<FishPlayerControler>("Player");
        AddFish addFish = player.addFish;
        // Places the item prefab at the given ItemType index on the player and runs 0.05 s for one
        // pickup.
        System.Action<int> take = i =>
        {
            Object.Instantiate(addFish.itemPrefabs[i]).position = player.transform.position;
            Do("run 0.05");
        };
        // A starfish adds 15 points and spawns ParticleEatStar.
        take((int)ItemType.STARFISH);
        Assert.Equal(15, GamePlay.instance.score);
        Assert.NotNull(Obj("ParticleEatStar(Clone)"));
        take((int)ItemType.UPLEVEL);
        take((int)ItemType.UPLEVEL);
        Assert.Equal(2, player.indexFish);
        // A mushroom lowers the form by one and sets the score to that form's entry in
        // scoreLevels.
        take((int)ItemType.MUSHROOM);
        Assert.Equal(1, player.indexFish);
        Assert.Equal(GamePlay.instance.scoreLevels[1], GamePlay.instance.score);
        // The speed item raises Time.timeScale to 1.5 and shows speedEffect.
        take((int)ItemType.UPSPEED);
        Assert.Equal(1.5f, Time.timeScale);
        Assert.NotNull(Obj("speedEffect"));
        take((int)ItemType.PROTECT);
        Assert.NotNull(Obj("protect"));
        // While protect is shown, fishPrefabs[10], which ended the round in LaneMode, leaves the
        // state at DEFAULT.
        Object.Instantiate(addFish.fishPrefabs[10]).position = player.transform.position;
        Do("run 0.05");
        Assert.Equal(StateFishPlayer.DEFAULT, player.state);
        // Hunting shows bossFish and hides the form; W raises it unseen, and after 12 s the boss
        // is gone and fishs[2] is shown.
        take((int)ItemType.HUNTTING);
        Assert.True(player.isHunting);
        Assert.NotNull(Obj("bossFish"));
        Assert.False(player.fishs[1].activeSelf);
        Do("key W");
        Assert.False(player.fishs[2].activeSelf);
        Do("run 12");
        Assert.Null(Obj("bossFish"));
        Assert.True(player.fishs[2].activeSelf);
    }

    [Fact]
    public void TutorialStateHoldsSpawningOnTheFirstPlays()
    {
        // TutorialNumber 3 keeps the player in TUTORIAL for 2 s with no fish spawned; 4 starts in
        // DEFAULT without TutorialPanel.
        PlayerPrefs.SetInt("TutorialNumber", 3);
        Load("GamePlay");
        Do("run 2");
        Assert.Equal(StateFishPlayer.TUTORIAL, Get<FishPlayerControler>("Player").state);
        Assert.DoesNotContain(Enumerable.Range(0, 22), i => Obj("fish" + i + "(Clone)") != null);
        PlayerPrefs.SetInt("TutorialNumber", 4);
        Load("GamePlay");
        Assert.Equal(StateFishPlayer.DEFAULT, Get<FishPlayerControler>("Player").state);
        Assert.Null(Obj("TutorialPanel"));
    }

    [Fact]
    public void AddFishTablesFollowTheFormAndTheKillZoneRemovesFish()
    {
        PlayerPrefs.SetInt("TutorialNumber", 4);
        Load("GamePlay");
        var player = Get<FishPlayerControler>("Player");
        AddFish addFish = player.addFish;
        // LoadArrayFishAdd reads player.indexFish: form 3 gives fish 5, 4, 7, 8, items 1, 2, 5 and
        // timeAdd 0.05; form 16 gives 16, 18, 21; form 18 gives none.
        player.indexFish = 3;
        addFish.LoadArrayFishAdd();
        Assert.Equal(new[] { 5, 4, 7, 8 }, addFish.listFishAdd);
        Assert.Equal(new[] { 1, 2, 5 }, addFish.listItemAdd);
        Assert.Equal(0.05f, addFish.timeAdd);
        player.indexFish = 16;
        addFish.LoadArrayFishAdd();
        Assert.Equal(new[] { 16, 18, 21 }, addFish.listFishAdd);
        player.indexFish = 18;
        addFish.LoadArrayFishAdd();
        Assert.Empty(addFish.listFishAdd);
        // A fish placed at DestroyFish is removed within 0.05 s.
        Object.Instantiate(addFish.fishPrefabs[0]).position = Obj("DestroyFish").transform.position;
        Do("run 0.05");
        Assert.Null(Obj("fish0(Clone)"));
    }
}
