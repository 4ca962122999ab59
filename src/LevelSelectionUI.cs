/*
 * Level-select buttons. Start makes sure at least level 1 is unlocked in PlayerPrefs. Each LevelN
 * handler writes its zero-based id into StaticVariables.levelId, then loads the shared "GamePlay"
 * scene only if that level is unlocked. The scene can then read levelId to set up the chosen
 * level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionUI : MonoBehaviour
{
    public GameObject LoadingScreen;
    // Start is called before the first frame update
    void Start()
    {
        // Level 1 is open on a first run, when nothing is saved yet.
        if (PlayerPrefs.GetInt(StaticVariables.LevelPrefs) == 0)
        {
            // Without this, a fresh install reads 0 and even Level1 (id 0) would fail the 0 < 0
            // check.
            PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    #region Level
    /// <summary>
    /// Each LevelN handler writes id N-1 to StaticVariables.levelId before the unlock check, so the
    /// id changes even when the button does nothing.
    /// </summary>
    public void Level1()
    {
        StaticVariables.levelId = 0;
        // The saved prefs value is the highest unlocked level, counted from 1 while levelId counts
        // from 0.
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
            // The loading screen is turned on before the load call, so it is visible while the
            // scene switches.
            LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }

    }
    /// <summary>
    /// Same pattern as Level1, with id 1, so it needs a saved value of at least 2.
    /// </summary>
    public void Level2()
    {
        StaticVariables.levelId = 1;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
            LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }

    }
    public void Level3()
    {
        StaticVariables.levelId = 2;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }

    }
    public void Level4()
    {
        StaticVariables.levelId = 3;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }

    }
    /// <summary>
    /// Id 4 needs a saved value of 5 or more.
    /// </summary>
    public void Level5()
    {
        StaticVariables.levelId = 4;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }
    }
     public void Level6()
    {
        StaticVariables.levelId = 5;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }
    }
    public void Level7()
    {
        StaticVariables.levelId = 6;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }
    }
    public void Level8()
    {
        StaticVariables.levelId = 7;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }
    }
    public void Level9()
    {
        StaticVariables.levelId = 8;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }
    }
    /// <summary>
    /// The last handler, id 9, is playable only once the saved value reaches 10.
    /// </summary>
    public void Level10()
    {
        StaticVariables.levelId = 9;
        if (StaticVariables.levelId < PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
             LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
       
        }
    }
    #endregion
}
