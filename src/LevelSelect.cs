/*
 * Drives the Arrival level page. It reads saved progress from PlayerPrefs, marks level buttons as
 * unlocked, shows their star icons and fills the best-time labels as minutes and seconds. Start
 * and UnlockLevels run the same refresh and store the unlocked-level count in temp1. LoadLevel
 * checks a chosen level against that count before saving it. The mode choice is written both to
 * MainMenu.HomeMode and to the saved "Mode" key. Scene changes go through a coroutine that loads
 * the Play2 scene asynchronously behind a loading panel with a fill bar.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// Level buttons in level order. Each needs at least nine children, since children 1 and 2 are
    /// swapped on unlock and children 6 to 8 are the star icons.
    /// </summary>
    public GameObject[] ArrivalLevels;

    [HideInInspector]
    public int temp1, temp2, temp3;
    /// <summary>
    /// Best-time labels. Entry i shows the keys ArrivalMinutes and ArrivalSeconds with i appended.
    /// </summary>
    public Text[] ArrivalbestTime;
    public GameObject ArrivalLevel;
    public MainMenu mainmenuSR;
    public DOTweenAnimation[] LevelAnim;
    public GameObject LoadingMenuObj;
    private AsyncOperation ao;
    public Image fillImage;
    public GameObject freegiftObj;
    private void Start()
    {
        // A missing Mode key counts as Arrival. A saved value other than 1 or 4 leaves HomeMode as
        // it was set in the scene.
        if (PlayerPrefs.GetInt("Mode") == 1 || !PlayerPrefs.HasKey("Mode"))
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
        }
        else if (PlayerPrefs.GetInt("Mode") == 4)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
        }
        temp1 = PlayerPrefs.GetInt("ArrivalLevelNum");
        // With temp1 at 3 the body does work for i = 0, 1 and 2. At i == temp1 the check below
        // fails, so only the first temp1 buttons are changed.
        for (int i = 0; i <= temp1; i++)
        {

            if (temp1 > i)
            {
                // Showing child 1 and hiding child 2 is what marks a button as unlocked.
                ArrivalLevels[i].transform.GetChild(1).gameObject.SetActive(true);
                ArrivalLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                // A saved rating of 3, 2 or 1 lights that many of children 6, 7 and 8. Any other
                // value, such as 0 for an unplayed level, leaves the star children as they are.
                if (PlayerPrefs.GetInt("LevelStarAR" + i) == 3)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(true);
                    Debug.Log("show Callaa");
                }
                else
             if (PlayerPrefs.GetInt("LevelStarAR" + i) == 2)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                }
                else
                if (PlayerPrefs.GetInt("LevelStarAR" + i) == 1)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(false);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);

                }
            }
        }
        // Minutes and seconds are padded to two digits only when below 10, and seconds are
        // floored. For 5 and 7.8 the label reads 05:07, and for 12 and 30 it reads 12:30.
        for (int i = 0; i < ArrivalbestTime.Length; i++)
        {
            float minute = PlayerPrefs.GetFloat("ArrivalMinutes" + i);
            float second = PlayerPrefs.GetFloat("ArrivalSeconds" + i);
            string min = minute.ToString();
            string sec = Mathf.Floor(second).ToString();
            if (minute < 10)
            {
                min = "0" + minute.ToString();
            }
            if (second < 10)
            {
                sec = "0" + Mathf.Floor(second).ToString();
            }

            ArrivalbestTime[i].text = min + ":" + sec;
        }
    }
    /// <summary>
    /// Repeats the refresh from Start without touching HomeMode. Calling it after progress changes
    /// updates the buttons, stars and times, and also refreshes temp1 for LoadLevel.
    /// </summary>
    public void UnlockLevels()
    {
        temp1 = PlayerPrefs.GetInt("ArrivalLevelNum");
        for (int i = 0; i <= temp1; i++)
        {

            if (temp1 > i)
            {
                ArrivalLevels[i].transform.GetChild(1).gameObject.SetActive(true);
                ArrivalLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                if (PlayerPrefs.GetInt("LevelStarAR" + i) == 3)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(true);
                    Debug.Log("show Callaa");
                }
                else
             if (PlayerPrefs.GetInt("LevelStarAR" + i) == 2)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);
                }
                else
                if (PlayerPrefs.GetInt("LevelStarAR" + i) == 1)
                {
                    ArrivalLevels[i].transform.GetChild(6).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(7).gameObject.SetActive(false);
                    ArrivalLevels[i].transform.GetChild(8).gameObject.SetActive(false);

                }
            }
        }

        for (int i = 0; i < ArrivalbestTime.Length; i++)
        {
            float minute = PlayerPrefs.GetFloat("ArrivalMinutes" + i);
            float second = PlayerPrefs.GetFloat("ArrivalSeconds" + i);
            string min = minute.ToString();
            string sec = Mathf.Floor(second).ToString();
            if (minute < 10)
            {
                min = "0" + minute.ToString();
            }
            if (second < 10)
            {
                sec = "0" + Mathf.Floor(second).ToString();
            }

            ArrivalbestTime[i].text = min + ":" + sec;
        }
    }
    /// <summary>
    /// Starts loading the Play2 scene behind the loading panel. LoadFreeMode does exactly the same.
    /// </summary>
    public void ContinueMenu()
    {
        StartCoroutine(LoadAsynchronously("Play2"));
    }
    /// <summary>
    /// Always switches to Arrival mode. Only a level below the unlocked count is saved as the
    /// chosen level and opens freegiftObj: with temp1 at 3, id 2 is accepted and id 3 is not. No
    /// scene is loaded here.
    /// </summary>
    public void LoadLevel(int id)
    {
        mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
        PlayerPrefs.SetInt("Mode", 1);
        if (id < temp1)
        {
            PlayerPrefs.SetInt("ArrivalLevelID", id);
          freegiftObj.SetActive(true);
        }
    }
    public void LoadFreeMode()
    {
     
        StartCoroutine(LoadAsynchronously("Play2"));
    }



    /// <summary>
    /// Shows the loading panel once the load has started. Each frame it copies the operation's
    /// progress into the fill image until the operation reports done.
    /// </summary>
    IEnumerator LoadAsynchronously(string levelName)
    {

        ao = SceneManager.LoadSceneAsync(levelName);
        LoadingMenuObj.SetActive(true);
        while (!ao.isDone)
        {
            fillImage.fillAmount = ao.progress;
            yield return null;
        }
    }
    /// <summary>
    /// Plays every level-page tween in reverse before starting the load of Play2.
    /// </summary>
    public void LoadLevelGO()
    {
        for (int i = 0; i < LevelAnim.Length; i++)
        {

            LevelAnim[i].DOPlayBackwards();
        }
        StartCoroutine(LoadAsynchronously("Play2"));
    }
    /// <summary>
    /// The two names are checked separately, and any other name does nothing. Arrival saves Mode 1
    /// and moves to the level page. FreeMode saves Mode 4, hides the Arrival level panel and starts
    /// loading the scene at once.
    /// </summary>
    public void ModeSelection(string name)
    {
        if (name == "Arrival")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
            PlayerPrefs.SetInt("Mode", 1);
            LevelAnim[0].DORestart(false);
            LevelAnim[1].DOPlayBackwards();
            mainmenuSR.ModetoLevelMenu();
        }
        if (name == "FreeMode")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
            PlayerPrefs.SetInt("Mode", 4);

            ArrivalLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DORestart(false);
            LoadLevelGO();

        }

    }
  


}
