using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Opponent reactions to hurdles and the finish are matched by collider object names, so renaming
/// those objects breaks the checks.
/// </summary>
public class OpponentJumDetection : MonoBehaviour
{
    private AnimationClip JumpAnimation;            //Animation clip variable for Jumpanimation
    private AnimationClip A_play;
    private AnimationClip B_sit_high;
    private AnimationClip AtoB;
    public GameObject Dogcamera;
    private GameManager _GameManager;
    // Use this for initialization
    void Start()
    {
        JumpAnimation = gameObject.GetComponent<Animation>().GetClip("A_jump"); // Getting the jumpanimation clip
        A_play = gameObject.GetComponent<Animation>().GetClip("A_play");
        B_sit_high = gameObject.GetComponent<Animation>().GetClip("B_sit_high");
        AtoB = gameObject.GetComponent<Animation>().GetClip("AtoB");
        // Needs an object named exactly "GameManager" in the scene, or this lookup throws.
        _GameManager = GameObject.Find("GameManager").transform.GetComponent<GameManager>();
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Triggerdetction function
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "HurdlePipes")
        {
            Debug.Log("opponentCollisionDetection");

            gameObject.GetComponent<Animation>().Play("A_jump");      // Playing the jump animation

            // Returns to Run once the jump clip's length has passed.
            StartCoroutine(JumpAnimationDelay());       // Playing the run animation according to animation clip length
        }
        // The player finished first, so this opponent just lies down.
        if (other.name == "EndRun" && StaticVariablesN.IsPlayerReached) //Checking for the endrun tag and player is reached or not
        {
            gameObject.GetComponent<Animation>().Play("CtoSleep");    //Playing sleep animation 

            
        }
        // The opponent finished first. The flag set here stops WinAnimation from calling EndRace.
        if (other.name == "EndRun" && StaticVariablesN.IsPlayerReached == false)
        {
            Debug.Log("IsPlayerreached=" + StaticVariablesN.IsPlayerReached);
            StaticVariablesN.IsOpponentReached = true;// Setting opponentreached to true

            // Only an opponent with a child named Camera switches on the dog camera.
            if (transform.Find("Camera"))
            {
                Dogcamera.SetActive(true);
            }
            //Playing the loss animation
            gameObject.GetComponent<Animation>().Play("A_play");                                                                           
            StartCoroutine(LossAnimDelay());
            
        }


    }
    /// <summary>
    /// JumpAnimation delay
    /// </summary>
    /// <returns></returns>    
    IEnumerator JumpAnimationDelay()
    {
        yield return new WaitForSeconds(JumpAnimation.length);
        this.gameObject.GetComponent<Animation>().Play("Run");
    }
    /// <summary>
    /// Sit animation delay
    /// </summary>
    /// <returns></returns>
    IEnumerator SitAnimDelay()
    {
        yield return new WaitForSeconds(B_sit_high.length);
        this.gameObject.GetComponent<Animation>().Play("B_sit_high");

    }
    IEnumerator LossAnimDelay()
    {
        // Waits AtoB's length plus 2 seconds before the fail screen, so a 1.5 s clip gives 3.5 s.
        yield return new WaitForSeconds(AtoB.length+2);
        this.gameObject.GetComponent<Animation>().Play("AtoB");
        _GameManager.LevelFail();
        // The sit pose starts one B_sit_high length after AtoB starts.
        StartCoroutine(SitAnimDelay());

    }
}
