/*
 * Gives the scene one place to play its sound effects and background music. Awake builds a
 * separate AudioSource on this object for every clip field through getAudioSource, so clips can
 * overlap and each keeps its own loop and volume settings. Other scripts then choose a sound by
 * integer code through playMusic, or call playButtonClickSound and stopWalkingSound. Starting any
 * sound requires StaticVariables.soundsEnabled to be true.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    //Audio clips
    public AudioClip ElementGetClip;
    public AudioClip DogSoundClip;
    public AudioClip bgMusic;
    public AudioClip CatSoundClip;
    public AudioClip WoodCollisionClip;
    public AudioClip kickGroundClip;
    public AudioClip lookAroundClip;
    public AudioClip eatingClip;
    public AudioClip buttonClick;
    //Horse racing clips
    public AudioClip trotClip;
    public AudioClip walkClip;
    public AudioClip runClip;
    //Cyclerace clips
    public AudioClip singleWheenClip;
    public AudioClip crashClip;


    /// <summary>
    /// These sources stay null until Awake has run, so the play and stop methods rely on Awake
    /// having filled them first.
    /// </summary>
    private AudioSource ElementGetSource;
    private AudioSource DogSoundSource;
    private AudioSource bgMusicAudioSource;
    private AudioSource CatSoundSource;
    private AudioSource WoodCollisionSource;
    private AudioSource kickGroundSource;
    private AudioSource lookAroundSource;
    private AudioSource eatingSource;
    private AudioSource buttonClickSource;
    private AudioSource trotClipSource;
    private AudioSource walkSource;
    private AudioSource runSource;
    private AudioSource crashSource;
    private AudioSource singleWheenSource;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Add audiosource
    /// </summary>
    /// <param name="clip"></param>
    /// <param name="loop"></param>
    /// <param name="playAwake"></param>
    /// <param name="vol"></param>
    /// <returns></returns>
    private AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        // Each call adds another AudioSource to this game object and hands it back for the caller
        // to keep, giving one source per clip.
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.loop = loop;
        source.playOnAwake = playAwake;
        source.volume = vol;
        return source;
    }
    /// <summary>
    /// Setting up the audiosource values
    /// </summary>
    private void Awake()
    {
        // Volumes are fixed here: background at 0.5, trot, walk and run at 0.1, kick at 0.3,
        // eating and singleWheen at 0.5, the rest at 1. Only the background source loops and is
        // flagged to play on awake.
        bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f);
        CatSoundSource = getAudioSource(CatSoundClip, false, false, 1f);
        WoodCollisionSource = getAudioSource(WoodCollisionClip, false, false, 1f);
        kickGroundSource = getAudioSource(kickGroundClip, false, false, 0.3f);
        lookAroundSource = getAudioSource(lookAroundClip, false, false, 1f);
        eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
        trotClipSource = getAudioSource(trotClip, false, false, 0.1f);
        walkSource = getAudioSource(walkClip, false, false, 0.1f);
        crashSource = getAudioSource(crashClip, false, false, 1f);
        runSource = getAudioSource(runClip, false, false, 0.1f);
        singleWheenSource = getAudioSource(singleWheenClip, false, false, 0.5f);
        ElementGetSource = getAudioSource(ElementGetClip, false, false, 1f);
        DogSoundSource = getAudioSource(DogSoundClip, false, false, 1f);
        buttonClickSource = getAudioSource(buttonClick, false, false, 1f);
    }
    /// <summary>
    /// Play music according to the case
    /// </summary>
    /// <param name="code"></param>
    public void playMusic(int code)
    {
        // Codes map as 0 cat, 1 wood collision, 2 eating, 3 kick, 4 look around, -1 background, 5
        // trot, 6 walk, 7 run, 8 singleWheen, 9 crash, 11 element pickup, 12 dog; any other code
        // does nothing. For example, playMusic(7) while runSource is playing leaves it running,
        // but playMusic(3) restarts the kick clip every time.
        if (StaticVariables.soundsEnabled)
        {
            if (code == 0 && !CatSoundSource.isPlaying)
            {
                CatSoundSource.Play();
            }
            else if (code == 1 && !WoodCollisionSource.isPlaying)
            {
                WoodCollisionSource.Play();
            }
            else if (code == 3)
            {
                kickGroundSource.Play();
            }
            else if (code == 4)
            {
                lookAroundSource.Play();
            }
            else if (code == 2)
            {
                eatingSource.Play();
            }
            else if (code == -1)
            {
                bgMusicAudioSource.Play();
            }
            else if (code == 5)
            {
                // The footstep codes check isPlaying first, so calling them every frame lets each
                // clip play through instead of restarting each frame.
                if (!trotClipSource.isPlaying)
                {
                    trotClipSource.Play();
                }
            }
            else if (code == 6)
            {
                if (!walkSource.isPlaying)
                {
                    walkSource.Play();
                }
            }
            else if (code == 7)
            {
                if (!runSource.isPlaying)
                {
                    runSource.Play();
                }
            }
            else if (code == 8)
            {
                singleWheenSource.Play();
            }
            else if (code == 9 && !crashSource.isPlaying)
            {
                crashSource.Play();
            }
            else if (code == 11 && !ElementGetSource.isPlaying)
            {
                ElementGetSource.Play();
            }
            else if (code == 12 && !DogSoundSource.isPlaying)
            {
                DogSoundSource.Play();
            }
        }
        else
        {
            // With sounds disabled, the only accepted code is -2, which stops the background
            // music; with sounds enabled, -2 matches no branch.
            if (code == -2)
            {
                bgMusicAudioSource.Stop();
            }
        }
    }
    /// <summary>
    /// Button click sound
    /// </summary>
    public void playButtonClickSound()
    {
        if (StaticVariables.soundsEnabled)
        {
            buttonClickSource.Play();
        }
    }
    public void stopWalkingSound()
    {
        // Stops all three footstep sources regardless of soundsEnabled, so they can be silenced
        // even after sound is turned off.
        trotClipSource.Stop();
        walkSource.Stop();
        runSource.Stop();
    }
}
