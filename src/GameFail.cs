/*
 * Handles the level-failed screen. Press events on the main menu and retry buttons play the click
 * sound, and release events load the main menu or reload the current scene. Update also polls the
 * static home and restart flags, which DialogButton sets for buttons tagged Home or Restart. It
 * clears each flag before loading, so one flag leads to one scene load.
 */
using UnityEngine;

public class GameFail : MonoBehaviour
{
    public GameObject MainMenuButton;
    public GameObject RetryButton;
    private AudioScript mAudioScript;



    void Start()
    {

        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
        MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;

        RetryButton.GetComponent<DialogButton>().TouchDown_Click_Event += RetryButtonClickListener;
        RetryButton.GetComponent<DialogButton>().TouchUp_Click_Event += RetryButtonUpClickListener;

    }

    void Update()
    {
        // home is checked first, so when both flags are set only home is handled and restart stays
        // true.
        if (StaticVariables.home == true)
        {
            StaticVariables.home = false;
            Application.LoadLevel("MainMenuScene");
        }
        else if (StaticVariables.restart == true)
        {
            StaticVariables.restart = false;
            // loadedLevel is the index of the scene now running, so this restarts the failed level
            // from the beginning.
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    private void MainMenuClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    private void MainMenuUpClickListener(GameObject sender)
    {
        Application.LoadLevel("MainMenuScene");
    }

    private void RetryButtonClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    private void RetryButtonUpClickListener(GameObject sender)
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
