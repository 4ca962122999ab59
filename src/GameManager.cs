using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// Runs one GamePlay scene: level setup, pause, fail and win screens, level unlocks and cash.
/// levels, OpponentManager and PlayerStartPosition are all indexed by the same level id, so they
/// must line up and hold an entry for every level.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject[] levels;                                                   //Gameobjects array
    [Space(10)]
    public GameObject[] OpponentManager;                                          //Reference to opponent manager gameobject
    [Space(10)]
    public GameObject[] PlayerStartPosition;                                      //Reference to player start position 
    [Space(10)]
    public GameObject Player;                                                     //Reference to player gameobject
    public GameObject OpponentDummyPlayers;                                       //Reference to Dummy Opponents
    public GameObject DogCanvas,DogController;                                        //Reference to dogcanvas and dogcontroller
    public GameObject SubObjCounter;
    public int TestLevel;
    public Fading Fade;                                                           //Reference to fade script
    [Space(10)]
    public GameObject PopUpScreens, GameOverScreens, PauseScreens, LevelCompleteScreens,ObjectiveScreens;  //References to different screens
    public Text levelNo;
    public GameObject Pausebutton;                                                //Pause button reference
    public GameObject AnimationStopButton;
    public Text ObjText;                                                          //Objective text reference
    public GameObject Coins;                                                      //Object reference of coins which are awarding
    public GameObject[] RandomPaths;
    public CashAwarded AddCash;
    private AnimationClip A_play;
    private AnimationClip B_sit_high;
    /// <summary>
    /// Variables for dog cloth changing
    /// </summary>
    public ClothChanging DogTextures,DogTextures1,DogTextures2;

    // Use this for initialization
    void Start()
    {
        // Race flags live in statics that outlive scene loads, so they are cleared before anything
        // reads them.
        StaticVariablesN.ResetVariables();
        // Cached so PlayAnimation can wait exactly this clip's length.
        A_play = Player.GetComponent<Animation>().GetClip("A_play");
        B_sit_high = Player.GetComponent<Animation>().GetClip("B_sit_high");
        DogTextures.ChangingCloths();
        DogTextures1.ChangingCloths();
        DogTextures2.ChangingCloths();
        StartCoroutine(FadingDelay());
    }
	void Update(){
       
		// Runs every frame, so the banner call repeats while the dog controls are shown and stops
		// once a screen hides them.
		if(DogController.activeInHierarchy){
			AdNetwork.showAdMob();
		}else{
			AdNetwork.stopAdMob();
		}
	}
    /// <summary>
    /// Swaps the shared dummy opponents for the real opponent set of the current level.
    /// </summary>
    public void Delay()
    {
        OpponentDummyPlayers.SetActive(false);
        OpponentManager[StaticVariables.levelId].SetActive(true);
    }
    /// <summary>
    /// Gameobject fadingDelay
    /// </summary>
    /// <returns></returns>
    private IEnumerator FadingDelay()
    {
        // Fades out for one second, then fades back in. The racing setup below runs as the fade
        // back in starts.
        Fade.BeginFade(1);
        yield return new WaitForSeconds(1f);
        Fade.BeginFade(-1);
        // Free mode skips this, so no level, opponents or start position are set here.
        if (StaticVariablesN.IsRacingMode)
        {
            levels[StaticVariables.levelId].SetActive(true);
            OpponentDummyPlayers.transform.position = OpponentManager[StaticVariables.levelId].transform.position;
            OpponentDummyPlayers.transform.rotation = OpponentManager[StaticVariables.levelId].transform.rotation;
            OpponentDummyPlayers.SetActive(true);
            Player.transform.position = PlayerStartPosition[StaticVariables.levelId].transform.position;
            Player.transform.rotation = PlayerStartPosition[StaticVariables.levelId].transform.rotation;
        }
    }
    //Function called at the time of level complete
    public void EndRace()
    {
        Pausebutton.SetActive(false);
        DogCanvas.SetActive(false);
		DogController.SetActive(false);
        LevelCompleteScreens.SetActive(true);
        //Unlocking the new level
        if (StaticVariables.levelId + 1 == PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
            PlayerPrefs.SetInt(StaticVariables.LevelPrefs, PlayerPrefs.GetInt(StaticVariables.LevelPrefs) + 1);
        }

        // Must run before the cash line below reads the award.
        AddCash.TargetvaluesSet();

        PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + CashAwarded.TargetValue);

        Debug.Log("Cash="+CashAwarded.TargetValue);
    }
    //Function to show fail UI of the race
    public void LevelFail()
    {
        DogCanvas.SetActive(false);
		DogController.SetActive(false);
        Pausebutton.SetActive(false);
        GameOverScreens.SetActive(true);
    }

    /// <summary>
    /// Button to restart the current level on CompleteLevel UI
    /// </summary>
    public void LevelSuccessRestartButton()
    {
        AdNetwork.ShowChartBoost();
        LevelCompleteScreens.SetActive(false);
        // Time scale outlives scene loads, so it is restored before reloading.
        Time.timeScale = 1;
        SceneManager.LoadScene("GamePlay");
    }
    /// <summary>
    /// Button to navigate to Main selection menu
    /// </summary>
    public void LevelSuccessHomeButton()
    {
        AdNetwork.ShowChartBoost();
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Button to hold the race and show pause UI
    /// </summary>
    public void PauseInButton()
    {
        AdNetwork.ShowChartBoost();
        // Freezes physics and the scaled-time waits, including the delayed animations.
        Time.timeScale = 0;
        Pausebutton.SetActive(false);
        DogCanvas.SetActive(false);
		DogController.SetActive(false);
        PauseScreens.SetActive(true);
    }
    /// <summary>
    /// Button to continue the race by closing the pause screen
    /// </summary>
    public void PauseOutButton()
    {
        Debug.Log("pressed");
        DogCanvas.SetActive(true);
		DogController.SetActive(true);
        PauseScreens.SetActive(false);
        Pausebutton.SetActive(true);
        // Restored last, after the race controls are back.
        Time.timeScale = 1;
    }
    /// <summary>
    /// Button to call next level upon level success
    /// </summary>
    public void NextButton()
    {
		AdNetwork.showAdMobInterstitialBackStartApp();
        SceneManager.LoadScene("CharachterSelection");
    }
    /// <summary>
    /// Button to close the objective screen
    /// </summary>
    public void OkButton()
    {
        ObjectiveScreens.SetActive(false);
    }
    /// <summary>
    /// Button to restart the current level on the pause menu
    /// </summary>
    public void PauseRestartButton()
    {
        Debug.Log("pressed");
	
		SceneManager.LoadScene("GamePlay");
		Time.timeScale=1;
    }
    /// <summary>
    /// Button to navigate the mode selection menu
    /// </summary>
    public void PauseHomeButton()
    {
        Debug.Log("pressed");
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1;
    }
    /// <summary>
    /// Button to restart the current game 
    /// </summary>
    public void LevelFailRestartButton()
    {
        AdNetwork.ShowChartBoost();
        SceneManager.LoadScene("GamePlay");
    }
    /// <summary>
    /// Button to navigate the main selection menu
    /// </summary>
    public void LevelFailHomeButton()
    {
        AdNetwork.ShowChartBoost();
		SceneManager.LoadScene("MainMenu");
    }
    /// <summary>
    /// Play animation at the end of the run
    /// </summary>
    public void PlayerWinAnimationController()
    {
        Player.GetComponent<Animation>().Play("A_play");
        Debug.Log("played1" + Time.deltaTime);
        StartCoroutine(PlayAnimation());
    }
    /// <summary>
    /// Animationdelay function
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayAnimation()
    {
        // Waits in scaled time, so a pause holds back the switch to the sitting pose.
        yield return new WaitForSeconds(A_play.length);
        Player.GetComponent<Animation>().Play("B_sit_high");
    }
}
