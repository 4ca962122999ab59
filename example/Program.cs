// The start. Unity, the host, is not here: this plays its part with the engine stand-in in stubs/.
// It builds each scene's objects as a loaded scene would hold them, sets their inspector fields,
// clicks, calls a UI button's handler as its OnClick would, delivers triggers with SendMessage as
// Unity's physics would, runs frames and prints what the game's own code did.
using System;
using UnityEngine;
using UnityEngine.UI;

// 1. Main menu: click the Play button at its place on the screen.
Camera hud = null;
GameObject menuLoading = null, play = null;
// Engine.Load clears the previous objects and waits, then runs this builder with Awake held back.
// After it, every script on an active object is awoken, so each field set here is in place before
// Awake, as in a loaded scene.
Engine.Load("MainMenuScene", () =>
{
    hud = HudCamera();
    new GameObject("AdNetwork").AddComponent<AdNetwork>();
    // A hidden object's scripts get no Awake, Start or Update, and GameObject.Find misses it,
    // until something activates it.
    menuLoading = Hidden("Loading");
    play = new GameObject("Play") { tag = "PlayButton" };
    play.transform.position = new Vector3(0, -2, 10);
    play.AddComponent<BoxCollider>();
    play.AddComponent<DialogButton>().loading = menuLoading;
});
Engine.Frame();
Engine.Press(hud.WorldToScreenPoint(play.transform.position));
Engine.Frame();
// SceneAsked holds the last scene the game requested; that scene was already loaded, empty, at the
// end of the frame, but menuLoading is still readable through its reference.
Console.WriteLine($"== Main menu: Play asked for {Engine.SceneAsked}; loading screen shown: {menuLoading.activeSelf}");

// 2. Level selection: press the Level 1 button.
LevelSelectionUI levelSelection = null;
Engine.Load("LevelSelection", () =>
{
    levelSelection = new GameObject("LevelSelection").AddComponent<LevelSelectionUI>();
    levelSelection.LoadingScreen = Hidden("Loading");
});
Engine.Frame();
// Calls the handler directly, as the button's OnClick would; the next frame ends by loading any
// scene it asked for.
levelSelection.Level1();
Engine.Frame();
Console.WriteLine($"== Level selection: Level 1 asked for {Engine.SceneAsked} with levelId {StaticVariables.levelId}");

// 3. GamePlay: one race of that level.
GameManager manager = null;
GameObject player = null, level = null, countDown = null, winAnim = null, controller = null;
Engine.Load("GamePlay", () =>
{
    manager = new GameObject("GameManager").AddComponent<GameManager>();
    level = Hidden("Level1");
    Level1 firstLevel = level.AddComponent<Level1>();
    // Six hidden children, Objective0 to Objective5 in this order, so GetChild(i) on the level's
    // transform gives Objective i in the checks below.
    for (int i = 0; i < 6; i++) Make("Objective" + i, level, false);
    manager.levels = new[] { level };
    manager.OpponentManager = new[] { Hidden("OpponentManager1") };
    manager.OpponentManager[0].transform.position = new Vector3(2, 0, 0);
    manager.PlayerStartPosition = new[] { new GameObject("Level1StartPosition") };
    manager.PlayerStartPosition[0].transform.position = new Vector3(0, 0, 5);
    manager.OpponentDummyPlayers = Hidden("OpponentDummyPlayers");
    manager.DogCanvas = new GameObject("DogCanvas");
    controller = manager.DogController = new GameObject("DogController");
    manager.LevelCompleteScreens = Hidden("LevelCompleteScreen");
    manager.GameOverScreens = Hidden("GameOverScreen");
    manager.PauseScreens = Hidden("PauseScreen");
    manager.ObjectiveScreens = Hidden("ObjectiveScreen");
    manager.Pausebutton = new GameObject("PauseButton");
    manager.Fade = new GameObject("Fade").AddComponent<Fading>();
    manager.Fade.FadeImage = manager.Fade.gameObject.AddComponent<Image>();
    // The award sits under the hidden level-complete screen, so its CashAwarded script is not
    // awoken until that screen is shown.
    manager.AddCash = Make("CashAward", manager.LevelCompleteScreens).AddComponent<CashAwarded>();
    manager.AddCash.CashAward = manager.AddCash.gameObject.AddComponent<Text>();
    manager.DogTextures = Outfit("Dog1");
    manager.DogTextures1 = Outfit("Dog2");
    manager.DogTextures2 = Outfit("Dog3");

    player = new GameObject("Player") { tag = "Player" };
    player.AddComponent<PlayerJoyStick>();
    Animation dogAnimation = player.AddComponent<Animation>();
    dogAnimation.AddClip(new AnimationClip { length = 1.5f }, "A_play");
    dogAnimation.AddClip(new AnimationClip { length = 2f }, "B_sit_high");
    Make("DogMesh", player).AddComponent<SkinnedMeshRenderer>();
    manager.Player = player;

    countDown = Hidden("CountDown");
    winAnim = Hidden("WinAnimation");
    CollisionDetectionN race = player.AddComponent<CollisionDetectionN>();
    race.FirstLevel = firstLevel;
    race.CountDownAnimationGO = countDown;
    race.CountDownAnimation = Animated(countDown, 3f);
    race.Dogcontroller = controller;
    race.UiCanvas = manager.DogCanvas;
    race.RunAfterCD = manager;
    race.PlayerSpeedSet = player;
    race.WinAnim = winAnim;
    race.WinAnimAnimation = Animated(winAnim, 2f);
});
// About 90 frames of 1/60 s; a wait or coroutine started in a frame only counts down from the next
// one.
Engine.Run(1.5f);
Console.WriteLine($"== GamePlay set up: level shown {level.activeSelf}, player at {player.transform.position}, dummy opponents at {manager.OpponentDummyPlayers.transform.position}");

