using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
    public Fading Fade;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Function for free mode selection switch to gameplay
    /// </summary>
    public void FreeModeSelection()
    {
        // Both flags are set so only one mode is on. GamePlay reads IsRacingMode to decide whether
        // to build a race.
        StaticVariablesN.IsFreeMode = true;
        StaticVariablesN.IsRacingMode = false;
        gameObject.GetComponent<AudioSource>().enabled = true;
        StartCoroutine(GamePlayFadingDelay());
    }
    /// <summary>
    /// Function for racing mode selection switch to levelselection
    /// </summary>
    public void RacingModeSelection()
    {
        StaticVariablesN.IsFreeMode = false;
        StaticVariablesN.IsRacingMode = true;
        gameObject.GetComponent<AudioSource>().enabled = true;
        StartCoroutine(LevelSelectionFadingDelay());
    }
    /// <summary>
    /// Gameobject fading delay
    /// </summary>
    /// <returns></returns>
    private IEnumerator GamePlayFadingDelay()
    {

        // The scene loads one second after the fade out begins, just as the fade back in starts.
        Fade.BeginFade(1);
        yield return new WaitForSeconds(1f);
        Fade.BeginFade(-1);
        SceneManager.LoadScene("GamePlay");
    }
    /// <summary>
    /// Gameobject fading delay
    /// </summary>
    /// <returns></returns>
    private IEnumerator LevelSelectionFadingDelay()
    {
        Fade.BeginFade(1);
        yield return new WaitForSeconds(1f);
        Fade.BeginFade(-1);
        SceneManager.LoadScene("LevelSelection");
    }
}
