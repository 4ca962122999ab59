/*
 * Runs the mode selection screen by subscribing to the DialogButton events of three buttons. A
 * press on any of them plays the click sound, and the release over the same button loads its
 * scene: free mode, level selection, or back to pet selection. The Escape key also goes back to
 * pet selection.
 */
using UnityEngine;

public class FreeModeOrChallengeClickListeners : MonoBehaviour
{
    public GameObject FreeMode;
    public GameObject Challenge;
    public GameObject Back;
    private AudioScript mAudioScript;


    void Start()
    {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        // Each assigned object must carry a DialogButton, or Start throws before the remaining
        // subscriptions and playMusic run.
        FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeClickListener;
        FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += FreeModeUpClickListener;

        Challenge.GetComponent<DialogButton>().TouchDown_Click_Event += ChallengeClickListener;
        Challenge.GetComponent<DialogButton>().TouchUp_Click_Event += ChallengeUpClickListener;


        Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
        Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;
        mAudioScript.playMusic(-1);

    }

    private void FreeModeClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    private void FreeModeUpClickListener(GameObject sender)
    {
        // Loading on release rather than on press means a press that slides off the button loads
        // nothing.
        Application.LoadLevel("FreeModeScene");
    }

    private void ChallengeClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    private void ChallengeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("LevelSelection");
    }

    private void BackClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    private void BackUpClickListener(GameObject sender)
    {
        Application.LoadLevel("PetSelection");
    }

    private void Update()
    {
        // On Android the back button reports KeyCode.Escape, so it also returns to PetSelection.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("PetSelection");
        }
    }
}
