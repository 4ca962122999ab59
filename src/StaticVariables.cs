/*
 * Holds game-wide state as public static fields that any script reads and writes directly and that
 * keep their values across scene loads, plus the PlayerPrefs key names for levels, characters and
 * cash. The static reset method restores per-level driving, horse and bike flags to their starting
 * values; selection, level, sound and button-click fields are left as they are.
 */
using DG.Tweening;
using UnityEngine;

public class StaticVariables : MonoBehaviour
{
    public static float LeftRight;
    public static float Speed;
    public static float Reverse;
    public static bool IsReversing;
    public static bool isObjective;
    public static bool isStairng;
    public static int Selectid;
    public static int levelId;
    public static bool isAnimEnable;
    public static float targetTime;
    public static bool isLevelStart;
    public static bool isLevelCompleted;
    public static bool isGameOver;
    public static bool islevelcomplete;
    public static bool PostAnimLevel;
    public static bool GameOver;
    public static bool Nos;
    /// <summary>
    /// These two start true rather than false, and reset sets ControlHandeler back to true but
    /// leaves isStartArrow unchanged.
    /// </summary>
    public static bool isStartArrow = true;
    public static bool ControlHandeler = true;
    //for testing
    public static int CarId;
    public static int ModeId;
    public static int Checkpointindex;
    public static int MaxLevels;

    public static float TargetTime;
    //car variables
    public static bool IsTouchingToParking;
    public static bool IsPlaneFyling;
    public static bool onetime;

    public static bool collisionSensor;
    public static bool collisionSensorDrop;
    public static bool walking;
    public static bool startTime;
    public static float CountDownTimer;
    //character variables
    public static int CharacterPrice;
    public static int CharachterId = 4;
    /// <summary>
    /// Strings used as PlayerPrefs keys; GameManager reads and writes the unlocked level count
    /// under LevelPrefs and the cash total under Cash.
    /// </summary>
    public static string LevelPrefs = "Levels";
    public static string CharPrefs = "Chars";
    public static string Cash = "Cash";
    /// <summary>
    /// The sound script reads this before starting any clip; reset does not touch it, so a muted
    /// game stays muted between levels.
    /// </summary>
    public static bool soundsEnabled = true;
    public static int DogId = 1;
    public static int ModeCounter = 1;
    //horse race static variables
    public static bool isHorseMoving;
    public static int LevelCounter;
    public static int HurdleCross;
    public static bool GameSuccess;
    public static bool GameFail;
    public static bool ExitNow;
    public static bool game_Pause;
    public static bool isHorseAnimatingJumporRearUp;
    public static bool isStandAnimRunning;
    //Bike
    public static bool NoSideRotate;
    public static bool ForModeScene;

    //Button clicks
    public static int ChartAlter;
    public static bool pause;
    public static bool resume;
    public static bool restart;
    public static bool home;
    public static bool ok;
    public static bool next;
    public static bool Jump;
    public static bool sound;




    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {


		
    }

    public static void reset()
    {
        // Time.timeScale is global engine state, so restoring 1 here undoes a pause left at 0
        // before a reload.
        Time.timeScale = 1;
        isObjective = false;
        isAnimEnable = false;
        Speed = 0;
        Reverse = 0;
        LeftRight = 0;
        isLevelStart = false;
        // Only isLevelCompleted and GameOver are cleared; the similarly named islevelcomplete and
        // isGameOver keep their values.
        isLevelCompleted = false;
        GameOver = false;
        Nos = false;
        ControlHandeler = true;
        IsPlaneFyling = false;
        IsTouchingToParking = false;
        onetime = false;
        HurdleCross = 0;
        GameSuccess = false;
        isHorseMoving = false;
        isHorseAnimatingJumporRearUp = false;
        isStandAnimRunning = false;
        ExitNow = false;
        NoSideRotate = false;
        GameFail = false;
        ForModeScene = false;
    }
}
