/*
 * Drives each job the game offers end to end through the GameTest helpers. A scene is loaded, host
 * commands such as press, tap, touch, key, run and ads are issued, and results are read back from
 * PlayerPrefs, scene objects, the active scene name and the host's printed output. Values a test
 * depends on are written into PlayerPrefs before Load, because the base constructor empties them
 * for every test. TapWorld and FormattableString are also called from RuleTests.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test for each job the game offers, through the host's scenes.
/// </summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Reads MySocial's non-public instance field captionShareText by reflection; if the field is
    /// renamed, GetField returns null and the chained GetValue throws a NullReferenceException
    /// rather than failing an assertion.
    /// </summary>
    public static string Caption(MySocial social)
    {
        return (string)typeof(MySocial).GetField("captionShareText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(social);
    }

    /// <summary>
    /// Converts a world point to screen pixels with the main camera and taps there, so a test can
    /// aim at sea coordinates whatever the camera's size or position; only the screen x and y are
    /// sent.
    /// </summary>
    public static void TapWorld(float x, float y)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Do(FormattableString("tap {0} {1}", screen.x, screen.y));
    }

    /// <summary>
    /// Formats with the invariant culture so the command text doesn't depend on the machine: 960.5f
    /// is written "960.5" even where the current culture would write "960,5".
    /// </summary>
    public static string FormattableString(string format, params object[] values)
    {
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, values);
    }

    [Fact]
    public void StartMenu()
    {
        // A French system language on a first run makes the start menu save Language 4 and show
        // the flag4 sprite.
        Application.systemLanguage = SystemLanguage.French;
        Load("Begin");
        // Loading Begin with empty PlayerPrefs writes the defaults: 1 for the controller type, the
        // music and the sound.
        Assert.Equal(1, PlayerPrefs.GetInt("typeControler"));
        Assert.Equal(1, PlayerPrefs.GetInt("music_bg"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound_fx"));
        Assert.Equal(4, PlayerPrefs.GetInt("Language"));
        Assert.Equal("flag4", Get<Button>("btSetLanguage").image.sprite.name);
        // The language list exists only while it is open, and closing it with btCloseLanguage
        // keeps the saved index at 4.
        Assert.Null(Obj("scrollLanguage"));
        Do("press btSetLanguage");
        Assert.NotNull(Obj("scrollLanguage"));
        Do("press btCloseLanguage");
        Assert.Null(Obj("scrollLanguage"));
        Assert.Equal(4, PlayerPrefs.GetInt("Language"));
        // Picking btLanguage5 closes the list and saves 5 in one press, and the flag sprite
        // follows the saved index.
        Do("press btSetLanguage", "press btLanguage5");
        Assert.Null(Obj("scrollLanguage"));
        Assert.Equal(5, PlayerPrefs.GetInt("Language"));
        Assert.Equal("flag5", Get<Button>("btSetLanguage").image.sprite.name);
        // Play doesn't switch scenes at once: the scene is still Begin after 0.2 s and MapLoading2
        // after 0.4 s.
        Do("press btPlay", "run 0.2");
        Assert.Equal("Begin", Scene);
        Do("run 0.2");
        Assert.Equal("MapLoading2", Scene);
    }

    [Fact]
    public void LanguageOfTheSavedIndex()
    {
        // A saved index of 4 is used as is in a level, without passing through the start menu, and
        // gives the French rate text and share caption.
        PlayerPrefs.SetInt("Language", 4);
        Load("Level3");
        Assert.StartsWith("Si vous aimez ce jeu", Game.rateText);
        Assert.StartsWith("Les gros poissons", Caption(Get<MySocial>("MySocial")));
    }

    [Fact]
    public void LevelMap()
    {
        // With level 3 saved, btLevel3 has its lock child hidden and btLevel4 still shows it.
        PlayerPrefs.SetInt("level", 3);
        Load("MapLoading2");
        Assert.False(Obj("btLevel3").transform.Find("lock").gameObject.activeSelf);
        Assert.True(Obj("btLevel4").transform.Find("lock").gameObject.activeSelf);
        // A locked level opens popupUnlock and stays on the map.
        Do("press btLevel4");
        Assert.NotNull(Obj("popupUnlock"));
        Assert.Equal("MapLoading2", Scene);
        Do("press btLevel3");
        Assert.Equal("Level3", Scene);
        Load("MapLoading2");
        Do("press btBack");
        Assert.Equal("Begin", Scene);
        Load("MapLoading2");
        // btMapHome is reached with tap rather than press, and leads to Begin like btBack.
        Do("tap btMapHome");
        Assert.Equal("Begin", Scene);
    }

    [Fact]
    public void SettingsScreen()
    {
        Load("SceneOption");
        // Toggles on this screen are SpriteRenderers showing an open or close sprite; touch
        // control is open by default.
        Assert.Equal("open", Get<SpriteRenderer>("btTouch").sprite.name);
        // Tapping btGamepad saves 3, moves the open sprite from btTouch to btGamepad and plays
        // buttonSound on the AudioSource of Managers.
        Do("tap btGamepad");
        Assert.Equal(3, PlayerPrefs.GetInt("typeControler"));
        Assert.Equal("open", Get<SpriteRenderer>("btGamepad").sprite.name);
        Assert.Equal("close", Get<SpriteRenderer>("btTouch").sprite.name);
        Assert.Contains("buttonSound", Get<AudioSource>("Managers").played);
        // One tap moves each of the music and sound settings from 1 to 2, and 2 shows the close
        // sprite.
        Do("tap btMusicBg", "tap btSoundFx");
        Assert.Equal(2, PlayerPrefs.GetInt("music_bg"));
        Assert.Equal(2, PlayerPrefs.GetInt("sound_fx"));
        Assert.Equal("close", Get<SpriteRenderer>("btMusicBg").sprite.name);
        Do("tap btBack");
        Assert.Equal("Begin", Scene);
    }

    [Fact]
    public void PauseAndInLevelOptions()
    {
        Load("Level3");
        // Pausing sets Time.timeScale to 0 and PausePopup appears; continuing restores 1 and
        // removes the popup.
        Do("tap btPausePlaying");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Obj("PausePopup"));
        Do("press btPauseContinue");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Obj("PausePopup"));
        // Leaving the option popup gives timeScale 1 again; touch hides the Joystick, gamepad
        // saves 3 and shows it, and btOptionBack closes OptionPopup.
        Do("press btPause", "press btPauseOption", "press btOptionTouch", "press btOptionBack");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Obj("Joystick"));
        Do("press btPause", "press btPauseOption", "press btOptionGamepad", "press btOptionBack");
        Assert.Equal(3, PlayerPrefs.GetInt("typeControler"));
        Assert.NotNull(Obj("Joystick"));
        Assert.Null(Obj("OptionPopup"));
        // Going from a paused level to the map also resets timeScale to 1; Time.timeScale is
        // global in Unity, so it would otherwise carry into the next scene.
        Do("press btPause", "press btPauseBack");
        Assert.Equal("MapLoading2", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ControlsPanel()
    {
        Load("Level1");
        // Level1 opens with the controls menu shown and the game paused at timeScale 0 until a
        // control is chosen.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get<Animator>("MenuControls").GetBool("show"));
        // Choosing gamepad saves 3, resumes at timeScale 1, tints its button green and shows the
        // Joystick.
        Do("press btControlGamePad");
        Assert.Equal(3, PlayerPrefs.GetInt("typeControler"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Color.green, Get<Image>("btControlGamePad").color);
        Assert.NotNull(Obj("Joystick"));
        // Showing the panel again pauses once more, and choosing touch removes the Joystick.
        Do("press btShowHideControls");
        Assert.Equal(0, Time.timeScale);
        Do("press btControlTouch");
        Assert.Null(Obj("Joystick"));
        // Setting endGame directly makes the level remove btShowHideControls within 0.5 s.
        Game.endGame = true;
        Do("run 0.5");
        Assert.Null(Obj("btShowHideControls"));
    }

    [Fact]
    public void SteeringByTap()
    {
        // Touch control (1) on the emptied sea of CalmLevel(3), so no fish or bomb gets in the way
        // of the steering.
        PlayerPrefs.SetInt("typeControler", 1);
        CalmLevel(3);
        // A tap up and to the right draws the player toward it: after 0.5 s it is past x 1 and y
        // 0.5, and quayDau stays false.
        TapWorld(4, 2);
        Do("run 0.5");
        Vector3 position = Obj("Player").transform.position;
        Assert.True(position.x > 1 && position.y > 0.5f);
        Assert.False(Get<FishPlayerScript>("Player").quayDau);
        // A tap on the left sets quayDau and moves the player more than half a unit left of the
        // saved position within 0.3 s.
        TapWorld(-4, 2);
        Do("run 0.3");
        Assert.True(Get<FishPlayerScript>("Player").quayDau);
        Assert.True(Obj("Player").transform.position.x < position.x - 0.5f);
    }

    [Fact]
    public void LevelSea()
    {
        // Level7 keeps its own spawner; only numberFish2 is zeroed before the counts of kind 1 and
        // of the first school are checked.
        Load("Level7");
        var spawner = Get<AddFishLevel4>("AddFish");
        spawner.numberFish2 = 0;
        Do("run 0.5");
        // Within 0.5 s the spawner fills kind 1 up to numberFish1 and starts exactly one school.
        Assert.Equal(spawner.numberFish1, spawner.numberFish1curnet);
        Assert.Equal(1, spawner.numberGroupFish1curnet);
        var school = Get<GroupFishScript>("GroupFish1(Clone)");
        Transform member = school.transform.Find("fish");
        Vector3 start = member.position;
        Do("run 0.5");
        Assert.NotEqual(start, member.position);
        // Marking every member as past its target makes the school reset numberFishPassTaget to 0
        // and give the members a new, nonzero taget.
        school.numberFishPassTaget = school.numberFish;
        Do("run 0.1");
        Assert.Equal(0, school.numberFishPassTaget);
        Assert.NotEqual(Vector2.zero, member.GetComponent<FishScript>().taget);
        // After 5 more seconds a Bomb is in the sea and numberBombItem reads 2; one second later
        // an ItemSpeed has appeared.
        Do("run 5");
        Assert.NotNull(Obj("Bomb(Clone)"));
        Assert.Equal(2, Get<AddItems>("AddItems").numberBombItem);
        Do("run 1");
        Assert.NotNull(Obj("ItemSpeed(Clone)"));
    }

    [Fact]
    public void EatingAndGrowing()
    {
        Load("Level3");
        // Level3 starts the player at scale 0.28; the other kinds are zeroed so that kind-1 fish
        // such as 1001 are the only ones spawned.
        Assert.Equal(0.28f, Obj("Player").transform.localScale.x, 3);
        var spawner = Get<AddFishLevel2>("AddFish");
        spawner.numberFish2 = spawner.numberFish3 = spawner.numberFish4 = 0;
        Do("run 0.3");
        Vector3 head = Obj("Player").transform.Find("dau").position;
        // Moving 1001 onto the head child dau is what makes contact; the score rises by 10 and
        // numberFish1curnet then reads 2.
        Obj("1001").transform.position = head;
        RunUntil(() => Player.scores > 0);
        Assert.Equal(10, Player.scores);
        Assert.Equal(2, spawner.numberFish1curnet);
        Do("run 0.05");
        // A floating ScoreFish text shows the points gained.
        Assert.Equal("+10", Get<TextMesh>("ScoreFish(Clone)").text);

        // From 95, one kind-1 fish takes the score past 100, which puts the player at level 5 with
        // scale 0.42 and opens the panel of fish it can now eat, with levelFish 1.
        Player.scores = 95;
        FishAtHead(1);
        RunUntil(() => Player.scores > 95);
        Assert.Equal(5, Player.level);
        Assert.Equal(0.42f, Obj("Player").transform.localScale.x, 3);
        Assert.NotNull(Obj("panelFishEatAble"));
        Assert.Equal(1, Get<PopUpFishAbleEat>("popUpFishEatAble").levelFish);
        // From 195 the next fish gives level 7 and scale 0.7.
        Player.scores = 195;
        FishAtHead(1);
        RunUntil(() => Player.scores > 195);
        Assert.Equal(7, Player.level);
        Assert.Equal(0.7f, Obj("Player").transform.localScale.x, 3);
    }

    [Fact]
    public void BeingEaten()
    {
        CalmLevel(3);
        // At 150 points a kind-4 fish with its dau on the player costs a life and drops the score
        // to 100, starts a 3-second grace timer and puts the player back at x 0.
        Player.scores = 150;
        Obj("Player").transform.position = new Vector3(2, 1, -1);
        FishHeadOnPlayer(4);
        RunUntil(() => Player.lifes < 3);
        Assert.Equal(2, Player.lifes);
        Assert.Equal(100, Player.scores);
        Assert.Equal(3, Player.timeLifeDelayNow);
        Assert.Equal(0, Obj("Player").transform.position.x);
        Assert.NotNull(Obj("panelFishEatAble"));
        // The lives text and the Lifes sprite follow within 0.3 s.
        Do("run 0.3");
        Assert.Equal("2", Get<Text>("textLifes").text);
        Assert.Equal("life2", Get<SpriteRenderer>("Lifes").sprite.name);
    }

    [Fact]
    public void Winning()
    {
        // With Score 50 saved, the win saves 360, the old 50 plus the 310 reached, and raises
        // level from 1 to 2.
        PlayerPrefs.SetInt("level", 1);
        PlayerPrefs.SetInt("Score", 50);
        CalmLevel(1);
        // A control is chosen first because Level1 opens paused.
        Do("press btControlTouch");
        Player.lifes = 2;
        // Two lives and 310 points end Level1 as a win within 0.5 s, with the win animator shown
        // and PraticleWin spawned.
        Player.scores = 310;
        Do("run 0.5");
        Assert.True(Get<Animator>("WinPopup").GetBool("show"));
        Assert.NotNull(Obj("PraticleWin(Clone)"));
        Assert.Equal(360, PlayerPrefs.GetInt("Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        // About 2 s later WinPopup is gone and PopupGameComplete is shown.
        Do("run 2");
        Assert.NotNull(Obj("PopupGameComplete"));
        Assert.Null(Obj("WinPopup"));
    }

    [Fact]
    public void LosingAndRevive()
    {
        CalmLevel(3);
        // Zero lives opens the revive offer and pauses; the video gives one life, resumes and
        // closes the offer.
        Player.lifes = 0;
        Do("run 0.5");
        Assert.NotNull(Obj("PopupShowAdGetLife"));
        Assert.Equal(0, Time.timeScale);
        Do("press btReviveVideo");
        Assert.Equal(1, Player.lifes);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Obj("PopupShowAdGetLife"));
        // Declining the next offer ends the game and shows the game-over animator.
        Player.lifes = 0;
        Do("run 0.5", "press btReviveClose");
        Assert.True(Game.endGame);
        Assert.True(Get<Animator>("PopupGameOver").GetBool("show"));
    }

    [Fact]
    public void GameOverPopup()
    {
        CalmLevel(3);
        // A skipped ad grants nothing; only a watched one adds 100 coin and shows textOverCoin.
        Do("ads skip", "press btOverVideo");
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.Null(Obj("textOverCoin"));
        Do("ads on", "press btOverVideo");
        Assert.Equal(100, PlayerPrefs.GetInt("coin"));
        Assert.Equal("you get 100 coin", Get<Text>("textOverCoin").text);
        // Sharing removes the share button.
        Do("press btOverShare");
        Assert.Null(Obj("btOverShare"));
        // Retry reloads Level3, so the host prints its load line a second time.
        Do("press btOverRetry", "run 0.6");
        Assert.Equal(2, EngineHost.Output.Count(line => line == "Scene loaded: Level3"));
        Do("press btOverMap");
        Assert.Equal("MapLoading2", Scene);
        CalmLevel(3);
        Do("press btOverMenu");
        Assert.Equal("Begin", Scene);
        // Three default ads are printed across the whole sequence.
        Assert.Equal(3, EngineHost.Output.Count(line => line == "Ad shown: default"));
    }

    [Fact]
    public void LevelCompletePopup()
    {
        // Level 3 is the highest saved level; its win gives 30 coin and a rate prompt showing
        // Game.rateText.
        PlayerPrefs.SetInt("level", 3);
        WinCalmLevel(3, "2.5");
        Assert.NotNull(Obj("PopupGameComplete"));
        Assert.Equal(30, PlayerPrefs.GetInt("coin"));
        Assert.Equal("Get 30 coin", Get<Text>("textCompleteCoin").text);
        Assert.NotNull(Obj("rateObj"));
        Assert.Equal(Game.rateText, Get<Text>("textRateContent").text);
        // A skipped ad leaves 30 coin and a watched one adds 100, giving 130.
        Do("ads skip", "press btCompleteVideo");
        Assert.Equal(30, PlayerPrefs.GetInt("coin"));
        Do("ads on", "press btCompleteVideo");
        Assert.Equal(130, PlayerPrefs.GetInt("coin"));
        // Rating opens the rate link and removes rateObj; continue then loads Level4 within 0.2 s.
        Do("press btCompleteRate");
        Assert.True(Printed("OpenURL: " + MyConstan.rateLinkApp));
        Assert.Null(Obj("rateObj"));
        Do("press btCompleteContinue", "run 0.2");
        Assert.Equal("Level4", Scene);
    }

    [Fact]
    public void MoreGamesScreen()
    {
        Load("QuangCao");
        // adGame1 opens the all-apps link and logs the analytics click; imageAd opens the same
        // link again and removes itself, so the link is printed twice.
        Do("tap adGame1");
        Assert.True(Printed("OpenURL: " + MyConstan.linkAppAll));
        Assert.True(Printed("Analytics: Click link others app"));
        Do("tap imageAd");
        Assert.Null(Obj("imageAd"));
        Assert.Equal(2, EngineHost.Output.Count(line => line == "OpenURL: " + MyConstan.linkAppAll));
        Do("tap imageAdClose");
        Assert.Null(Obj("ImageAdPanel"));
        Do("press btBack");
        Assert.Equal("Begin", Scene);
    }

    [Fact]
    public void SocialShare()
    {
        // Saved language 5 gives the German caption checked at the end.
        PlayerPrefs.SetInt("Language", 5);
        CalmLevel(3);
        var social = Get<MySocial>("MySocial");
        // postFace, called directly, prints the app link and the game name joined by " | ".
        social.postFace();
        Assert.True(Printed("Facebook share: " + MyConstan.linkApp + " | " + MyConstan.nameGame));
        // The three share buttons must run without printing any line that starts with Exception.
        Do("press btShareFB", "press btShareScreenshot", "press btShareTwitter", "run 0.1");
        Assert.DoesNotContain(EngineHost.Output, line => line.StartsWith("Exception"));
        Assert.StartsWith("Große Fische", Caption(social));
    }

    [Fact]
    public void LaneMode()
    {
        // GamePlay runs FishPlayerControler, which moves between fixed lanes by indexPosition and
        // changes form by indexFish instead of steering freely.
        Load("GamePlay");
        var player = Get<FishPlayerControler>("Player");
        // The camera size is 5 scaled by 0.5620609 over the 1080/1920 aspect: 2.8103045 / 0.5625 ≈
        // 4.996.
        Assert.Equal(5 * 0.5620609f / (1080f / 1920f), Camera.main.orthographicSize, 3);
        // With no TutorialNumber saved the player starts in TUTORIAL; a tap leaves it, saves
        // TutorialNumber 1 and removes TutorialPanel.
        Assert.Equal(StateFishPlayer.TUTORIAL, player.state);
        Assert.NotNull(Obj("TutorialPanel"));
        Do("tap 540 1800");
        Assert.Equal(StateFishPlayer.DEFAULT, player.state);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialNumber"));
        Assert.Null(Obj("TutorialPanel"));
        // D moves from the starting lane 1 to lane 2 at x 0.7; W raises the form to index 1,
        // showing fishs[1] and hiding fishs[0].
        Do("key D");
        Assert.Equal(2, player.indexPosition);
        Assert.Equal(0.7f, player.transform.position.x, 3);
        Do("key W");
        Assert.Equal(1, player.indexFish);
        Assert.True(player.fishs[1].activeSelf);
        Assert.False(player.fishs[0].activeSelf);
        // Within 1.6 s at least one of the fish prefabs fish0 to fish21 has been spawned.
        Do("run 1.6");
        Assert.Contains(Enumerable.Range(0, 22), i => Obj("fish" + i + "(Clone)") != null);

        // Spawning is turned off so that only the placed prefabs reach the player.
        Obj("AddFish").SetActive(false);
        // Eating fishPrefabs[2] at 49 gives 51 and form 2; touching fishPrefabs[10] then loses and
        // saves 51 as BestScore.
        GamePlay.instance.score = 49;
        Object.Instantiate(GamePlay.instance.playerControler.addFish.fishPrefabs[2]).position = player.transform.position;
        Do("run 0.05");
        Assert.Equal(51, GamePlay.instance.score);
        Assert.Equal(2, player.indexFish);
        Object.Instantiate(GamePlay.instance.playerControler.addFish.fishPrefabs[10]).position = player.transform.position;
        Do("run 0.05");
        Assert.Equal(StateFishPlayer.LOSE, player.state);
        Assert.Equal(51, PlayerPrefs.GetInt("BestScore"));
        Assert.NotNull(Obj("GameOverPanel"));
    }
}
