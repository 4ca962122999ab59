/*
 * Stores race state as static fields shared by the level, trigger and manager scripts across scene
 * loads. SubObj picks which child of a level object the level scripts activate, the two reached
 * flags record which side finished, and counters hold checkpoint totals.
 */
using UnityEngine;

public class StaticVariablesN : MonoBehaviour
{
    public static int SubObj;
    public static bool IsRacingMode = true;
    public static bool IsShowBanner = true;
    public static bool IsAnimPlaying;
    public static bool IsRaceStart;
    public static bool IsPlayerReached, IsOpponentReached;
    public static int Opp1CPCount, Opp2CPCount, Opp3CPCount, Opp4CPCount, PlayerCPCount;
    public static bool IsFreeMode;
    public static int RandomCheckPoint;
    public static int RandomPosition;
    public static int TotalCheckPoints;
    public static int UpdatedCash;
    public static bool IsCollideWithHurdle;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Static function to reset the race values
    /// </summary>
    public static void ResetVariables()
    {
        // GameManager calls this at the start of the gameplay scene; mode, banner, random and cash
        // fields are not reset.
        SubObj = 0;
        IsPlayerReached = false;
        IsOpponentReached = false;
        IsRaceStart = false;
        Opp1CPCount = 0;
        Opp2CPCount = 0;
        Opp3CPCount = 0;
        Opp4CPCount = 0;
        PlayerCPCount = 0;
    }
}
