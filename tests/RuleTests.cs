/*
 * Tests the game's rules by driving a simulated engine. Each test loads a scene or race through
 * the GameTest helpers, then advances it by frames, timed runs, presses, keys or delivered
 * messages. Results are read from the static StaticVariables and StaticVariablesN fields,
 * PlayerPrefs, the scene the engine was asked to load and which objects are active. Tests set
 * these static fields and prefs directly before acting, so each outcome depends on the starting
 * values of that shared state.
 */
using System;
using ChartboostSDK;
using GoogleMobileAds.Api;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Covers two separate ways a locked level is refused: calling the UI method directly, and
    /// clicking a level button inside a scene.
    /// </summary>
    [Fact]
    public void LockedLevels_OnlyClick()
    {
        LevelSelectionUI ui = null;
        Engine.Load("LevelSelection", () => { ui = Make("UI").AddComponent<LevelSelectionUI>(); ui.LoadingScreen = Make("Loading", active: false); });
        Engine.Frame();
        // A direct Level2 call on a fresh UI must change nothing: levelId keeps its value of 1, no
        // scene is requested and the loading screen stays hidden.
        ui.Level2();
        Assert.Equal(1, StaticVariables.levelId);
        Assert.Null(Engine.SceneAsked);
        Assert.False(ui.LoadingScreen.activeSelf);

        AudioScript audio = null;
        DialogButton third = null;
        Engine.Load("LevelSelection", () => { audio = Hud(); third = Button("3", 0, Make("Loading", active: false)); });
        Engine.Frame();
        // The click still plays the button sound, so the refusal happens after the click is
        // accepted, and LevelCounter stays 0.
        Click(OnScreen(third));
        Assert.True(Clicked(audio));
        Assert.Null(Engine.SceneAsked);
        Assert.Equal(0, StaticVariables.LevelCounter);
    }

    [Fact]
    public void Clicks_ThatMissOrHitAnotherButton_RaiseNothing()
    {
        AudioScript audio = null;
        DialogButton free = null, back = null, far = null;
        Engine.Load("ModeSelection", () => { audio = Hud(); free = Button("FreeMode", -3); back = Button("Back", 3); far = Button("PlayButton", 0); });
        // The far button is moved to depth 150 before its screen point is taken, so a click at
        // that point must produce neither a sound nor a scene request.
        far.transform.position = new Vector3(0, 0, 150);
        int events = 0;
        free.TouchDown_Click_Event += o => events++;
        free.TouchUp_Click_Event += o => events++;
        Engine.Frame();
        Click(OnScreen(far));
        Assert.False(Clicked(audio));
        Assert.Null(Engine.SceneAsked);
        // Pressing on one button and releasing on another plays the click sound, but neither
        // TouchDown nor TouchUp fires on the button under the release.
        Engine.Press(OnScreen(back));
        Engine.Frame();
        Engine.Release(OnScreen(free));
        Engine.Frame();
        Assert.True(Clicked(audio));
        Assert.Equal(0, events);
    }

    [Fact]
    public void DialogButton_WithoutHudCamera_Throws()
    {
        // Only a button is built, with no Hud, so the first frame is expected to throw
        // NullReferenceException.
        Engine.Load("MainMenuScene", () => Button("PlayButton", 0));
        Assert.Throws<NullReferenceException>(() => Engine.Frame());
    }

    [Fact]
    public void SoundOff_SilencesAllButTheMusicStopAndWalkStop()
    {
        AudioScript audio = null;
        Engine.Load("MainMenuScene", () => audio = Hud());
        // These three calls run with sound enabled, and the background source must be playing
        // after the last one.
        audio.playMusic(-1);
        audio.playMusic(6);
        audio.playMusic(-2);
        Assert.True(Private<AudioSource>(audio, "bgMusicAudioSource").isPlaying);
        // With sounds disabled, the click sound stays silent, but the later calls still stop the
        // walk source and the background music.
        StaticVariables.soundsEnabled = false;
        audio.playButtonClickSound();
        Assert.False(Clicked(audio));
        audio.stopWalkingSound();
        audio.playMusic(6);
        Assert.False(Private<AudioSource>(audio, "walkSource").isPlaying);
        audio.playMusic(-2);
        Assert.False(Private<AudioSource>(audio, "bgMusicAudioSource").isPlaying);
    }

    [Fact]
    public void ModeScreen_EscapeGoesBack()
    {
        ModeScreen(out _);
        Engine.Key(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("PetSelection", Engine.SceneAsked);
    }

    [Fact]
    public void FailScreen_HomeWinsOverRestart_AndRetryReloads()
    {
        // The empty MainMenuScene load gives FailScreen a scene to attach to.
        Engine.Load("MainMenuScene", () => { });
        FailScreen();
        // When both flags are set, the home branch wins, and restart is left true rather than
        // being cleared.
        StaticVariables.home = StaticVariables.restart = true;
        Engine.Frame();
        Assert.Equal("MainMenuScene", Engine.SceneAsked);
        Assert.True(StaticVariables.restart);
        // Restart is cleared by hand so the second fail screen only reacts to the Retry click.
        StaticVariables.restart = false;
        GameFail fail = FailScreen();
        Engine.Frame();
        Click(OnScreen(fail.RetryButton.transform));
        Assert.Equal("GamePlay", Engine.SceneAsked);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void FreeMode_SkipsTheLevelSetup()
    {
        // With racing mode off, the level object and the opponent dummies are inactive after 1.5
        // s, and the player stays at z 0.
        StaticVariablesN.IsRacingMode = false;
        Race race = BuildRace();
        Engine.Run(1.5f);
        Assert.False(race.Manager.levels[0].activeSelf);
        Assert.False(race.Manager.OpponentDummyPlayers.activeSelf);
        Assert.Equal(0f, race.Player.transform.position.z);
    }

    [Fact]
    public void Hurdle_SlowsByOneForHalfASecond_AndHitsStack()
    {
        Race race = StartedRace();
        PlayerJoyStick drive = race.Player.GetComponent<PlayerJoyStick>();
        // Worked example: each hit subtracts 1 and restores it 0.5 s later. Hits at t=0 and t=0.25
        // take speed 2 to 0. At t=0.55 the first hit has expired, giving 1. At t=0.85 both have
        // expired, giving 2, and the collision flag is off.
        race.Player.SendMessage("OnCollisionEnter", new Collision(Make("HurdleForPlayer")));
        Engine.Run(0.25f);
        race.Player.SendMessage("OnCollisionEnter", new Collision(Make("HurdleForPlayer")));
        Assert.Equal(0f, drive.playerSpeed);
        Assert.True(StaticVariablesN.IsCollideWithHurdle);
        Engine.Run(0.3f);
        Assert.Equal(1f, drive.playerSpeed);
        Engine.Run(0.3f);
        Assert.Equal(2f, drive.playerSpeed);
        Assert.False(StaticVariablesN.IsCollideWithHurdle);
    }

    [Fact]
    public void Pause_HoldsTheCountdownUntilResumed()
    {
        Race race = BuildRace();
        Engine.Run(1.5f);
        Deliver(race.Player, "StartRaceAnimation");
        // Five seconds of pause must not advance the countdown. After resuming, 3.1 s is enough
        // for it to finish and start the race.
        race.Manager.PauseInButton();
        Engine.Run(5);
        Assert.True(race.Detection.CountDownAnimationGO.activeSelf);
        race.Manager.PauseOutButton();
        Engine.Run(3.1f);
        Assert.False(race.Detection.CountDownAnimationGO.activeSelf);
        Assert.True(StaticVariablesN.IsRaceStart);
    }

    [Fact]
    public void FifthLevel_OpensTheFinishAtTheFourteenthObjective()
    {
        // A levelId of 4 starts the player at speed 2.5. Twelve CheckPoint messages leave the end
        // collider disabled, and the following StartRace message enables it and activates child 14
        // of levels[4].
        StaticVariables.levelId = 4;
        Race race = StartedRace();
        Assert.Equal(2.5f, race.Player.GetComponent<PlayerJoyStick>().playerSpeed);
        for (int i = 0; i < 12; i++) Deliver(race.Player, "CheckPoint");
        Assert.False(race.Detection.EndCollider.GetComponent<BoxCollider>().enabled);
        Deliver(race.Player, "StartRace");
        Assert.True(race.Detection.EndCollider.GetComponent<BoxCollider>().enabled);
        Assert.True(race.Manager.levels[4].transform.GetChild(14).gameObject.activeSelf);
    }

    [Fact]
    public void OpponentFirst_FailsTheLevel_AndBlocksThePlayersWin()
    {
        Race race = StartedRace();
        GameObject opponent = Make("Oppponent1");
        opponent.AddComponent<CheckPointNoDetection>().gamemanager = race.Manager;
        // The opponent finishing first shows the game-over screen and hides pause. A player
        // EndRace sent afterwards sets no reached flag and no completion screen, even after 2.1 s.
        Deliver(opponent, "EndRaceOpp");
        Assert.True(race.Manager.GameOverScreens.activeSelf);
        Assert.False(race.Manager.Pausebutton.activeSelf);
        Deliver(race.Player, "EndRace");
        Engine.Run(2.1f);
        Assert.False(StaticVariablesN.IsPlayerReached);
        Assert.False(race.Manager.LevelCompleteScreens.activeSelf);
    }

    [Fact]
    public void PlayerFirst_OpponentsLieDownAndFailNothing()
    {
        Race race = StartedRace();
        GameObject opponent = Make("Oppponent1");
        // The Animation component gets these clips so the opponent's sleep clip can be checked
        // after the player wins.
        Animated(opponent, 1, "A_jump", "A_play", "AtoB", "B_sit_high", "CtoSleep");
        opponent.AddComponent<CheckPointNoDetection>().gamemanager = race.Manager;
        opponent.AddComponent<OpponentJumDetection>();
        Engine.Frame();
        Deliver(race.Player, "EndRace");
        Deliver(opponent, "EndRaceOpp");
        Deliver(opponent, "EndRun");
        Assert.True(opponent.GetComponent<Animation>().IsPlaying("CtoSleep"));
        Engine.Run(4);
        Assert.False(race.Manager.GameOverScreens.activeSelf);
        Assert.True(race.Manager.LevelCompleteScreens.activeSelf);
    }

    [Fact]
    public void WinningAnOlderLevel_AddsCashButUnlocksNothing()
    {
        // Worked numbers: stored progress 3 and cash 100. Winning level 1 leaves progress at 3 and
        // adds 75000, giving 75100.
        PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 3);
        PlayerPrefs.SetInt(StaticVariables.Cash, 100);
        StaticVariables.levelId = 1;
        Race race = StartedRace();
        Deliver(race.Player, "EndRace");
        Engine.Run(2.1f);
        Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
        Assert.Equal(75100, PlayerPrefs.GetInt(StaticVariables.Cash));
    }

    [Fact]
    public void Ads_FallBackWhenNothingIsCached()
    {
        AdNetwork.interstitial = new InterstitialAd("unloaded");
        // Nothing is shown by any network on this call, yet afterwards each of the three reports
        // an ad ready.
        AdNetwork.ShowChartBoost();
        Assert.Empty(Chartboost.Shown);
        Assert.Empty(InterstitialAd.Shown);
        Assert.Equal(0, StartAppWrapper.Shown);
        Assert.True(StartAppWrapper.Ready && Chartboost.hasInterstitial(CBLocation.Default) && AdNetwork.interstitial.IsLoaded());
        // With no rewarded video ready, no cash is granted.
        AdNetwork.ShowUnityRewardedVideoAdd();
        Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables.Cash));
        AdNetwork.ShowUnityVideoAdd();
        Assert.Single(InterstitialAd.Shown);
        AdNetwork.interstitial = new InterstitialAd("unloaded");
        Advertisement.Initialize("game", false);
        // With the AdMob interstitial unloaded and Unity Ads initialized, the fallback shows the
        // "default" placement.
        AdNetwork.showAdMobInterstitialBackUnity();
        Assert.Equal(new[] { "default" }, Advertisement.Shown);
    }

    [Fact]
    public void Goals_NeedEnoughHurdlesAndTheirTag_AndCountOnce()
    {
        (FInishPointScript finish, GoalScript goal, GameObject player) = Goals();
        // One hurdle delivery is not enough, and the goal also ignores a delivery with the Player
        // argument.
        Deliver(player, "HurdleForPlayer");
        Deliver(finish.gameObject, "Player", "Player");
        Deliver(goal.gameObject, "Player", "Player");
        Assert.False(StaticVariables.GameSuccess);
        Deliver(player, "HurdleForPlayer");
        Deliver(finish.gameObject, "Player", "Player");
        Deliver(goal.gameObject, "Ball", "Football");
        // Clearing GameSuccess and repeating the winning pair must not set it again, so each goal
        // counts once.
        StaticVariables.GameSuccess = false;
        Deliver(finish.gameObject, "Player", "Player");
        Deliver(goal.gameObject, "Ball", "Football");
        Assert.False(StaticVariables.GameSuccess);
    }

    [Fact]
    public void EvenDogIds_HideTheDog()
    {
        // An even DogId deactivates the Dogs object, and the dog's material is left without a
        // texture.
        StaticVariables.DogId = 4;
        GameObject dogs = null;
        Engine.Load("GamePlay", () =>
        {
            dogs = Make("Dogs");
            Make("Dog", dogs).AddComponent<SkinnedMeshRenderer>();
            Make("TextureScript").AddComponent<TextureScript>().Dogs = dogs;
        });
        Assert.False(dogs.activeSelf);
        Assert.Null(dogs.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture);
    }
}
