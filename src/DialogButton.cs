/*
 * Turns clicks and touches on colliders seen by the HUD camera into menu navigation, level
 * launches and shared game flags. Start finds the audio player and the camera, then may stretch
 * the object's horizontal scale and position to the screen's aspect ratio through
 * makeMultiresolution. While the button is active, each Update checks three inputs. A mouse press
 * that raycasts onto this object raises TouchDown_Click_Event and acts on the collider's tag. A
 * release over the same object after such a press raises TouchUp_Click_Event. Every touch is
 * tested for a Jump-tagged collider. Other components subscribe to the events or poll the
 * StaticVariables flags set here.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu and HUD button handler. On each click it raycasts from the HUD camera and, when the hit is
/// this object's own collider, plays the click sound, raises the touch events and acts on its tag.
/// </summary>
public class DialogButton : MonoBehaviour
{

    /// <summary>
    /// Raised from Update when a mouse press raycasts onto this object, before the tag actions run;
    /// subscribers receive this GameObject.
    /// </summary>
    public event Action<GameObject> TouchDown_Click_Event;
    /// <summary>
    /// Raised only when a press that started on this object is also released over it; a release
    /// anywhere else raises nothing.
    /// </summary>
    public event Action<GameObject> TouchUp_Click_Event;
    /// <summary>
    /// Switched on before each scene change the tag actions start, and for the Restart and Home
    /// flags, so it must be assigned on any button with one of those tags.
    /// </summary>
    public GameObject loading;
    public Sprite texture1;
    public Sprite texture2;
    /// <summary>
    /// Set by a press on this object and cleared by the next mouse release, wherever that release
    /// happens; it ties each up event to an earlier down event.
    /// </summary>
    private bool isTouchDown = false;
    public bool hasTexture = false;
    private bool disabled = false;
    /// <summary>
    /// Ray source for every hit test; when left unassigned, Start takes the Camera on the object
    /// tagged HudCamera.
    /// </summary>
    public Camera cam;
    private Transform selected = null; //For transforms :(
    private float px = 0;
    private float py = 0;
    /// <summary>
    /// Gates all input handling in Update, including the Jump touch check.
    /// </summary>
    private bool isActive = true;
    public float offsetX = 0.5f;
    public float offsetY = 0.5f;
    /// <summary>
    /// Together with MultiresScale, this picks which makeMultiresolution call Start makes; when
    /// both are false the transform stays as authored.
    /// </summary>
    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    /// <summary>
    /// Reference resolution for makeMultiresolution, which scales by the current aspect ratio
    /// divided by DefaultScreenWidth over DefaultScreenHeight.
    /// </summary>
    public int DefaultScreenHeight = 640;
    public int DefaultScreenWidth = 960;
    

    public int Tagging ;
    private AudioScript mAudioScript;


    void Start()
    {
        // The audio player is found by object name, while the camera fallback below is found by
        // tag. If no object named HudCamera carries an AudioScript, Start throws a
        // NullReferenceException here or on the next line.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
        // Set on each button's Start, so every scene containing a DialogButton is forced to
        // landscape-left.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (cam == null)
        {
            cam = GameObject.FindGameObjectWithTag("HudCamera").GetComponent<Camera>();
        }

        // Same as calling makeMultiresolution(MultiresScale, MultiresPosition) whenever either
        // flag is true; no call is made when both are false.
        if (MultiresScale == true && MultiresPosition == true)
        {
            makeMultiresolution(true, true);
        }
        else if (MultiresPosition == true)
        {
            makeMultiresolution(false, true);
        }
        else if (MultiresScale == true)
        {
            makeMultiresolution(true, false);
        }
        // Read after makeMultiresolution, so these hold the already adjusted scale.
        px = transform.localScale.x;
        py = transform.localScale.y;
    }

    //For button activation/deactivation
    public void SetActive(bool s)
    {
        // Only changes the input gate in Update; unlike GameObject.SetActive, the object stays
        // visible and Update keeps being called.
        isActive = s;
    }

    public bool GetActive()
    {
        return isActive;
    }

    //For button disable/enable
    public void SetDisable(bool s)
    {
        disabled = s;
    }

    public bool isDisabled()
    {
        return disabled;
    }

    public void Normal()
    {
    }

    public void Selected()
    {
    }

    void Update()
    {
        

        if (isActive)
        {
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = cam.ScreenPointToRay(Input.mousePosition);

                // Only the nearest collider within 100 units along the ray counts. A collider in
                // front of this button, even another button, therefore takes the press.
                if (Physics.Raycast(ray, out hit, 100) && hit.collider.gameObject == gameObject)
                {
                    // This plays for a hit on this button, tagged or not. It also plays before the
                    // lock check, so tapping a locked level still clicks.
                    mAudioScript.playButtonClickSound();
                    isTouchDown = true;
                    if (TouchDown_Click_Event != null)
                    {
                        TouchDown_Click_Event(gameObject);
                    }
                    // Each tag is tested in its own if, but a collider has one tag, so at most one
                    // of these blocks runs per press.
                    if (hit.collider.tag == "PlayButton")
                    {
                        Debug.Log("inside play buton");
                        loading.SetActive(true);
                        // The loading object is switched on before LoadLevel so it is visible
                        // while the scene changes; PlayButton and ModeBacktButton both lead to
                        // PetSelection.
                        Application.LoadLevel("PetSelection");

                    }
                    if (hit.collider.tag == "RateButton")
                    {
                        Debug.Log("inside rate buton");
                        // Opens the link returned by AdNetwork through the system URL handler,
                        // without loading another scene.
                        Application.OpenURL(AdNetwork.rateUsLink());

                    }
                    if (hit.collider.tag == "MoreButton")
                    {
                        Debug.Log("inside more buton");
                        Application.OpenURL(AdNetwork.moreAppsLink());

                    }
                    if (hit.collider.tag == "PetSelectButton")
                    {
                        Debug.Log("inside pet select buton");
                        loading.SetActive(true);
                        Application.LoadLevel("ModeSelection");
                    }
                    if (hit.collider.tag == "PetBackButton")
                    {
                        Debug.Log("inside pet back buton");
                        loading.SetActive(true);
                        Application.LoadLevel("MainMenuScene");
                    }
                    if (hit.collider.tag == "FreeModeButton")
                    {
                        Debug.Log("inside free mode buton");
                        loading.SetActive(true);
                        Application.LoadLevel("FreeModeScene");
                    }
                    if (hit.collider.tag == "ChalengeModeButton")
                    {
                        Debug.Log("inside challenge buton");
                        loading.SetActive(true);
                        Application.LoadLevel("LevelSelection");
                    }
                    if (hit.collider.tag == "ModeBacktButton")
                    {
                        Debug.Log("inside mode back buton");
                        loading.SetActive(true);
                        Application.LoadLevel("PetSelection");

                    }
                    if (hit.collider.tag == "LevelBack")
                    {
                        Debug.Log("inside levelback buton");
                        loading.SetActive(true);
                        Application.LoadLevel("ModeSelection");
                    }
                    // Ok, Pause and Resume only raise shared flags. Whatever scene script polls
                    // them does the work, and nothing here clears them.
                    if (hit.collider.tag == "Ok")
                    {
                        Debug.Log("inside ok buton");
                        StaticVariables.ok = true;
                    }
                    if (hit.collider.tag == "Pause")
                    {
                        Debug.Log("inside pasue buton");
                        StaticVariables.pause = true;
                    }
                    // Restart and Home show the loading object and leave the scene change to a
                    // poller such as GameFail or GameSuccess, which clears the flag and loads the
                    // scene.
                    if (hit.collider.tag == "Restart")
                    {
                        Debug.Log("inside restart buton");
                        loading.SetActive(true);
                        StaticVariables.restart = true;
                    }
                    if (hit.collider.tag == "Home")
                    {
                        Debug.Log("inside home buton");
                        loading.SetActive(true);
                        StaticVariables.home = true;
                    }
                    if (hit.collider.tag == "Resume")
                    {
                        Debug.Log("inside resume buton");
                        StaticVariables.resume = true;
                    }
                    if (hit.collider.tag == "Next")
                    {
                        Debug.Log("inside next buton");
                        // This branch loads LevelSelection itself. It clears next so that
                        // GameSuccess, which also loads LevelSelection when next is true, does not
                        // start a second load.
                        StaticVariables.next = false;
                        loading.SetActive(true);
                        Application.LoadLevel("LevelSelection");
                    }
                    // The numeric tags form one else-if chain, one branch per level from 1 to 15,
                    // and every branch follows the same pattern.
                    if (hit.collider.tag == "1")
                    {
                        // Level n opens only when the saved LevelPrefs is at least n.
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 1)
                        {
                            // A locked level returns from Update itself, so the release check and
                            // the Jump loop are skipped this frame. Example: with LevelPrefs saved
                            // as 3, tags 1 to 3 open and 4 to 15 stop here. PlayerPrefs.GetInt
                            // returns 0 for a missing key, so before anything is saved even level
                            // 1 stops.
                            return;
                        }
                        // The level number is stored twice. StaticVariables holds it for this
                        // session and SelectedLevel in PlayerPrefs keeps it across app restarts.
                        // Every numeric tag loads the same Levels scene.
                        StaticVariables.LevelCounter = 1;
                        PlayerPrefs.SetInt("SelectedLevel", 1);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "2")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 2)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 2;
                        PlayerPrefs.SetInt("SelectedLevel", 2);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "3")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 3)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 3;
                        PlayerPrefs.SetInt("SelectedLevel", 3);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "4")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 4)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 4;
                        PlayerPrefs.SetInt("SelectedLevel", 4);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "5")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 5)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 5;
                        PlayerPrefs.SetInt("SelectedLevel", 5);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "6")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 6)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 6;
                        PlayerPrefs.SetInt("SelectedLevel", 6);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "7")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 7)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 7;
                        PlayerPrefs.SetInt("SelectedLevel", 7);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "8")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 8)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 8;
                        PlayerPrefs.SetInt("SelectedLevel", 8);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "9")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 9)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 9;
                        PlayerPrefs.SetInt("SelectedLevel", 9);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "10")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 10)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 10;
                        PlayerPrefs.SetInt("SelectedLevel", 10);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "11")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 11)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 11;
                        PlayerPrefs.SetInt("SelectedLevel", 11);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "12")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 12)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 12;
                        PlayerPrefs.SetInt("SelectedLevel", 12);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "13")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 13)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 13;
                        PlayerPrefs.SetInt("SelectedLevel", 13);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "14")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 14)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 14;
                        PlayerPrefs.SetInt("SelectedLevel", 14);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                    else if (hit.collider.tag == "15")
                    {
                        int levelStatus = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
                        if (levelStatus < 15)
                        {
                            return;
                        }
                        StaticVariables.LevelCounter = 15;
                        PlayerPrefs.SetInt("SelectedLevel", 15);
                        loading.SetActive(true);
                        Application.LoadLevel("Levels");
                    }
                   

                }
            }
            // Runs in the same frame as the press check, so a press and a release in one frame
            // still produce both events.
            if (Input.GetMouseButtonUp(0) && isTouchDown)
            {
                // Cleared before the raycast, so a release off the button cancels the click
                // instead of leaving it pending.
                isTouchDown = false;
                RaycastHit hit;
                if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, 100) && hit.collider.gameObject == gameObject && TouchUp_Click_Event != null)
                {
                    TouchUp_Click_Event(gameObject);
                }
            }
            // Tests every touch on every frame, not only new ones, so holding a finger on the Jump
            // collider keeps setting the flag; nothing here resets it.
            for (int i = 0; i < Input.touchCount; i++)
            {
                RaycastHit hit;
                Touch touch = Input.GetTouch(i);
                Ray ray = cam.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out hit, 100))
                {
                    // Unlike the mouse path, any collider tagged Jump counts, not only this
                    // object, so every active DialogButton in the scene runs the same test.
                    if(hit.collider.tag=="Jump")
                    {
                        StaticVariables.Jump=true;   

                    }
                }
            }
        }
    }

    /// <summary>
    /// Stretches only x by DefaultScreenHeight / DefaultScreenWidth times the screen's
    /// width-to-height ratio; y and z are kept. Example with the defaults on a 1920x1080 screen:
    /// 640 / 960 × 1920 / 1080 ≈ 1.185, so an x scale of 1 becomes about 1.185. On a 960x640 screen
    /// the factor is exactly 1.
    /// </summary>
    public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
    {
        float ScreenWidth = Screen.width;
        float ScreenHeight = Screen.height;

        float px = transform.localScale.x;
        float py = transform.localScale.y;
        // px is a float, so the expression evaluates left to right in float arithmetic and the int
        // defaults are not truncated.
        float NewScaleX = px * DefaultScreenHeight / DefaultScreenWidth * ScreenWidth / ScreenHeight;

        if (MultiresScale == true)
        {
            transform.localScale = new Vector3(NewScaleX, transform.localScale.y, transform.localScale.z);

        }

        if (MultiresPosition == true)
        {
            // Position x gets the same factor. A button at x = 3 moves to about 3.56 on 1920x1080
            // with the defaults.
            float px1 = transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * ScreenWidth / ScreenHeight;
            transform.localPosition = new Vector3(px1, transform.localPosition.y, transform.localPosition.z);
        }
    }
}
