/*
 * Each test drives one game job the way the game would start it. It builds a scene with the
 * GameTest helpers, advances the Engine by frames, seconds, input or direct method calls, and
 * asserts on statics, PlayerPrefs, the requested scene, active flags and the recorded ad shows.
 * The base constructor resets state between tests but not within one, so steps inside a test build
 * on each other. Job01's loop and Job15's button chain rely on that. Timing tests often bracket a
 * moment with two Run calls, one just short of it and one just past it, to pin when a change
 * happens.
 */
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job of the game, started the way the game starts it.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Each entry pairs a button tag with the scene its press must request. A null scene means the
    /// press loads nothing. Each pass reloads MainMenuScene with a new HUD, loading screen and
    /// button. Only a press is sent, with no release, so these buttons must react on touch down.
    /// </summary>
    [Fact]
    public void Job01_MenuButtons()
    {
        (string tag, string scene)[] loads = { ("PlayButton", "PetSelection"), ("PetSelectButton", "ModeSelection"),
            ("PetBackButton", "MainMenuScene"), ("FreeModeButton", "FreeModeScene"), ("ChalengeModeButton", "LevelSelection"),
            ("ModeBacktButton", "PetSelection"), ("LevelBack", "ModeSelection"), ("Next", "LevelSelection"),
            ("Ok", null), ("Pause", null), ("Resume", null), ("Restart", null), ("Home", null), ("RateButton", null), ("MoreButton", null) };
        foreach ((string tag, string scene) in loads)
        {
            AudioScript audio = null;
            GameObject loading = null;
            DialogButton button = null;
            Engine.Load("MainMenuScene", () => { audio = Hud(); loading = Make("Loading", active: false); button = Button(tag, 2, loading); });
            // This is cleared after the load so the following assert sees only what the press
            // requested.
            Engine.SceneAsked = null;
            Engine.Frame();
            Engine.Press(OnScreen(button));
            Engine.Frame();
            Assert.True(Clicked(audio), tag);
            Assert.Equal(scene, Engine.SceneAsked);
            // The loading screen must appear whenever a scene is requested, and also for Restart
            // and Home, whose entries request none.
            Assert.Equal(scene != null || tag == "Restart" || tag == "Home", loading.activeSelf);
            if (tag == "RateButton") Assert.Equal(AdNetwork.rateUsLink(), Engine.OpenedURL);
        }
        // The flags set by the Ok, Pause, Resume, Restart and Home presses build up across the
        // loop, because the constructor runs once per test and not once per pass.
        Assert.True(StaticVariables.ok && StaticVariables.pause && StaticVariables.resume && StaticVariables.restart && StaticVariables.home);
        // MoreButton is the last entry, so OpenedURL still holds its link. RateButton's link was
        // checked inside the loop.
        Assert.Equal(AdNetwork.moreAppsLink(), Engine.OpenedURL);
    }

    [Fact]
    public void Job02_LevelButtons()
    {
        // This stores 2 under the level prefs key before the level screen loads. The button tagged
        // "2" must then set both LevelCounter and SelectedLevel to 2 and request Levels.
        PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 2);
        DialogButton second = null;
        Engine.Load("LevelSelection", () => { Hud(); second = Button("2", 0, Make("Loading", active: false)); });
        Engine.Frame();
        Click(OnScreen(second));
        Assert.Equal("Levels", Engine.SceneAsked);
        Assert.Equal(2, StaticVariables.LevelCounter);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.True(second.loading.activeSelf);
    }

    [Fact]
    public void Job03_ButtonEvents()
    {
        // The down event must carry the button's own object on press and leave the up event
        // untouched. Up fires only after the release frame.
        DialogButton button = null;
        Engine.Load("ModeSelection", () => { Hud(); button = Button("FreeMode", 0); });
        Engine.Frame();
        GameObject down = null, up = null;
        button.TouchDown_Click_Event += o => down = o;
        button.TouchUp_Click_Event += o => up = o;
        Engine.Press(OnScreen(button));
        Engine.Frame();
        Assert.Same(button.gameObject, down);
        Assert.Null(up);
        Engine.Release(OnScreen(button));
        Engine.Frame();
        Assert.Same(button.gameObject, up);
    }

    [Fact]
    public void Job04_Layout()
    {
        // At 1920x1080 the button at x 3 must be scaled by about 1.185 and moved to about 3.556,
        // which is 3 × 1.185. With MultiresScale off, the scale stays at 1 but the position still
        // moves.
        Screen.SetResolution(1920, 1080, true);
        DialogButton both = null, positionOnly = null;
        Engine.Load("MainMenuScene", () =>
        {
            Hud();
            both = Button("Play", 3);
            positionOnly = Button("More", 3);
            positionOnly.MultiresScale = false;
        });
        Engine.Frame();
        Assert.Equal(1.185f, both.transform.localScale.x, 3);
        Assert.Equal(3.556f, both.transform.localPosition.x, 3);
        Assert.Equal(1f, positionOnly.transform.localScale.x);
        Assert.Equal(3.556f, positionOnly.transform.localPosition.x, 3);
    }

    [Fact]
    public void Job05_Jump()
    {
        // This uses Touch instead of Press. The jump flag must be set after one frame.
        DialogButton jump = null;
        Engine.Load("GamePlay", () => { Hud(); jump = Button("Jump", -3); });
        Engine.Frame();
        Engine.Touch(OnScreen(jump));
        Engine.Frame();
        Assert.True(StaticVariables.Jump);
    }

    [Fact]
    public void Job06_Sound()
    {
        // After both playMusic calls, the music and walk sources are both playing.
        // stopWalkingSound must stop only the walk source.
        AudioScript audio = null;
        Engine.Load("MainMenuScene", () => audio = Hud());
        audio.playMusic(-1);
        audio.playMusic(6);
        audio.playButtonClickSound();
        Assert.True(Private<AudioSource>(audio, "bgMusicAudioSource").isPlaying);
        Assert.True(Private<AudioSource>(audio, "walkSource").isPlaying);
        Assert.True(Clicked(audio));
        audio.stopWalkingSound();
        Assert.False(Private<AudioSource>(audio, "walkSource").isPlaying);
    }

    [Fact]
    public void Job07_ModeScreen()
    {
        // The click sound plays on the press, but the scene request waits for the release frame.
        AudioScript audio = ModeScreen(out FreeModeOrChallengeClickListeners screen);
        Engine.Frame();
        Engine.Press(OnScreen(screen.Challenge.transform));
        Engine.Frame();
        Assert.True(Clicked(audio));
        Assert.Null(Engine.SceneAsked);
        Engine.Release(OnScreen(screen.Challenge.transform));
        Engine.Frame();
        Assert.Equal("LevelSelection", Engine.SceneAsked);
    }

    [Fact]
    public void Job08_FailScreen()
    {
        // The screen is driven by the static restart flag instead of a click. On the next frame it
        // must request GamePlay and clear the flag, so the request is made only once.
        FailScreen();
        Engine.Frame();
        StaticVariables.restart = true;
        Engine.Frame();
        Assert.Equal("GamePlay", Engine.SceneAsked);
        Assert.False(StaticVariables.restart);
    }

    [Fact]
    public void Job09_SuccessScreen()
    {
        // Clicking NextLevel with press and release must request LevelSelection.
        GameSuccess success = null;
        Engine.Load("GamePlay", () =>
        {
            Hud();
            success = Make("Success").AddComponent<GameSuccess>();
            success.NextButton = Button("NextLevel", 3).gameObject;
        });
        Engine.Frame();
        Click(OnScreen(success.NextButton.transform));
        Assert.Equal("LevelSelection", Engine.SceneAsked);
    }

    [Fact]
    public void Job10_LevelSelection()
    {
        // Level1 maps to levelId 0. It must request GamePlay and show the loading screen at once.
        LevelSelectionUI ui = null;
        Engine.Load("LevelSelection", () => { ui = Make("UI").AddComponent<LevelSelectionUI>(); ui.LoadingScreen = Make("Loading", active: false); });
        Engine.Frame();
        ui.Level1();
        Assert.Equal(0, StaticVariables.levelId);
        Assert.Equal("GamePlay", Engine.SceneAsked);
        Assert.True(ui.LoadingScreen.activeSelf);
    }

    [Fact]
    public void Job11_ModeSelection()
    {
        // The AudioSource starts disabled so the test can see FreeModeSelection enable it. At 0.5
        // s the fade alpha is above 0.4 and no scene has been requested yet. By 1.05 s GamePlay
        // has been requested, so the load waits for the fade.
        ModeSelection mode = null;
        Engine.Load("ModeSelection", () =>
        {
            mode = Make("Mode").AddComponent<ModeSelection>();
            mode.gameObject.AddComponent<AudioSource>().enabled = false;
            mode.Fade = mode.gameObject.AddComponent<Fading>();
            mode.Fade.FadeImage = mode.gameObject.AddComponent<Image>();
        });
        Engine.Frame();
        mode.FreeModeSelection();
        Assert.True(StaticVariablesN.IsFreeMode);
        Assert.False(StaticVariablesN.IsRacingMode);
        Assert.True(mode.GetComponent<AudioSource>().enabled);
        Engine.Run(0.5f);
        Assert.Null(Engine.SceneAsked);
        Assert.True(mode.Fade.FadeImage.color.a > 0.4f);
        Engine.Run(0.55f);
        Assert.Equal("GamePlay", Engine.SceneAsked);
    }

    [Fact]
    public void Job12_RaceSetup()
    {
        // levelId 2 picks the third level. SubObj is set to 7 so the test can see the first frame
        // reset it to 0.
        StaticVariables.levelId = 2;
        StaticVariablesN.SubObj = 7;
        Race race = BuildRace();
        Engine.Frame();
        Assert.Equal(0, StaticVariablesN.SubObj);
        // The dog renderer's first material must be the very instance at index 4 of the outfit's
        // material array, not a copy.
        Assert.Same(race.Manager.DogTextures.HoverBikeMaterials[4], race.Manager.DogTextures.Dog.GetComponent<Renderer>().materials[0]);
        // At 0.5 s the screen is still fading out and level 2 is inactive. After another 0.55 s
        // the level, the dummy opponents and the player's start have been applied: dummies at x 2
        // and the player at (2, 0, 5). Positions are compared as formatted strings instead of
        // exact floats. By one more second the fade is back to alpha 0.
        Engine.Run(0.5f);
        Assert.True(race.Manager.Fade.FadeImage.color.a > 0.4f);
        Assert.False(race.Manager.levels[2].activeSelf);
        Engine.Run(0.55f);
        Assert.True(race.Manager.levels[2].activeSelf);
        Assert.True(race.Manager.OpponentDummyPlayers.activeSelf);
        Assert.Equal(2f, race.Manager.OpponentDummyPlayers.transform.position.x);
        Assert.Equal(new Vector3(2, 0, 5).ToString(), race.Player.transform.position.ToString());
        Engine.Run(1f);
        Assert.Equal(0f, race.Manager.Fade.FadeImage.color.a);
    }

    [Fact]
    public void Job13_Race()
    {
        // With 1 stored as the reached level, winning level 0 must raise it to 2 and credit 50000
        // cash.
        PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 1);
        Race race = BuildRace();
        GameManager m = race.Manager;
        Engine.Run(1.5f);
        Deliver(race.Player, "StartRaceAnimation");
        Assert.True(race.Detection.CountDownAnimationGO.activeSelf);
        Assert.False(m.DogController.activeSelf);
        // Once the 3-second countdown clip ends, the controls, the level-0 opponents and the
        // player speed of 2 are switched on, and the dummies are switched off.
        Engine.Run(3.1f);
        Assert.True(m.DogController.activeSelf && m.DogCanvas.activeSelf);
        Assert.True(m.OpponentManager[0].activeSelf);
        Assert.False(m.OpponentDummyPlayers.activeSelf);
        Assert.Equal(2f, race.Player.GetComponent<PlayerJoyStick>().playerSpeed);
        Assert.True(m.levels[0].transform.GetChild(1).gameObject.activeSelf);
        Deliver(race.Player, "CheckPoint");
        Assert.True(m.levels[0].transform.GetChild(2).gameObject.activeSelf);
        // Holding Vertical at 1 for 0.5 s moves the player from z 5 to 6. That is 1 unit in half a
        // second, which matches the playerSpeed of 2 checked above.
        Engine.Axis("Vertical", 1);
        Engine.Run(0.5f);
        Assert.Equal(6f, race.Player.transform.position.z, 2);
        Deliver(race.Player, "EndRace");
        Assert.True(race.Detection.WinAnim.activeSelf);
        Assert.True(race.Player.GetComponent<Animation>().IsPlaying("A_play"));
        // The win clip lasts 2 s, so after 2.1 s the player has moved on to B_sit_high and the
        // level-complete screen is open.
        Engine.Run(2.1f);
        Assert.True(race.Player.GetComponent<Animation>().IsPlaying("B_sit_high"));
        Assert.True(m.LevelCompleteScreens.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
        Assert.Equal(50000, PlayerPrefs.GetInt(StaticVariables.Cash));
    }

    [Fact]
    public void Job14_Opponents()
    {
        // The opponent's clips all last 1 s. Hurdle pipes start A_jump, and after 1.05 s it is
        // back on Run.
        Race race = BuildRace();
        GameObject gameOver = race.Manager.GameOverScreens, opponent = Make("Oppponent2");
        Animated(opponent, 1, "A_jump", "Run", "A_play", "AtoB", "B_sit_high", "CtoSleep");
        opponent.AddComponent<OpponentJumDetection>();
        opponent.AddComponent<CheckPointNoDetection>().gamemanager = race.Manager;
        Engine.Frame();
        Deliver(opponent, "HurdlePipes");
        Assert.True(opponent.GetComponent<Animation>().IsPlaying("A_jump"));
        Engine.Run(1.05f);
        Assert.True(opponent.GetComponent<Animation>().IsPlaying("Run"));
        // Each CheckPoint adds one to Opp2CPCount. EndRun marks the opponent as arrived.
        Deliver(opponent, "CheckPoint");
        Assert.Equal(1, StaticVariablesN.Opp2CPCount);
        Deliver(opponent, "EndRun");
        Assert.True(StaticVariablesN.IsOpponentReached);
        // Game over must still be hidden after 2.9 s and shown after 3.05 s, with the opponent
        // playing AtoB.
        Engine.Run(2.9f);
        Assert.False(gameOver.activeSelf);
        Engine.Run(0.15f);
        Assert.True(gameOver.activeSelf);
        Assert.True(opponent.GetComponent<Animation>().IsPlaying("AtoB"));
    }

    [Fact]
    public void Job15_InRaceButtons()
    {
        // The AdMob and Chartboost interstitials are cached first so the buttons have ads to show.
        Race race = BuildRace();
        AdNetwork.LoadInterstitail();
        Chartboost.cacheInterstitial(CBLocation.Default);
        Engine.Frame();
        // Pausing sets timeScale to 0, opens the pause screen, hides the controls and shows one
        // Chartboost ad. Resuming undoes all of these except the ad.
        race.Manager.PauseInButton();
        Assert.Equal(0, Time.timeScale);
        Assert.True(race.Manager.PauseScreens.activeSelf);
        Assert.False(race.Manager.DogController.activeSelf);
        Assert.Single(Chartboost.Shown);
        race.Manager.PauseOutButton();
        Assert.Equal(1, Time.timeScale);
        Assert.False(race.Manager.PauseScreens.activeSelf);
        Assert.True(race.Manager.DogController.activeSelf);
        race.Manager.OkButton();
        Assert.False(race.Manager.ObjectiveScreens.activeSelf);
        // The calls that follow run in one chain, and each one overwrites SceneAsked. NextButton
        // also shows one AdMob interstitial. The final pause then home sequence must leave
        // timeScale at 1 even though the game was paused.
        race.Manager.NextButton();
        Assert.Equal("CharachterSelection", Engine.SceneAsked);
        Assert.Single(InterstitialAd.Shown);
        race.Manager.LevelFailHomeButton();
        Assert.Equal("MainMenu", Engine.SceneAsked);
        race.Manager.LevelSuccessRestartButton();
        Assert.Equal("GamePlay", Engine.SceneAsked);        race.Manager.PauseInButton();
        race.Manager.PauseHomeButton();
        Assert.Equal("MainMenu", Engine.SceneAsked);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job16_Banner()
    {
        // The banner follows the controls. It shows while DogController is active and hides on the
        // frame after it is switched off.
        Race race = BuildRace();
        Engine.Frame();
        Assert.True(AdNetwork.bannerView.Showing);
        race.Manager.DogController.SetActive(false);
        Engine.Frame();
        Assert.False(AdNetwork.bannerView.Showing);
    }

    [Fact]
    public void Job17_HoverWin()
    {
        // The anchor at (4, 5, 6) is where the win animation must be placed. IsPlayerReached is
        // set before EndRace arrives, so the trigger counts as the player's finish.
        Race race = BuildRace();
        GameObject anchor = Make("Anchor");
        anchor.transform.position = new Vector3(4, 5, 6);
        WinAnimation hover = race.Player.AddComponent<WinAnimation>();
        hover.WinAnim = race.Detection.WinAnim;
        hover.WinAnimAnimation = race.Detection.WinAnimAnimation;
        hover.WinAnimationPosition = anchor;
        hover.HoverCamera = Make("HoverCamera");
        hover.Trooper = Make("Trooper");
        hover.HoverCanvas = Make("HoverCanvas");
        hover.WinGame = race.Manager;
        Engine.Frame();
        StaticVariablesN.IsPlayerReached = true;
        Deliver(hover.gameObject, "EndRace");
        // On the trigger, WinAnim shows and the hover camera hides at once. On the next frame
        // WinAnim is moved to the anchor. After 2.05 s, past the 2-second clip, this is reversed
        // and the level-complete screen opens.
        Assert.True(hover.WinAnim.activeSelf);
        Assert.False(hover.HoverCamera.activeSelf);
        Engine.Frame();
        Assert.Equal(anchor.transform.position.ToString(), hover.WinAnim.transform.position.ToString());
        Engine.Run(2.05f);
        Assert.False(hover.WinAnim.activeSelf);
        Assert.True(hover.HoverCamera.activeSelf);
        Assert.True(race.Manager.LevelCompleteScreens.activeSelf);
    }

    [Fact]
    public void Job18_CashAward()
    {
        // For levelId 0 the award text shows "500" on the first frame and reaches "50000" after 2
        // s.
        StaticVariables.levelId = 0;
        CashAwarded cash = null;
        Engine.Load("GamePlay", () => { cash = Make("Cash").AddComponent<CashAwarded>(); cash.CashAward = cash.gameObject.AddComponent<Text>(); });
        Engine.Frame();
        Assert.Equal("500", cash.CashAward.text);
        Engine.Run(2);
        Assert.Equal("50000", cash.CashAward.text);
    }

    [Fact]
    public void Job19_HudCounters()
    {
        // With levelId 3, a checkpoint count of 5 and 1200 stored cash, the first frame must show
        // a total of "21", "5" picked and "1200" cash.
        StaticVariables.levelId = 3;
        StaticVariablesN.PlayerCPCount = 5;
        PlayerPrefs.SetInt(StaticVariables.Cash, 1200);
        CounterDisplay hud = null;
        Engine.Load("GamePlay", () =>
        {
            hud = Make("Counter").AddComponent<CounterDisplay>();
            hud.CashDisp = hud.CheckPointCounter = true;
            hud.TotalText = Make("Total").AddComponent<Text>();
            hud.PickedText = Make("Picked").AddComponent<Text>();
            hud.Cashtext = Make("Cash").AddComponent<Text>();
        });
        Engine.Frame();
        Assert.Equal("21", hud.TotalText.text);
        Assert.Equal("5", hud.PickedText.text);
        Assert.Equal("1200", hud.Cashtext.text);
    }

    [Fact]
    public void Job20_DogLooks()
    {
        // ChangingCloths is called directly, without a frame. For these ids the dog must get the
        // Outfit2 material, and the hidden dogs group must be activated and textured with
        // DogTexture2.
        StaticVariables.CharachterId = 2;
        StaticVariables.DogId = 3;
        ClothChanging outfit = null;
        GameObject dogs = null;
        Engine.Load("GamePlay", () =>
        {
            outfit = Outfit();
            dogs = Make("Dogs", active: false);
            Make("Dog", dogs).AddComponent<SkinnedMeshRenderer>();
            Make("TextureScript").AddComponent<TextureScript>().Dogs = dogs;
        });
        outfit.ChangingCloths();
        Assert.Equal("Outfit2", outfit.Dog.GetComponent<Renderer>().materials[0].name);
        Assert.True(dogs.activeSelf);
        Assert.Equal("DogTexture2", dogs.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture.name);
    }

    [Fact]
    public void Job21_Props_DoorScript_OpensOneRandomDoor()
    {
        // The choice is random, but the assert holds whichever door is picked, since exactly one
        // of the three must be deactivated.
        GameObject[] doors = null;
        Engine.Load("GamePlay", () => { doors = new[] { Make("A"), Make("B"), Make("C") }; Make("Doors").AddComponent<DoorScript>().Doors = doors; });
        Engine.Frame();
        Assert.Single(doors, d => !d.activeSelf);
    }

    [Fact]
    public void Job21_Props_ElementMovement_Swings()
    {
        // After 1 s the swing's up vector leans more than 0.1 toward +x. One second later it leans
        // less, so it is swinging back.
        ElementMovement element = null;
        Engine.Load("GamePlay", () => { element = Make("Swing").AddComponent<ElementMovement>(); element.RotatePart = true; });
        Engine.Run(1);
        float first = (element.transform.rotation * Vector3.up).x;
        Engine.Run(1);
        Assert.True(first > 0.1f);
        Assert.True((element.transform.rotation * Vector3.up).x < first);
    }

    [Fact]
    public void Job21_Props_RallyAndWallPlates_MoveAfterThePlayerTouches()
    {
        // Both props get a collider named and tagged Player. The moving animation must start
        // between 1.9 s and 2.05 s, at speed 0.4. The plate stays kinematic at 2.05 s and drops
        // under gravity by about 4 s.
        GameObject moving = null, plate = null;
        Engine.Load("GamePlay", () =>
        {
            moving = Make("Moving");
            Animated(moving, 1, "Moving");
            Make("Rally").AddComponent<RallyScript>().MovingObj = moving;
            plate = Make("Plate");
            plate.AddComponent<Rigidbody>().isKinematic = true;
            plate.AddComponent<WallPlatesScript>();
        });
        Deliver(GameObject.Find("Rally"), "Player", "Player");
        Deliver(plate, "Player", "Player");
        Engine.Run(1.9f);
        Assert.False(moving.GetComponent<Animation>().IsPlaying("Moving"));
        Engine.Run(0.15f);
        Assert.True(moving.GetComponent<Animation>().IsPlaying("Moving"));
        Assert.Equal(0.4f, moving.GetComponent<Animation>()["Moving"].speed);
        Assert.True(plate.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(2);
        Assert.False(plate.GetComponent<Rigidbody>().isKinematic);
        Assert.True(plate.GetComponent<Rigidbody>().useGravity);
    }

    [Fact]
    public void Job21_Props_PrefabsPlacement_PutsCarrotsOnDistinctPlaces()
    {
        // The four places are 2 units apart, and the carrot template sits at x 100 so it covers
        // none of them. Each place is probed by a ray cast down from 5 units above, up to 10
        // units, that must hit a clone. Three covered places mean the three carrots landed on
        // distinct places.
        Transform[] places = null;
        Engine.Load("GamePlay", () =>
        {
            places = Enumerable.Range(0, 4).Select(i => { GameObject p = Make("Place" + i); p.transform.position = new Vector3(2 * i, 0, 0); return p.transform; }).ToArray();
            PrefabsPlacement placement = Make("Placement").AddComponent<PrefabsPlacement>();
            placement.Carrot = Make("Carrot");
            placement.Carrot.transform.position = new Vector3(100, 0, 0);
            placement.Carrot.AddComponent<BoxCollider>();
            placement.ElementPositions = places;
            placement.NoofCarrots = 3;
        });
        Engine.Frame();
        int covered = places.Count(p => Physics.Raycast(p.position + Vector3.up * 5, Vector3.down, out RaycastHit hit, 10) && hit.collider.name == "Carrot(Clone)");
        Assert.Equal(3, covered);
    }

    [Fact]
    public void Job21_Props_RayCastingProblem_ProbesUnderItself()
    {
        // The stick is a thin box whose top is 0.7 below the probe. Console output is captured
        // over three frames: the first with the Stick tag, the second after retagging it Floor,
        // and the third after dropping it to y -2. Together they must print exactly "Come" then
        // "Come 2". Standard output is restored before the assert.
        GameObject stick = null;
        Engine.Load("GamePlay", () =>
        {
            Make("Probe").AddComponent<RayCastingProblem>().eventPoint = Make("Point").transform;
            stick = Make("Stick", tag: "Stick");
            stick.transform.position = new Vector3(0, -0.8f, 0);
            stick.AddComponent<BoxCollider>().size = new Vector3(1, 0.2f, 1);
        });
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Engine.Frame();
        stick.tag = "Floor";
        Engine.Frame();
        stick.transform.position = new Vector3(0, -2, 0);
        Engine.Frame();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Equal(new[] { "Come", "Come 2" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void Job22_Goals()
    {
        (FInishPointScript finish, GoalScript goal, GameObject player) = Goals();
        // Two hurdles match the HurdleCross of 2 set in Goals, so the Player touching the finish
        // counts as success. GameSuccess is then cleared to show that the goal alone sets it again
        // when a Football-tagged ball enters.
        Deliver(player, "HurdleForPlayer");
        Deliver(player, "HurdleForPlayer");
        Deliver(finish.gameObject, "Player", "Player");
        Assert.True(StaticVariables.GameSuccess);
        StaticVariables.GameSuccess = false;
        Deliver(goal.gameObject, "Ball", "Football");
        Assert.True(StaticVariables.GameSuccess);
    }

    [Fact]
    public void Job23_TruckControls()
    {
        // All three buttons are pressed before Speed is zeroed, so the 1 seen after the frame
        // comes from the held forward button being applied during the frame. No forward release is
        // called, so Speed returns to 0 only once the truck is deactivated.
        TruckControls truck = null;
        Engine.Load("GamePlay", () => truck = Make("Truck").AddComponent<TruckControls>());
        truck.OnButtonDownPressed();
        truck.OnRightButtonDownPressed();
        truck.OnBrakeButtonDownPressed();
        StaticVariables.Speed = 0;
        Engine.Frame();
        Assert.Equal(1, StaticVariables.Speed);
        Assert.Equal(1, StaticVariables.LeftRight);
        Assert.True(StaticVariables.IsReversing);
        truck.OnRightUpPressed();
        truck.OnBrakeUpPressed();
        truck.gameObject.SetActive(false);
        Assert.Equal(0, StaticVariables.Speed);
        Assert.Equal(0, StaticVariables.LeftRight);
        Assert.False(StaticVariables.IsReversing);
    }

    [Fact]
    public void Job24_FadeAndTransparency()
    {
        // Fading in from alpha 0 reaches 1 within 1.05 s and keeps the color channels. Fading out
        // for 0.5 s lands at 0.5, so the fade moves about one alpha unit per second. The last
        // call, on a null image, must return without throwing.
        Fading fade = null;
        Engine.Load("GamePlay", () => { fade = Make("Fade").AddComponent<Fading>(); fade.FadeImage = fade.gameObject.AddComponent<Image>(); });
        fade.FadeImage.color = new Color(0.2f, 0.3f, 0.4f, 0);
        fade.BeginFade(1);
        Engine.Run(1.05f);
        Assert.Equal(1f, fade.FadeImage.color.a);
        Assert.Equal(0.3f, fade.FadeImage.color.g);
        fade.BeginFade(-1);
        Engine.Run(0.5f);
        Assert.Equal(0.5f, fade.FadeImage.color.a, 2);
        ((Image)null).SetTransparency(1);
    }

    [Fact]
    public void Job25_Ads()
    {
        // Loading AdNetwork must initialize Unity Ads, load the AdMob interstitial and ready
        // StartApp.
        Engine.Load("MainMenuScene", () => Make("AdNetwork").AddComponent<AdNetwork>());
        Assert.True(Advertisement.isInitialized && AdNetwork.interstitial.IsLoaded() && StartAppWrapper.Ready);
        AdNetwork.ShowChartBoost();
        Assert.Equal(new[] { CBLocation.Default }, Chartboost.Shown);
        // PlayerPrefs start empty, so the 1000 cash comes entirely from the rewarded video. The
        // Shown list keeps call order, rewarded then plain. After the interstitial is shown,
        // another one must already be loaded.
        AdNetwork.ShowUnityRewardedVideoAdd();
        Assert.Equal(1000, PlayerPrefs.GetInt(StaticVariables.Cash));
        AdNetwork.ShowUnityVideoAdd();
        Assert.Equal(new[] { "rewardedVideo", "video" }, Advertisement.Shown);
        AdNetwork.showAdMobInterstitialBackUnity();
        Assert.Single(InterstitialAd.Shown);
        Assert.True(AdNetwork.interstitial.IsLoaded());
        Assert.Equal("https://play.google.com/store/apps/details?id=com.examplestudio.cute.dog.racing&hl=en", AdNetwork.rateUsLink());
    }

    [Fact]
    public void Job26_StateResets()
    {
        // Every field is set away from its default before both resets run. levelId must survive as
        // 3, IsRacingMode stays false, and timeScale goes back to 1.
        Time.timeScale = 0;
        StaticVariables.GameSuccess = StaticVariables.GameFail = true;
        StaticVariables.HurdleCross = 4;
        StaticVariables.levelId = 3;
        StaticVariablesN.SubObj = 6;
        StaticVariablesN.IsPlayerReached = StaticVariablesN.IsRaceStart = true;
        StaticVariablesN.IsRacingMode = false;
        StaticVariables.reset();
        StaticVariablesN.ResetVariables();
        Assert.Equal(1, Time.timeScale);
        Assert.False(StaticVariables.GameSuccess || StaticVariables.GameFail);
        Assert.Equal(0, StaticVariables.HurdleCross);
        Assert.Equal(3, StaticVariables.levelId);
        Assert.Equal(0, StaticVariablesN.SubObj);
        Assert.False(StaticVariablesN.IsPlayerReached || StaticVariablesN.IsRaceStart);
        Assert.False(StaticVariablesN.IsRacingMode);
    }
}
