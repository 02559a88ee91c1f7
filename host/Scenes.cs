// The scenes of the game, built in code as the Unity editor's scene files would hold them: only the
// objects the scripts look up by name or have bound as fields, with blank placeholders for art.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder method creates a scene's objects and sets the scripts' public fields; the helpers
/// at the end create the objects and components.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The one score cap given to GameManager.maxScores, FishPlayerScript.maxScore and the
    /// spawner's max score fields; with 300, the growth points described at Spawner fall at 100 and
    /// 200.
    /// </summary>
    public const int MaxScore = 300;

    public static void RegisterAll()
    {
        // Each name is paired with the method that builds it; Program loads "Begin" first, and the
        // "scene" command loads any of these names.
        EngineHost.RegisterScene("Begin", Begin);
        EngineHost.RegisterScene("MapLoading2", Map);
        EngineHost.RegisterScene("SceneOption", Option);
        EngineHost.RegisterScene("QuangCao", QuangCao);
        EngineHost.RegisterScene("Tutorial", Tutorial);
        // Forty level scenes, "Level1" to "Level40", all built by Level with their own number.
        for (int i = 1; i <= 40; i++)
        {
            // The copy is needed because a for loop shares one variable across iterations;
            // capturing i directly would give every lambda the value 41.
            int level = i;
            EngineHost.RegisterScene("Level" + level, () => Level(level));
        }
        EngineHost.RegisterScene("GamePlay", Lanes);
    }

    // ---- menus ----

    static void Begin()
    {
        Menu();
        var menu = Go("MenuBegin");
        var scroll = Go("scrollLanguage", menu);
        var languages = scroll.AddComponent<DynamicScrollView>();
        // Nineteen blank sprites, flag0 to flag18, and the loop below makes one button for each.
        languages.iconFlags = Sprites("flag", 19);
        var begin = menu.AddComponent<MenuBeginScript>();
        begin.scrollLanguage = scroll;
        begin.popupShareFace = Go("popupShareFace", menu);
        begin.popupShareFace.SetActive(false);
        // The same button goes into both scripts, so the flag ChooseLanguage shows lands on the
        // button MenuBeginScript holds.
        begin.btSetLanguage = languages.btSetLanguage = Btn("btSetLanguage", menu);
        for (int i = 0; i < languages.iconFlags.Length; i++)
        {
            int index = i;
            // Button btLanguageN shows flag N, and its click calls ChooseLanguage(N), which saves
            // N, puts that flag on btSetLanguage and hides the scroll object.
            Btn("btLanguage" + i, scroll, () => languages.ChooseLanguage(index)).image.sprite = languages.iconFlags[i];
        }
        // No listener is added to this button here, unlike the buttons below that take a method.
        begin.btCloseLanguage = Btn("btCloseLanguage", scroll);
        begin.btShareFace = Btn("btShareFace", menu, begin.ShareFace);
        Btn("btPlay", menu, begin.PlayGame);
        Btn("btOption", menu, begin.ClickOption);
        Btn("btMore", menu, begin.ClickMore);
        Btn("btRate", menu, begin.ClickRate);
        Btn("btTutorial", menu, begin.Tutorial);
        Btn("btInviteFace", menu, begin.ClickInviteFace);
    }

    /// No script of its own: a blank screen with a home button.
    static void Tutorial()
    {
        Menu();
        // numberButton 0 is the same value the map scene gives btMapHome.
        SpriteButton("btTutorialHome", null, -7, 4).AddComponent<MenuMapLoading>().numberButton = 0;
    }

    static void Map()
    {
        Menu();
        var map = Go("MenuMapLevel");
        var unlock = Go("popupUnlock", map);
        // The close button only hides the popup, which starts hidden.
        Btn("btCloseUnlock", unlock, () => unlock.SetActive(false));
        unlock.SetActive(false);
        map.AddComponent<MenuMapLevel>().popupUnlock = unlock;
        MapLoading1 first = null;
        for (int i = 1; i <= 40; i++)
        {
            var button = Btn("btLevel" + i, map);
            var item = button.gameObject.AddComponent<MapLoading1>();
            item.level = i;
            item.button = button;
            // Each level button carries children "lock" and "loading" and a text, all bound to its
            // MapLoading1 along with its level number, 1 to 40.
            item.btUnCheck = Go("lock", button.gameObject);
            item.loadingLevel = Go("loading", button.gameObject);
            item.textLevel = Txt("textLevel", button.gameObject);
            // Keeps the level 1 item; the loop always runs, so btBack below never gets a null
            // target.
            first = first ?? item;
        }
        Btn("btBack", map, first.clickBack);
        string[] names = { "btMapHome", "btMapReload", "btMapQuit" };
        for (int i = 0; i < names.Length; i++)
        {
            // Three sprite buttons along y = -4 at x = -7, -5 and -3, numbered 0, 1 and 2.
            SpriteButton(names[i], null, -7 + 2 * i, -4).AddComponent<MenuMapLoading>().numberButton = i;
        }
    }

    static void Option()
    {
        Menu();
        var option = Go("MenuOption");
        var script = option.AddComponent<MenuOptionScript>();
        // Two blank sprites, named "open" and "close", fill the script's two sprite fields.
        script.openSprite = new Sprite { name = "open" };
        script.closeSprite = new Sprite { name = "close" };
        script.btTouch = SpriteButton("btTouch", option, -4, 2);
        script.btGamepad = SpriteButton("btGamepad", option, 0, 2);
        script.btSensor = SpriteButton("btSensor", option, 4, 2);
        script.btMusicBg = SpriteButton("btMusicBg", option, -2, -1);
        script.btSoundFx = SpriteButton("btSoundFx", option, 2, -1);
        script.btBack = SpriteButton("btBack", option, -7, 4);
    }

    static void QuangCao()
    {
        Menu();
        var more = Go("MenuQuangCao");
        var ad = SpriteButton("adGame1", more, -4, 0).AddComponent<MenuPopUpQuangCao>();
        ad.link = MyConstan.linkAppAll;
        SpriteButton("adGame2", more, -1, 0).AddComponent<MenuPopUpQuangCao>().link = MyConstan.linkApp;
        // btBack calls Back on adGame1's component, the first MenuPopUpQuangCao.
        Btn("btBack", more, ad.Back);
        var panel = Go("ImageAdPanel");
        var image = SpriteButton("imageAd", panel, 3, 0).AddComponent<ImageAd>();
        image.link = MyConstan.linkAppAll;
        // The close image is the one ImageAd with type set to 1; imageAd keeps the field's
        // default.
        SpriteButton("imageAdClose", panel, 6, 3).AddComponent<ImageAd>().type = 1;
    }

    // ---- free-roam levels ----

    static void Level(int level)
    {
        Menu();
        // Levels 27 to 40 are dark: they add lightPlayer and AddLight below, and AddItemSpeed is
        // told through isBongToi.
        bool dark = level >= 27;
        // One material object is shared by the spawner and AddItemSpeed.
        var lightMaterial = new Material { name = "light" };
        Go("BachGround").AddComponent<SpriteRenderer>();
        var setting = Go("SettingGame");
        setting.tag = "SettingGame";
        setting.AddComponent<SettingGame>().scaleWold = 0.7f;
        var sounds = Go("Sounds");
        sounds.AddComponent<AudioSource>().clip = new AudioClip { name = "music_bg" };
        sounds.AddComponent<SoundScript>();
        Go("touchPoint");
        var joystick = Go("Joystick", null, -7, -3.5f).AddComponent<Joystick>();
        // One ScoreFish prefab is given to the player, every fish prefab and each group.
        var scoreFish = ScoreFishPrefab();

        var player = Go("Player");
        // HealthScript.Awake makes it 0.28 (scaleWold 0.7), below every first-growth scale.
        player.transform.localScale = Vector3.one * 0.4f;
        // The player is level 3 and passes swims as false, so it gets no FishScript or
        // Rigidbody2D; its animator parameters are then replaced to add "die".
        FishBody(player, 3, scoreFish, false).GetComponent<Animator>().parameterNames = new[] { "dopmoi", "die" };
        var health = player.GetComponent<HealthScript>();
        health.timeLifeDelay = 3;
        // FishPlayerScript, FishPlayerNew, FishJoystick and JoystickInput are all attached and all
        // get the same joystick.
        var steer = player.AddComponent<FishPlayerScript>();
        steer.speed = 3;
        steer.maxScore = MaxScore;
        steer.joyStick = joystick.gameObject;
        var drag = player.AddComponent<FishPlayerNew>();
        drag.speed = 3;
        drag.joyStick = joystick.gameObject;
        var fishJoystick = player.AddComponent<FishJoystick>();
        fishJoystick.joystick = joystick;
        fishJoystick.speed = 4;
        var bounds = player.AddComponent<JoystickInput>();
        bounds.joystick = joystick;
        // At 1920x1080 with orthographic size 5 the view reaches about 8.9 units left and right
        // and 5 up and down, so these bounds lie just inside it.
        bounds.minX = -8.5f;
        bounds.maxX = 8.5f;
        bounds.minY = -4.7f;
        bounds.maxY = 4.7f;
        // A trigger box tagged "Sua" sits at the lower left, at (-6, -4).
        var sua = Go("Sua", null, -6, -4);
        sua.tag = "Sua";
        Box(sua, 1.5f, 1f);

        var scripts = Go("Scripts");
        var game = scripts.AddComponent<GameManager>();
        game.level = level;
        game.maxScores = MaxScore;
        var social = Go("MySocial").AddComponent<MySocial>();
        // A 2x2 RGB24 texture fills the share field; no pixels are set here.
        social.shareTexture = new Texture2D(2, 2, TextureFormat.RGB24, false);
        Btn("btShareScreenshot", social.gameObject, social.ShareScreehshot);
        Btn("btShareFB", social.gameObject, social.ShareFB);
        Btn("btShareTwitter", social.gameObject, social.postTwitter);

        Anim(Go("WinPopup"), "show");
        var complete = Go("PopupGameComplete");
        Anim(complete, "show");
        var done = complete.AddComponent<MenuGameCompleteScript>();
        // Of the complete popup's buttons, only btShare gets a listener here, calling
        // social.postFace.
        done.btMore = Btn("btCompleteMore", complete);
        done.btContinue = Btn("btCompleteContinue", complete);
        done.btMapinfo = Btn("btCompleteMap", complete);
        done.btRate = Btn("btCompleteRate", complete);
        done.btShare = Btn("btCompleteShare", complete, social.postFace);
        done.btVideo = Btn("btCompleteVideo", complete);
        done.textCoin = Txt("textCompleteCoin", complete);
        done.rateObj = Go("rateObj", complete);
        done.btRateNow = Btn("btRateNow", done.rateObj);
        done.btCloseRatePopup = Btn("btCloseRatePopup", done.rateObj);
        done.textRateContent = Txt("textRateContent", done.rateObj);
        // The rate panel and then the whole popup are hidden after their children are built.
        done.rateObj.SetActive(false);
        complete.SetActive(false);
        game.popUpGameComplete = complete;

        var over = Go("PopupGameOver");
        Anim(over, "show");
        var gameOver = over.AddComponent<MenuGameOver>();
        gameOver.btYes = Btn("btOverRetry", over);
        gameOver.btNo = Btn("btOverMap", over);
        gameOver.btMenu = Btn("btOverMenu", over);
        gameOver.btShare = Btn("btOverShare", over, social.postFace);
        gameOver.btVideo = Btn("btOverVideo", over);
        gameOver.textCoin = Txt("textOverCoin", over);
        game.popUpGameOver = over;

        var revive = Go("PopupShowAdGetLife");
        var video = revive.AddComponent<MenuShowPopupVideoAd>();
        video.btClose = Btn("btReviveClose", revive);
        video.btShowVideoAd = Btn("btReviveVideo", revive);
        video.popupShowVideoAd = revive;
        // The revive popup holds the game over popup as well as itself.
        video.popupGameOver = over;
        revive.SetActive(false);
        game.popupShowAdGetLife = revive;

        var pause = Go("PausePopup");
        var option = Go("OptionPopup");
        var menuPause = pause.AddComponent<MenuPause>();
        menuPause.popupPause = pause;
        menuPause.popupOption = option;
        menuPause.btContinue = Btn("btPauseContinue", pause);
        menuPause.btBack = Btn("btPauseBack", pause);
        menuPause.btOption = Btn("btPauseOption", pause);
        pause.SetActive(false);
        var optionPlay = option.AddComponent<MenuOptionPlay>();
        optionPlay.optionPanel = option;
        optionPlay.openSprite = new Sprite { name = "open" };
        optionPlay.closeSprite = new Sprite { name = "close" };
        optionPlay.back = Btn("btOptionBack", option);
        optionPlay.btTouch = Btn("btOptionTouch", option);
        optionPlay.btGamepad = Btn("btOptionGamepad", option);
        optionPlay.btSensor = Btn("btOptionSensor", option);
        optionPlay.btMusicBg = Btn("btOptionMusic", option);
        optionPlay.btSoundFx = Btn("btOptionSound", option);
        // Only btOptionMenu gets a listener here, calling ClickBackMenu.
        Btn("btOptionMenu", option, optionPlay.ClickBackMenu);
        option.SetActive(false);

        // btPausePlaying and MenuTopRight both get the same pause popup that MenuPause holds.
        SpriteButton("btPausePlaying", null, -8, 4.3f).AddComponent<MenuPlayingScript>().pausePopUp = pause;
        var topRight = Go("MenuTopRight");
        var right = Go("menuRight", topRight);
        var top = topRight.AddComponent<MenuTopRight>();
        top.menuRight = right;
        top.pausePopUp = pause;
        top.btPause = Btn("btPause", right);
        top.textLifes = Txt("textLifes", right);
        var lifes = Go("Lifes", null, 6, 4.3f);
        lifes.AddComponent<SpriteRenderer>();
        lifes.AddComponent<LifeScript>().sprites = Sprites("life", 5);
        var controls = Go("MenuControls");
        // This animator gets both "show" and "hide" parameters, while the popups get "show" alone.
        Anim(controls, "show", "hide");
        var menuControls = controls.AddComponent<MenuControls>();
        menuControls.btTouch = Btn("btControlTouch", controls);
        menuControls.btSensor = Btn("btControlSensor", controls);
        menuControls.btGamePad = Btn("btControlGamePad", controls);
        menuControls.btShowHide = Btn("btShowHideControls", controls);

        var popup = Go("popUpFishEatAble");
        var eatAble = popup.AddComponent<PopUpFishAbleEat>();
        eatAble.panel = Go("panelFishEatAble", popup);
        eatAble.imageFish = eatAble.panel.AddComponent<SpriteRenderer>();
        // Six sprites for the panel, which starts hidden.
        eatAble.spritesFish = Sprites("fishEatAble", 6);
        eatAble.panel.SetActive(false);
        var tienCa = Go("tienCa", null, -3, 3);
        Box(tienCa, 1f, 1f);
        var fairy = tienCa.AddComponent<TienCaScript>();
        // tienCa starts hidden at (-3, 3) and is handed to GameManager.
        fairy.maxX = 10;
        fairy.speed = 6;
        tienCa.SetActive(false);
        game.tienCa = tienCa;

        // Fills the level's spawner, passing it the shared ScoreFish prefab and light material.
        Spawner(level, scoreFish, lightMaterial);
        var items = Go("AddItems").AddComponent<AddItems>();
        items.prefabBombItem = BombPrefab();
        items.numberBombItem = 3;
        items.timeDelayAddBombItem = 4;
        // AddItems gets three bombs and the bounds x -8 to 8, y -5 to 5.
        items.minX = -8;
        items.MaxX = 8;
        items.minY = -5;
        items.maxY = 5;
        var speedItems = Go("AddItemSpeed").AddComponent<AddItemSpeed>();
        speedItems.itemSpeedPrefab = SpeedItemPrefab();
        speedItems.timeDelayAdd = 6;
        speedItems.isBongToi = dark;
        speedItems.lightMaterial = lightMaterial;
        // In dark levels LightScript gets the player as its target, and AddLight gets two of each
        // pickup prefab.
        if (dark)
        {
            var light = Go("lightPlayer");
            light.AddComponent<Light>();
            var lightScript = light.AddComponent<LightScript>();
            lightScript.target = player;
            lightScript.spotAngle = 60;
            lightScript.spotAngleMin = 30;
            lightScript.range = 20;
            lightScript.intensity = 2;
            var addLight = Go("AddLight").AddComponent<AddLightScript>();
            addLight.hoasangPrefab = LightPickupPrefab("HoaSang");
            addLight.bongdenPrefab = LightPickupPrefab("BongDen");
            addLight.numberHoaSang = 2;
            addLight.numberBongDen = 2;
        }
    }

    /// The spawner by level, as HealthScript's tables name it, filled with plain level data: the
    /// player (level 3) eats kinds 1 and 2, grows past kind 3 at a third of the max score and past
    /// kind 4 at two thirds. Kind 1 is thorny on even levels.
    static void Spawner(int level, Transform scoreFish, Material lightMaterial)
    {
        // Levels pair up: 1-2 AddFishLevel1, 3-4 AddFishLevel2, and so on up to 13-14
        // AddFishLevel7; then 15-18 AddgroupFishScript, 19-26 AddFishLevel10, 27-30 and 35-40
        // AddFishLevel14, 31-34 AddFishLevel16. Level 17, for example, gets AddgroupFishScript on
        // an object named "AddGroupFish".
        Type type = level <= 2 ? typeof(AddFishLevel1) : level <= 4 ? typeof(AddFishLevel2)
            : level <= 6 ? typeof(AddFishLevel3) : level <= 8 ? typeof(AddFishLevel4)
            : level <= 10 ? typeof(AddFishLevel5) : level <= 12 ? typeof(AddFishLevel6)
            : level <= 14 ? typeof(AddFishLevel7) : level <= 18 ? typeof(AddgroupFishScript)
            : level <= 26 ? typeof(AddFishLevel10) : level <= 30 ? typeof(AddFishLevel14)
            : level <= 34 ? typeof(AddFishLevel16) : typeof(AddFishLevel14);
        var add = Go(type == typeof(AddgroupFishScript) ? "AddGroupFish" : "AddFish");
        // AddComponent<T>() is called by reflection because the type is chosen at run time.
        var spawner = (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes)
            .MakeGenericMethod(type).Invoke(add, null);
        // Indexed by kind minus one: kind 1 gives three fish of level 1, kind 3 two of level 4,
        // kind 5 one of level 8; each kind's score equals its level.
        int[] counts = { 3, 3, 2, 1, 1 };
        int[] levels = { 1, 2, 4, 6, 8 };
        for (int i = 1; i <= 5; i++)
        {
            Transform prefab = FishPrefab("fish" + i, levels[i - 1], scoreFish);
            prefab.GetComponent<HealthScript>().isCaGai = i == 1 && level % 2 == 0;
            // Every spawner type is offered the same field names, and Set skips any it does not
            // declare, so one fill serves all the types above.
            Set(spawner, "fishPrefab" + i, prefab);
            Set(spawner, "numberFish" + i, counts[i - 1]);
            Set(spawner, "scoreFish" + i, levels[i - 1]);
            Set(spawner, "speed" + i, 1.5f);
        }
        for (int i = 1; i <= 2; i++)
        {
            // Two group prefabs, GroupFish1 and GroupFish2, one of each.
            Set(spawner, "groupFishPrefab" + i, GroupPrefab("GroupFish" + i, scoreFish));
            Set(spawner, "numberGroupFish" + i, 1);
        }
        Set(spawner, "maxScoreFishPlayer", MaxScore);
        Set(spawner, "maxScore", MaxScore);
        Set(spawner, "lightMaterial", lightMaterial);
    }

    static void Set(object target, string field, object value)
    {
        // Only public instance fields are matched; a property or a missing name is skipped
        // silently, while a value of the wrong type makes SetValue throw ArgumentException.
        FieldInfo info = target.GetType().GetField(field);
        if (info != null)
        {
            info.SetValue(target, value);
        }
    }

    static GameObject FishBody(GameObject fish, int level, Transform scoreFish, bool swims = true)
    {
        var health = fish.AddComponent<HealthScript>();
        health.level = level;
        health.scoreFishPrefab = scoreFish;
        // Swimming fish get FishScript at speed 1.5 and a Rigidbody2D.
        if (swims)
        {
            fish.AddComponent<FishScript>().speed = 1.5f;
            fish.AddComponent<Rigidbody2D>();
        }
        fish.AddComponent<SpriteRenderer>();
        Anim(fish, "dopmoi");
        // The body has a 1 x 0.6 trigger and a child "dau" at x 0.5 with its own 0.4 x 0.4
        // trigger.
        Box(fish, 1f, 0.6f);
        Box(Go("dau", fish, 0.5f, 0), 0.4f, 0.4f);
        return fish;
    }

    static Transform FishPrefab(string name, int level, Transform scoreFish)
    {
        return FishBody(EngineHost.NewPrefab(name), level, scoreFish).transform;
    }

    static Transform GroupPrefab(string name, Transform scoreFish)
    {
        var group = EngineHost.NewPrefab(name);
        var school = group.AddComponent<GroupFishScript>();
        school.numberFish = 3;
        // A school of three level 1 fish with scoreGr 30.
        school.scoreGr = 30;
        school.scoreFishPrefab = scoreFish;
        for (int i = 0; i < 3; i++)
        {
            // Members sit at (0, -0.7), (0.9, 0) and (0.9, 0.7), each with inGroup set.
            FishBody(Go("fish", group, i == 0 ? 0 : 0.9f, (i - 1) * 0.7f), 1, scoreFish).GetComponent<FishScript>().inGroup = true;
        }
        return group.transform;
    }

    static Transform ScoreFishPrefab()
    {
        var score = EngineHost.NewPrefab("ScoreFish");
        score.AddComponent<TextMesh>();
        score.AddComponent<ScoreFishScript>();
        return score.transform;
    }

    static Transform BombPrefab()
    {
        var bomb = EngineHost.NewPrefab("Bomb");
        bomb.tag = "bomb";
        // A trigger tagged "bomb"; the explosion prefab goes to effectBomb, which AddEffectBomb
        // copies to the bomb's position and destroys after one second.
        Box(bomb, 0.6f, 0.6f);
        var script = bomb.AddComponent<Bomb>();
        script.speed = 1.5f;
        script.effectBomb = EngineHost.NewPrefab("EffectBomb").transform;
        return bomb.transform;
    }

    static Transform SpeedItemPrefab()
    {
        var item = EngineHost.NewPrefab("ItemSpeed");
        item.AddComponent<SpriteRenderer>();
        Box(item, 0.6f, 0.6f);
        var script = item.AddComponent<ItemSpeedScript>();
        script.speed = 1;
        script.prefabThunder = EngineHost.NewPrefab("Thunder").transform;
        return item.transform;
    }

    static Transform LightPickupPrefab(string name)
    {
        var pickup = EngineHost.NewPrefab(name);
        pickup.AddComponent<Rigidbody2D>();
        Box(pickup, 0.6f, 0.6f);
        // The HoaSang and BongDen pickups both use HoaSangScript and differ only in name.
        pickup.AddComponent<HoaSangScript>().speed = 1;
        return pickup.transform;
    }

    // ---- lane mode ----

    static void Lanes()
    {
        // Portrait 1080x1920 instead of Menu's 1920x1080; the camera and managers are made as in
        // Menu, with CameraGamePlay added to the camera.
        Screen.SetResolution(1080, 1920, true);
        Camera().gameObject.AddComponent<CameraGamePlay>();
        Managers();
        var add = Go("AddFish", null, 0, 6);
        var addFish = add.AddComponent<AddFish>();
        addFish.listFishAdd = new List<int>();
        addFish.listItemAdd = new List<int>();
        // 22 prefabs, fish0 to fish21, each at the level equal to its index.
        addFish.fishPrefabs = new Transform[22];
        for (int i = 0; i < addFish.fishPrefabs.Length; i++)
        {
            var fish = LaneFish(EngineHost.NewPrefab("fish" + i), i);
            fish.tag = "fish";
            addFish.fishPrefabs[i] = fish.transform;
        }
        addFish.itemPrefabs = new Transform[6];
        for (int i = 0; i < addFish.itemPrefabs.Length; i++)
        {
            // Six items, each named after ItemType value i and holding that value.
            var item = EngineHost.NewPrefab(((ItemType)i).ToString());
            item.tag = "item";
            Box(item, 0.5f, 0.5f);
            item.AddComponent<Items>().type = (ItemType)i;
            addFish.itemPrefabs[i] = item.transform;
        }
        addFish.positionsStart = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Start points at x -2.1, -0.7, 0.7 and 2.1, 1.4 apart to match control.x; the player
            // starts at x -0.7, the lane of index 1.
            addFish.positionsStart[i] = Go("start" + i, add, -2.1f + 1.4f * i, 0).transform;
        }

        var player = Go("Player", null, -0.7f, -3);
        var control = player.AddComponent<FishPlayerControler>();
        control.x = 1.4f;
        control.indexPosition = 1;
        control.addFish = addFish;
        // Eighteen hidden forms at levels 2 to 19, plus a hidden boss form at level 100, all
        // marked isPlayer.
        control.fishs = new GameObject[18];
        for (int i = 0; i < control.fishs.Length; i++)
        {
            control.fishs[i] = LaneFish(Go("form" + i, player), i + 2);
            control.fishs[i].GetComponent<Fish>().isPlayer = true;
            control.fishs[i].SetActive(false);
        }
        control.bossFish = LaneFish(Go("bossFish", player), 100);
        control.bossFish.GetComponent<Fish>().isPlayer = true;
        control.bossFish.SetActive(false);
        control.protect = Hidden("protect", player);
        control.speedEffect = Hidden("speedEffect", player);
        control.praticleUplevel = EngineHost.NewPrefab("PraticleUpLevel").transform;
        control.praticleDownlevel = EngineHost.NewPrefab("PraticleDownLevel").transform;
        control.TopPositionTouch = Go("TopPositionTouch", null, 0, 3).transform;
        var hud = Go("Hud");
        control.textTimeProtect = Txt("textTimeProtect", hud);
        control.textTimeBoss = Txt("textTimeBoss", hud);
        control.NotiBoss = Hidden("NotiBoss", hud);
        control.NotiProtect = Hidden("NotiProtect", hud);

        // A 12-wide trigger at y -7 carrying DestroyFish.
        var kill = Go("DestroyFish", null, 0, -7);
        Box(kill, 12f, 1f);
        kill.AddComponent<DestroyFish>();
        var gamePlay = Go("GamePlay").AddComponent<GamePlay>();
        gamePlay.playerControler = control;
        gamePlay.scoreLevels = new int[18];
        for (int i = 1; i < 18; i++)
        {
            // Running totals: entry 0 is 0, then 20, 50, 90 and 140, and entry 17 reaches 10 x (2
            // + ... + 18) = 1700.
            gamePlay.scoreLevels[i] = gamePlay.scoreLevels[i - 1] + 10 * (i + 1);
        }
        gamePlay.textScore = Txt("textScore", hud);
        gamePlay.gameOverPanel = Hidden("GameOverPanel", hud);
        gamePlay.tutorialPanel = Hidden("TutorialPanel", hud);
    }

    static GameObject LaneFish(GameObject fish, int level)
    {
        fish.AddComponent<Fish>().level = level;
        fish.AddComponent<SpriteRenderer>();
        Anim(fish, "dopmoi", "die");
        Box(fish, 0.8f, 0.5f);
        return fish;
    }

    // ---- shared parts ----

    /// Camera and the managers every free-roam scene holds (1920x1080).
    static void Menu()
    {
        Screen.SetResolution(1920, 1080, true);
        Camera();
        Managers();
    }

    static Camera Camera()
    {
        var camera = Go("Main Camera");
        camera.tag = "MainCamera";
        // At z -10 with orthographic size 5, the camera sees 10 units from top to bottom.
        camera.transform.position = new Vector3(0, 0, -10);
        var component = camera.AddComponent<Camera>();
        component.orthographicSize = 5;
        return component;
    }

    /// ShowAds is kept across scenes (a second copy removes itself); the other managers belong to
    /// each scene.
    static void Managers()
    {
        var ads = Go("ShowAds");
        var popup = Go("popupCheckInternet", ads);
        Btn("btCloseCheckInternet", popup, () => popup.SetActive(false));
        popup.SetActive(false);
        ads.AddComponent<ShowAdsManager>().popupCheckInternet = popup;
        var managers = Go("Managers");
        managers.AddComponent<UnityAnalyticsManager>();
        managers.AddComponent<CoinManager>();
        managers.AddComponent<FacebookManager>();
        managers.AddComponent<AudioSource>();
        var sounds = managers.AddComponent<SoundEffectsHelper>();
        // Each public AudioClip field of SoundEffectsHelper gets a blank clip named after the
        // field.
        foreach (FieldInfo field in typeof(SoundEffectsHelper).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(sounds, new AudioClip { name = field.Name });
            }
        }
        managers.AddComponent<SpecialEffectsHelper>().botDopMoiPrefab = EngineHost.NewPrefab("BotDopMoi").transform;
    }

    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // With worldPositionStays false, the next line's x and y are relative to the parent,
            // and z is always 0.
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        var go = Go(name, parent);
        go.SetActive(false);
        return go;
    }

    static BoxCollider2D Box(GameObject go, float width, float height)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        // Every box made here is a trigger.
        box.isTrigger = true;
        return box;
    }

    static Button Btn(string name, GameObject parent, UnityEngine.Events.UnityAction action = null)
    {
        var go = Go(name, parent);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        if (action != null)
        {
            button.onClick.AddListener(action);
        }
        return button;
    }

    static GameObject SpriteButton(string name, GameObject parent, float x, float y)
    {
        var go = Go(name, parent, x, y);
        go.AddComponent<SpriteRenderer>();
        // These have no Button component, so the "tap" command reaches them but "press" does not.
        Box(go, 1.5f, 1.5f);
        return go;
    }

    static Text Txt(string name, GameObject parent)
    {
        return Go(name, parent).AddComponent<Text>();
    }

    static void Anim(GameObject go, params string[] parameters)
    {
        // The parameter names are set to exactly those given, so FishBody's fish get "dopmoi"
        // alone.
        go.AddComponent<Animator>().parameterNames = parameters;
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Names are the prefix plus the index, so Sprites("life", 5) gives life0 to life4.
            sprites[i] = new Sprite { name = prefix + i };
        }
        return sprites;
    }
}