// Calls OnTriggerEnter with this collider on each script of the player that has it, as a physics
// contact would.
player.SendMessage("OnTriggerEnter", Trigger("StartRaceAnimation"));
Console.WriteLine($"Countdown shown {countDown.activeSelf}, controls shown {controller.activeSelf}");
// 3.1 s outlasts the countdown clip's 3 s by a few frames.
Engine.Run(3.1f);
Console.WriteLine($"After the countdown: controls shown {controller.activeSelf}, opponents in {manager.OpponentManager[0].activeSelf}, speed {player.GetComponent<PlayerJoyStick>().playerSpeed}, objective 1 shown {level.transform.GetChild(1).gameObject.activeSelf}");

// An axis keeps its value until set again, unlike Press. PlayerJoyStick adds (0, 0, 1) ×
// playerSpeed × deltaTime each frame, so at time scale 1 the next 60 frames move the player about
// playerSpeed units along +z.
Engine.Axis("Vertical", 1);
Engine.Run(1f);
// Back to 0, or the player would keep moving during every later Run.
Engine.Axis("Vertical", 0);
Console.WriteLine($"After a second of joystick forward: player at {player.transform.position}");

for (int i = 0; i < 3; i++) player.SendMessage("OnTriggerEnter", Trigger("CheckPoint"));
Console.WriteLine($"Three checkpoints passed: objective {StaticVariablesN.SubObj} shown {level.transform.GetChild(StaticVariablesN.SubObj).gameObject.activeSelf}");

// GetInt gives 0 for a key the game never set.
int levelsBefore = PlayerPrefs.GetInt(StaticVariables.LevelPrefs), cashBefore = PlayerPrefs.GetInt(StaticVariables.Cash);
player.SendMessage("OnTriggerEnter", Trigger("EndRace"));
Console.WriteLine($"EndRace reached: win animation shown {winAnim.activeSelf}, dog playing A_play {player.GetComponent<Animation>().IsPlaying("A_play")}");
// 4.1 s in all, well past the 2 s win clip.
Engine.Run(2.1f);
Engine.Run(2f);
Console.WriteLine($"== Race won: level-complete screen shown {manager.LevelCompleteScreens.activeSelf}, levels unlocked {levelsBefore} -> {PlayerPrefs.GetInt(StaticVariables.LevelPrefs)}, cash {cashBefore} -> {PlayerPrefs.GetInt(StaticVariables.Cash)}, award shown {manager.AddCash.CashAward.text}");

// SetParent comes first and keeps the world position, so a new child stays at the world origin. A
// child of a hidden parent stays inactive in the hierarchy even when active is true.
static GameObject Make(string name, GameObject parent = null, bool active = true)
{
    GameObject o = new GameObject(name);
    if (parent != null) o.transform.SetParent(parent.transform);
    o.SetActive(active);
    return o;
}

static GameObject Hidden(string name) => Make(name, null, false);

// The HUD camera, found by its name and its tag, with the game's sounds.
static Camera HudCamera()
{
    // At the origin, the screen centre faces world x = 0, y = 0; the tag and name let
    // FindGameObjectWithTag or Find reach it while active.
    GameObject o = new GameObject("HudCamera") { tag = "HudCamera" };
    AudioScript sounds = o.AddComponent<AudioScript>();
    sounds.bgMusic = new AudioClip { name = "bgMusic", length = 60 };
    sounds.buttonClick = new AudioClip { name = "buttonClick", length = 0.2f };
    return o.AddComponent<Camera>();
}

// A ClothChanging with its dog's renderer and the five outfit materials.
static ClothChanging Outfit(string dog)
{
    // The dog is its own root object, not a child of the outfit; it gets a renderer and five
    // materials, Outfit0 to Outfit4.
    ClothChanging outfit = new GameObject(dog + "Outfit").AddComponent<ClothChanging>();
    outfit.Dog = new GameObject(dog);
    outfit.Dog.AddComponent<SkinnedMeshRenderer>();
    outfit.HoverBikeMaterials = new Material[5];
    for (int i = 0; i < 5; i++) outfit.HoverBikeMaterials[i] = new Material { name = "Outfit" + i };
    return outfit;
}

static Animation Animated(GameObject o, float length)
{
    Animation animation = o.AddComponent<Animation>();
    animation.clip = new AnimationClip { length = length };
    return animation;
}

// A trigger collider of the track, for the player to meet.
static Collider Trigger(string name)
{
    BoxCollider box = new GameObject(name).AddComponent<BoxCollider>();
    box.isTrigger = true;
    return box;
}
