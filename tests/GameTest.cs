/*
 * Base class for the xUnit tests: each test starts from a fresh run, and helpers build scene
 * objects and drive input through the simulated Engine. The constructor resets the Engine and
 * PlayerPrefs, then restores the static fields of the listed SDK and game types to the values
 * captured once in Initial. Builders hand a callback to Engine.Load that creates objects and wires
 * script fields, then return handles to the test. Input helpers place 3D buttons in front of the
 * HUD camera, turn their positions into screen points and press or release across frames. Triggers
 * reach scripts by SendMessage rather than physics. Parallel runs are turned off for the assembly
 * because every test shares these statics and the single Engine.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using GoogleMobileAds.Api;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: a fresh run (static state, PlayerPrefs and the engine's objects
/// reset), scene objects as Unity would load them, clicks, touches and triggers.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// This is an instance field, so each test gets its own clip. Hud assigns it to every HUD it
    /// builds.
    /// </summary>
    protected AudioClip ClickClip = new AudioClip { name = "click", length = 0.2f };

    /// <summary>The static state as a new run starts with it, taken before any test runs.</summary>
    static readonly (FieldInfo field, object value)[] Initial = new[] { typeof(StaticVariables), typeof(StaticVariablesN),
        typeof(CashAwarded), typeof(AdNetwork), typeof(Advertisement), typeof(InterstitialAd), typeof(Chartboost), typeof(StartAppWrapper) }
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly).Select(field => (field, field.GetValue(null))).ToArray();

    /// <summary>
    /// xUnit creates a new instance for each test, so this runs before every test. Initial holds
    /// the captured references themselves, so a list field gets back the same list object, which is
    /// then emptied. Without that step, entries such as the recorded ad shows would carry over
    /// between tests. Literal and readonly fields are left out of Initial because they cannot be
    /// set.
    /// </summary>
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        foreach ((FieldInfo field, object value) in Initial)
        {
            field.SetValue(null, value);
            (value as IList)?.Clear();
        }
    }

    /// <summary>
    /// The tag is set before activation, and the parent is attached before SetActive, so an
    /// inactive child added to an inactive parent stays inactive.
    /// </summary>
    protected static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// GetField with Instance | NonPublic searches only the runtime type. If the name is not found,
    /// GetField returns null and GetValue then throws a NullReferenceException.
    /// </summary>
    protected static T Private<T>(object script, string field) =>
        (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);

    /// <summary>The HUD camera at the origin, named and tagged HudCamera, with its sounds.</summary>
    protected AudioScript Hud()
    {
        // The object is both named and tagged HudCamera, because OnScreen looks it up by name. The
        // music and walk clips get lengths of 60 s and 5 s so they are long enough to still be
        // playing when a test checks them.
        GameObject hud = Make("HudCamera", tag: "HudCamera");
        hud.AddComponent<Camera>();
        AudioScript audio = hud.AddComponent<AudioScript>();
        audio.buttonClick = ClickClip;
        audio.bgMusic = new AudioClip { length = 60 };
        audio.walkClip = new AudioClip { length = 5 };
        return audio;
    }

    /// <summary>
    /// This is only true while the private source is playing, so tests check it in the same frame
    /// as the press.
    /// </summary>
    protected bool Clicked(AudioScript audio) => Private<AudioSource>(audio, "buttonClickSource").isPlaying;

    /// <summary>A 3D button with a box collider in front of the HUD camera.</summary>
    protected static DialogButton Button(string tag, float x, GameObject loading = null)
    {
        // Every button sits 10 units in front of the camera, and callers space them along x at -3,
        // 0 and 3. That keeps each button's collider at its own screen point, so a press hits one
        // button only.
        GameObject button = Make(tag + "Button", tag: tag);
        button.transform.position = new Vector3(x, 0, 10);
        button.AddComponent<BoxCollider>();
        DialogButton dialog = button.AddComponent<DialogButton>();
        dialog.loading = loading;
        return dialog;
    }

    /// <summary>
    /// The camera is found by name, so Hud must have been built in the current scene. The result is
    /// in screen pixels, as Press, Release and Touch expect.
    /// </summary>
    protected static Vector3 OnScreen(Component target) =>
        GameObject.Find("HudCamera").GetComponent<Camera>().WorldToScreenPoint(target.transform.position);

    /// <summary>
    /// Press and release land in separate frames. Job03 shows that the up event fires only after
    /// the release frame, so folding both into one frame would hide the up-handling.
    /// </summary>
    protected static void Click(Vector3 at)
    {
        Engine.Press(at);
        Engine.Frame();
        Engine.Release(at);
        Engine.Frame();
    }

    /// <summary>
    /// This creates a new trigger collider, named after the trigger and given the tag, and calls
    /// OnTriggerEnter directly on every script of the target. No physics contact is needed. The
    /// collider object stays in the scene.
    /// </summary>
    protected static void Deliver(GameObject to, string trigger, string tag = "Untagged")
    {
        BoxCollider box = Make(trigger, tag: tag).AddComponent<BoxCollider>();
        box.isTrigger = true;
        to.SendMessage("OnTriggerEnter", box);
    }

    /// <summary>
    /// The default clip and every named clip share one length. Tests can then time a clip's end,
    /// for example 1.5 s for the player's clips.
    /// </summary>
    protected static Animation Animated(GameObject o, float length, params string[] clips)
    {
        Animation animation = o.AddComponent<Animation>();
        animation.clip = new AnimationClip { length = length };
        foreach (string clip in clips) animation.AddClip(new AnimationClip { length = length }, clip);
        return animation;
    }

    /// <summary>
    /// A lambda cannot assign an out parameter, so the screen is built into a local variable and
    /// copied to the out parameter after Load returns.
    /// </summary>
    protected AudioScript ModeScreen(out FreeModeOrChallengeClickListeners screen)
    {
        AudioScript audio = null;
        FreeModeOrChallengeClickListeners built = null;
        Engine.Load("ModeSelection", () =>
        {
            audio = Hud();
            built = Make("ModeScreen").AddComponent<FreeModeOrChallengeClickListeners>();
            built.FreeMode = Button("FreeMode", -3).gameObject;
            built.Challenge = Button("Challenge", 0).gameObject;
            built.Back = Button("Back", 3).gameObject;
        });
        screen = built;
        return audio;
    }

    /// <summary>A finish needing two hurdles, a goal and the player's race script.</summary>
    protected static (FInishPointScript, GoalScript, GameObject) Goals()
    {
        (FInishPointScript finish, GoalScript, GameObject) goals = default;
        // The tuple is filled inside the load callback. The player gets the race script, and is
        // tagged Player, because Job22 delivers hurdles to it.
        Engine.Load("GamePlay", () => goals = (Make("Finish").AddComponent<FInishPointScript>(), Make("Goal").AddComponent<GoalScript>(),
            Make("Player", tag: "Player").AddComponent<CollisionDetectionN>().gameObject));
        // This is set after the load. Job22 delivers exactly two HurdleForPlayer triggers to match
        // this count.
        goals.finish.HurdleCross = 2;
        return goals;
    }

    /// <summary>
    /// Home sits at x -3 and Retry at x 3. Job08 drives this screen through the static restart flag
    /// rather than a click.
    /// </summary>
    protected GameFail FailScreen()
    {
        GameFail fail = null;
        Engine.Load("GamePlay", () =>
        {
            Hud();
            fail = Make("Fail").AddComponent<GameFail>();
            fail.MainMenuButton = Button("Home", -3).gameObject;
            fail.RetryButton = Button("Retry", 3).gameObject;
        });
        return fail;
    }

    /// <summary>
    /// These are handles to the parts of the built scene that the race tests inspect and drive.
    /// </summary>
    protected class Race
    {
        public GameManager Manager;
        public GameObject Player;
        public CollisionDetectionN Detection;
    }

    /// <summary>The GamePlay scene: five levels with their objectives, opponents and starts, the player and screens.</summary>
    protected static Race BuildRace()
    {
        // Each level index i gets an inactive level with 16 inactive objective children, an
        // inactive opponent group at (i, 1, 0) and a start at (i, 0, 5). Job12 uses these
        // positions to confirm which level was picked: with levelId 2 the player must end up at
        // (2, 0, 5).
        Race race = new Race();
        Engine.Load("GamePlay", () =>
        {
            Make("AdNetwork").AddComponent<AdNetwork>();
            GameManager m = race.Manager = Make("GameManager").AddComponent<GameManager>();
            m.levels = new GameObject[5];
            m.OpponentManager = new GameObject[5];
            m.PlayerStartPosition = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                m.levels[i] = Make("Level" + i, active: false);
                // Job13 checks that objective child 1 is switched on at the race start and child 2
                // after a CheckPoint.
                for (int c = 0; c < 16; c++) Make("Objective" + c, m.levels[i], false);
                m.OpponentManager[i] = Make("Opponents" + i, active: false);
                m.OpponentManager[i].transform.position = new Vector3(i, 1, 0);
                m.PlayerStartPosition[i] = Make("Start" + i);
                m.PlayerStartPosition[i].transform.position = new Vector3(i, 0, 5);
            }
            m.OpponentDummyPlayers = Make("Dummies", active: false);
            m.DogCanvas = Make("DogCanvas");
            m.DogController = Make("DogController");
            m.Pausebutton = Make("Pause");
            m.LevelCompleteScreens = Make("LevelComplete", active: false);
            m.GameOverScreens = Make("GameOver", active: false);
            m.PauseScreens = Make("PauseScreen", active: false);
            m.ObjectiveScreens = Make("Objective");
            m.Fade = Make("Fade").AddComponent<Fading>();
            m.Fade.FadeImage = m.Fade.gameObject.AddComponent<Image>();
            // The cash script is a child of the inactive level-complete screen, so it stays hidden
            // until that screen opens.
            m.AddCash = Make("Cash", m.LevelCompleteScreens).AddComponent<CashAwarded>();
            m.AddCash.CashAward = m.AddCash.gameObject.AddComponent<Text>();
            m.DogTextures = Outfit();
            m.DogTextures1 = Outfit();
            m.DogTextures2 = Outfit();

            // The Player tag lets scripts recognise the player. The clips A_play and B_sit_high
            // last 1.5 s each.
            GameObject player = race.Player = m.Player = Make("Player", tag: "Player");
            player.AddComponent<PlayerJoyStick>();
            Animated(player, 1.5f, "A_play", "B_sit_high");
            Make("DogMesh", player).AddComponent<SkinnedMeshRenderer>();
            CollisionDetectionN d = race.Detection = player.AddComponent<CollisionDetectionN>();
            d.FirstLevel = m.levels[0].AddComponent<Level1>();
            d.SecondLevel = m.levels[1].AddComponent<Level2>();
            d.ThirdLevel = m.levels[2].AddComponent<Level3>();
            d.ForthLevel = m.levels[3].AddComponent<Level4>();
            d.FifthLevel = m.levels[4].AddComponent<Level5>();
            // The countdown clip lasts 3 s. StartedRace and Job13 run 3.1 s after the start
            // trigger to get past it.
            d.CountDownAnimationGO = Make("CountDown", active: false);
            d.CountDownAnimation = Animated(d.CountDownAnimationGO, 3);
            d.Dogcontroller = m.DogController;
            d.UiCanvas = m.DogCanvas;
            d.RunAfterCD = m;
            d.PlayerSpeedSet = player;
            d.WinAnim = Make("WinAnim", active: false);
            // The win clip lasts 2 s. Job13 and Job17 wait just over that to see what follows the
            // win.
            d.WinAnimAnimation = Animated(d.WinAnim, 2);
            d.EndCollider = Make("EndRace");
            // The end collider starts out disabled.
            d.EndCollider.AddComponent<BoxCollider>().enabled = false;
        });
        return race;
    }

    /// <summary>
    /// The five materials are named Outfit0 to Outfit4, so tests can tell which index a script
    /// applied, as Job20 does with Outfit2.
    /// </summary>
    protected static ClothChanging Outfit()
    {
        ClothChanging outfit = Make("Outfit").AddComponent<ClothChanging>();
        outfit.Dog = Make("Dog");
        outfit.Dog.AddComponent<SkinnedMeshRenderer>();
        outfit.HoverBikeMaterials = new Material[5];
        for (int i = 0; i < 5; i++) outfit.HoverBikeMaterials[i] = new Material { name = "Outfit" + i };
        return outfit;
    }

    /// <summary>Runs the race from its start through the countdown.</summary>
    protected static Race StartedRace()
    {
        // First 1.5 s pass before the start trigger is delivered, the same wait Job13 uses. Then
        // 3.1 s cover the 3-second countdown clip with a margin.
        Race race = BuildRace();
        Engine.Run(1.5f);
        Deliver(race.Player, "StartRaceAnimation");
        Engine.Run(3.1f);
        return race;
    }
}
