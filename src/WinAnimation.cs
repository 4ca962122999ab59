/*
 * Plays a win sequence when this object's trigger meets an object named EndRace: it hides the
 * hover canvas, camera and Trooper and shows WinAnim, then after the clip length restores them.
 * Update keeps WinAnim pinned to WinAnimationPosition while it is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinAnimation : MonoBehaviour
{
    public GameObject WinAnim;
    private bool IsWinAnimEnded = true;
    public Animation WinAnimAnimation;
    public GameObject HoverCamera;
    public GameObject WinAnimationPosition;
    public GameObject Trooper;
    public GameManager WinGame;
    public GameObject HoverCanvas;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (WinAnim.activeInHierarchy)
        {
            WinAnim.transform.position = WinAnimationPosition.transform.position;
            WinAnim.transform.rotation = WinAnimationPosition.transform.rotation;
        }
    }
    /// <summary>
    /// Triggerdetection
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Name="+other.name);
        if (other.gameObject.name == "EndRace")
        {
            HoverCanvas.SetActive(false);
            Trooper.SetActive(false);
            WinAnim.SetActive(true);
            HoverCamera.SetActive(false);
            StartCoroutine(WinAnimDelay());
        }
    }
    /// <summary>
    /// Win animation delay
    /// </summary>
    /// <returns></returns>
    IEnumerator WinAnimDelay()
    {
        // Waiting the clip's length lets the animation finish before the camera and Trooper
        // return.
        yield return new WaitForSeconds(WinAnimAnimation.clip.length);
        HoverCamera.SetActive(true);
        Trooper.SetActive(true);
        WinAnim.SetActive(false);
        // EndRace runs only if the player reached the end and no opponent did, so a lost race just
        // restores the view.
        if (StaticVariablesN.IsOpponentReached == false && StaticVariablesN.IsPlayerReached == true) WinGame.EndRace();
    }
}
