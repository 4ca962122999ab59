/*
 * Handles the level-complete screen. Press events on the next and main menu buttons play the click
 * sound, and release events load level selection or the main menu. Update also polls the static
 * home and next flags and clears each one before loading, so one flag leads to one load.
 */
using UnityEngine;

public class GameSuccess : MonoBehaviour
{
    public GameObject NextButton;
    public GameObject MainMenuButton;
    private AudioScript mAudioScript;

    void Start()
    {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        // Either button may be left unassigned; its listeners are then simply not added, and the
        // polling in Update still works.
        if (NextButton != null)
        {
            NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += NextButtonClickListener;
            NextButton.GetComponent<DialogButton>().TouchUp_Click_Event += NextButtonUpClickListener;
        }

        if (MainMenuButton != null)
        {
            MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
            MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
        }
    }

    void Update()
    {
        if (StaticVariables.home == true)
        {
            StaticVariables.home = false;
            Application.LoadLevel("MainMenuScene");
        }
        else if (StaticVariables.next == true)
        {
            // Cleared first because the flag is static and would otherwise stay set after the
            // scene changes.
            StaticVariables.next = false;
            Application.LoadLevel("LevelSelection");
        }
    }

    private void NextButtonClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    private void NextButtonUpClickListener(GameObject sender)
    {
        Application.LoadLevel("LevelSelection");
    }

    private void MainMenuClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    private void MainMenuUpClickListener(GameObject sender)
    {
        Application.LoadLevel("MainMenuScene");
    }
}
