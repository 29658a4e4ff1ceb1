/*
 * Runs the front-end menus. On a fresh install Awake writes default PlayerPrefs, then applies the
 * saved audio settings. Start picks the first page (home, or the level page when returning from
 * play), hides purchase buttons according to saved flags and shows one-time unlock offers.
 * Navigation methods move between the home, vehicle, mode and level pages by swapping active
 * panels, reversing or restarting DOTween animations and recording the page in HomeMode. Update
 * routes the Escape key to the topmost open panel and, every frame, refreshes the level label and
 * shows purchase-success prompts until their OK handlers change the saved flag from 1 to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour {

    public GameObject ExitMenuObj;
    public GameObject CashStoreObj;
    public GameObject SettingMenuObj;
    public GameObject MainMenuObj;
    public GameObject SelectionMenuObj;
    public GameObject ModeMenuObj;
    public GameObject LevelPageObj;
    public GameObject InfomenuObj;
    public DOTweenAnimation[] homeAnim;
    public DOTweenAnimation[] carSelAnim;
    public DOTweenAnimation[] modeSelAnim;
    public DOTweenAnimation[] levelAnim;
    public DOTweenAnimation[] cashStoreAnim;
    public DOTweenAnimation exitAnim;
    public DOTweenAnimation[] settingdAnim;
    public DOTweenAnimation infoMenuAnim;

    /// <summary>
    /// Paired on/off button objects for each setting. Each toggle method shows one of a pair and
    /// hides the other.
    /// </summary>
    public GameObject MusicON, MusicOFF, vehicleON, vehicleOFF, VibrationON, VibrationOFF, wheelSteerOFF, wheelSteerON, ArrowSteerOFF, ArrowSteerON, colorListObj;
    public AudioSource musicSource;
    public Text HomeusernameTxt, GaragusernameTxt;
    public Image profileIMG;
    public Image profileIMG2;
    public Sprite profileSP;
    Sprite image;
    public string UserName;
    /// <summary>
    /// Statics outlive scene reloads within one run of the app.
    /// </summary>
    public static bool isFirstTime = false;
    public Text levelnotxt;

    public GameObject homemenuObj;
    /// <summary>
    /// Replaced in Start by the first UnityAdsExample found in the scene, so the inspector value
    /// only matters before Start.
    /// </summary>
    public UnityAdsExample unityadsObj;

    public int StartingScore = 200;


    public GameObject spacialofferBtn;
    public GameObject spacialofferMenu;
    public GameObject spacialofferSuccess;

    public GameObject successCoinPromptObj;

    public GameObject UnlockAll;
    public GameObject UnlockAllLevels;
    public GameObject successPromptUnlockObj;
    public Image exitBg;
    public Sprite[] exitSp;
    public GameObject logo1;

    /// <summary>
    /// Offer panels shown on the first visit to home, the garage and the level page in each run of
    /// the app.
    /// </summary>
    public GameObject unlockeverythingsonStart, unlockallvehicleonStart, unlockalllevelsonStart;
    /// <summary>
    /// Set to true on first entry to each page, or at Start when the matching purchase flag is
    /// saved, so each offer panel appears at most once per run.
    /// </summary>
    public static bool isFirstHomeEntered, isFirstGarageEntered, isFirstLevelsEntered;
    public GameObject removeadsbuyObj, fulladsbuyObj,noadsObj;
    /// <summary>
    /// Any FirstRun value other than 3, including a missing key, writes the defaults. Setting it to
    /// 3 first means this block runs only once per install.
    /// </summary>
    private void Awake()
    {
        if (PlayerPrefs.GetInt("FirstRun") != 3)
        {
            PlayerPrefs.SetInt("FirstRun",3);
            PlayerPrefs.SetInt("ArrivalLevelNum", 1);
            PlayerPrefs.SetInt("CkPointLevelNum", 1);
            PlayerPrefs.SetInt("ParkingLevelNum", 1);

            PlayerPrefs.SetInt("controll", 1);
            PlayerPrefs.SetInt("pauseback", 0);
            PlayerPrefs.SetInt("Car0", 3);
            // Coins start at 200. VehicleSel spends this key.
            PlayerPrefs.SetInt("Tcoins", 200);

            // For GMusic, VSound and vibration, 0 means on and 1 means off. Quality, controll and
            // pauseback start at 2, 1 and 0.
            PlayerPrefs.SetInt("GMusic", 0);
            PlayerPrefs.SetInt("VSound", 0);
            PlayerPrefs.SetInt("vibration", 0);
            PlayerPrefs.SetInt("Quality", 2);
            Debug.Log("First Enter" + PlayerPrefs.GetInt("ArrivalLevelNum"));
        }
        AudioListener.pause = false;
        // Muted music sets the listener volume to 0, which silences all audio, not only
        // musicSource. When music is on, the toggle objects are left as the scene has them.
        if (PlayerPrefs.GetInt("GMusic") == 1)
        {
            musicSource.Stop();
            MusicON.SetActive(false);
            MusicOFF.SetActive(true);
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        if (PlayerPrefs.GetInt("VSound") == 1)
        {
            vehicleON.SetActive(false);
            vehicleOFF.SetActive(true);
        }

    }

    /// <summary>
    /// Resetting the time scale undoes any pause left over from the play scene.
    /// </summary>
    void Start () {
		
        Time.timeScale = 1;
        // Coming back from the play scene with "pauseback" set goes straight to the level page
        // instead of home; isFromPlayMenu is reset on both paths, "pauseback" only on the way home.
        if (PlayerPrefs.GetInt("pauseback") == 1 && LevelManager.isFromPlayMenu)
        {
            ModetoLevelMenu();
        }
        else
        {
            homemenuObj.SetActive(true);
            homeAnim[0].DORestart(false);
            homeAnim[1].DORestart(false);
            PlayerPrefs.SetInt("pauseback",0);
        }
        LevelManager.isFromPlayMenu = false;

        // A full-game purchase counts every offer as already seen and hides every purchase button.
        if (PlayerPrefs.GetInt("UnlockFullGame") >= 1)
        {
            isFirstHomeEntered = true;
            isFirstGarageEntered = true;
            isFirstLevelsEntered = true;
            removeadsbuyObj.SetActive(false);
            fulladsbuyObj.SetActive(false);
            UnlockAll.SetActive(false);
            UnlockAllLevels.SetActive(false);
            spacialofferBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockAll") >= 1)
        {
            UnlockAll.SetActive(false);
            isFirstGarageEntered = true;
        }
        if (PlayerPrefs.GetInt("UnlockAllLevels") >= 1)
        {
            UnlockAllLevels.SetActive(false);
            isFirstLevelsEntered = true;
        }
        if(PlayerPrefs.GetInt("Spacial") >= 1)
        {
            spacialofferBtn.SetActive(false);
        }
        if(PlayerPrefs.GetInt("RemoveAds") >= 1)
        {
            removeadsbuyObj.SetActive(false);
        }
        // The home offer shows only on the first Start of this run.
        if (!isFirstHomeEntered)
        {
            isFirstHomeEntered = true;
            unlockeverythingsonStart.SetActive(true);
        }
        else
        {
            unlockeverythingsonStart.SetActive(false);
        }
        unityadsObj = FindObjectOfType<UnityAdsExample>();
	    // GetString returns an empty string when no name has been saved, which falls back to the
	    // guest greeting.
	    if(PlayerPrefs.GetString("name") == string.Empty)
        {
            HomeusernameTxt.text = "Welcome Guest";
            GaragusernameTxt.text = "Welcome Guest";
           UserName = "Welcome Guest";
        }
        else
        {
            HomeusernameTxt.text = PlayerPrefs.GetString("name");
            GaragusernameTxt.text = PlayerPrefs.GetString("name");
            UserName = PlayerPrefs.GetString("name");
        }
        // Value 1 means just bought and 2 means acknowledged. Either way the buy button and offer
        // stay hidden.
        if(PlayerPrefs.GetInt("UnlockAll") == 1 || PlayerPrefs.GetInt("UnlockAll") == 2)
        {
            UnlockAll.SetActive(false);
        }
        if(PlayerPrefs.GetInt("Spacial") == 1 || PlayerPrefs.GetInt("Spacial") == 2)
        {
            spacialofferBtn.SetActive(false);
            spacialofferMenu.SetActive(false);
        }
    
    }
    /// <summary>
    /// Clears pauseback so the next launch opens on the home page instead of the level page.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("pauseback", 0);
    }
    void Update()
    {
        // Escape closes panels in a fixed order: info, cash store, settings, vehicle selection,
        // mode page, then level page. With none open, it opens or closes the exit menu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (InfomenuObj.activeSelf)
            {
                InfoMenu();


            }
            else
        if (CashStoreObj.activeSelf)
            {
                CashStoreHide();
            }
            else
            if (SettingMenuObj.activeSelf)
            {
                SettingMenu();
            }
            else
            if (SelectionMenuObj.activeSelf)
            {
                SeltoHomeMenu();
            }
            else
            if (ModeMenuObj.activeSelf)
            {
                ModetoSelMenu();
            }
            else
              if (LevelPageObj.activeSelf)
            {
                LeveltoModeMenu();
            }
            else
            {

                ExitMenu();
            }

        }

        
            profileIMG.sprite = profileSP;
        profileIMG2.sprite = profileSP;
        // ArrivalLevelID is zero-based and padded to two digits. ID 4 shows Level 05 and ID 9
        // shows Level 10.
        if (PlayerPrefs.GetInt("ArrivalLevelID") < 9)
        {
            levelnotxt.text = "Level 0" + (PlayerPrefs.GetInt("ArrivalLevelID") + 1);
        }
        else
        {
            levelnotxt.text = "Level " + (PlayerPrefs.GetInt("ArrivalLevelID") + 1);
        }


        // These checks run every frame, so each success prompt keeps reappearing until its OK
        // handler changes the flag from 1 to 2.
        if(PlayerPrefs.GetInt("UnlockAll") == 1)
        {
            UnlockAll.SetActive(false);
            successPromptUnlockObj.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Spacial") == 1)
        {
            spacialofferBtn.SetActive(false);
            spacialofferMenu.SetActive(false);
            spacialofferSuccess.SetActive(true);
        }
        if (PlayerPrefs.GetInt("isPurchased") == 1)
        {
            successCoinPromptObj.SetActive(true);
        }
    }
    /// <summary>
    /// Writing 2 marks the unlock as acknowledged, which stops Update from reopening the prompt
    /// while the buy button stays hidden.
    /// </summary>
    public void OkPromptUnlock()
    {
        PlayerPrefs.SetInt("UnlockAll", 2);
        successPromptUnlockObj.SetActive(false);
    }
    public void OkPromptOffer()
    {
        PlayerPrefs.SetInt("Spacial", 2);
        spacialofferSuccess.SetActive(false);
    }
    public void OkPromptBuy()
    {
        PlayerPrefs.SetInt("isPurchased", 2);
        successCoinPromptObj.SetActive(false);
    }
    /// <summary>
    /// Loads by build index synchronously, unlike the asynchronous load in LevelSelect.
    /// </summary>
    public void LoadLevel(int index)
    {
        SceneManager.LoadScene(index);
    }

    /// <summary>
    /// Toggles the exit panel. On opening, it shows an ad unless ads were removed and picks a
    /// background. Random.Range with ints excludes the upper bound, giving 0 to 4, so exitSp needs
    /// at least five sprites. The click sound plays even when no exit panel is assigned.
    /// </summary>
    public void ExitMenu()
    {
        if (ExitMenuObj!=null)
        {
            if (!ExitMenuObj.activeSelf)
            {
                if (PlayerPrefs.GetInt("RemoveAds") < 1)
                {
                    unityadsObj.ShowSkipAds();
                }
                int id = Random.Range(0,5);
              
                exitBg.sprite = exitSp[id];
                    ExitMenuObj.SetActive(true);

                exitAnim.DORestart(false);
                MainMenuObj.SetActive(false);
            }
            else
            {
                ExitMenuObj.SetActive(false);
                exitAnim.DOPlayBackwards();
                MainMenuObj.SetActive(true);
            }
        }
        SoundController.Static.PlayButtonClickSound();
    }
    /// <summary>
    /// Always closes the exit panel rather than toggling it, and plays the back sound.
    /// </summary>
    public void cancelMenu()
    {
        if (ExitMenuObj != null)
        {
            ExitMenuObj.SetActive(false);
            exitAnim.DOPlayBackwards();
            MainMenuObj.SetActive(true);
        }
        SoundController.Static.playBackSound();
    }
    /// <summary>
    /// Only the first cash-store tween is restarted on open, while CashStoreHide reverses all of
    /// them.
    /// </summary>
    public void CashStoreShow()
    {
        CashStoreObj.SetActive(true);
        cashStoreAnim[0].DORestart(false);
        SoundController.Static.PlayButtonClickSound();
    }
    public void CashStoreHide()
    {
        for (int i = 0; i < cashStoreAnim.Length; i++)
        {
            cashStoreAnim[i].DOPlayBackwards();
        }

        CashStoreObj.SetActive(false);
            SoundController.Static.playBackSound();
    }
    /// <summary>
    /// Opening restarts the first two settings tweens, so settingdAnim needs at least two entries.
    /// Closing reverses every entry.
    /// </summary>
    public void SettingMenu()
    {
        if (SettingMenuObj != null)
        {
            if (SettingMenuObj.activeSelf)
            {
                SettingMenuObj.SetActive(false);
                for (int i = 0; i < settingdAnim.Length; i++)
                {

                    settingdAnim[i].DOPlayBackwards();
                }
            }
            else
            {
                SettingMenuObj.SetActive(true);
                settingdAnim[0].DORestart(false);
                settingdAnim[1].DORestart(false);
            }
        }
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Shows or hides the colour list. The click sound plays even when the list is not assigned.
    /// </summary>
    public void CustomizationMenu()
    {
        if (colorListObj != null)
        {
            if (colorListObj.activeSelf)
            {
                colorListObj.SetActive(false);
               
            }
            else
            {
                colorListObj.SetActive(true);
             
            }
        }
        SoundController.Static.PlayButtonClickSound();
    }


  

    /// <summary>
    /// The menu page that is open, or the game mode that was chosen.
    /// </summary>
    public enum MenuMode
    {
        MainMenu,
        CarSelection,
        LevelSelection,
        Arrivial, Checkpoint, Parking, ModeSelection, FreeMode

    };
    /// <summary>
    /// Set by the navigation methods here and by LevelSelect. ModetoLevelMenu leaves it unchanged.
    /// </summary>
    public MenuMode HomeMode;
    /// <summary>
    /// Moves from home to vehicle selection. The garage offer shows only on the first entry of this
    /// run, and an ad is requested through the chart_Ads instance on every entry.
    /// </summary>
    public void HometoSelMenu()
    {
        for(int i = 0; i < homeAnim.Length; i++)
        {
            homeAnim[i].DOPlayBackwards();
        }
        MainMenuObj.SetActive(false);
        SelectionMenuObj.SetActive(true);
        for (int i = 0; i < carSelAnim.Length; i++)
        {

            carSelAnim[i].DORestart(false);
        }

        if (noadsObj != null)
        noadsObj.SetActive(false);
        HomeMode = MenuMode.CarSelection;
        SoundController.Static.PlayButtonClickSound();
        if (!isFirstGarageEntered )
        {
            isFirstGarageEntered = true;
            unlockallvehicleonStart.SetActive(true);
        }
        else
        {
            unlockallvehicleonStart.SetActive(false);
        }
        chart_Ads.chart_AdsInstance.ShowAds();
    }
    /// <summary>
    /// Returns from vehicle selection to home, restarting every home tween and playing the back
    /// sound.
    /// </summary>
    public void SeltoHomeMenu()
    {
        for (int i = 0; i < carSelAnim.Length; i++)
        {

            carSelAnim[i].DOPlayBackwards();
        }
        if (noadsObj != null)
            noadsObj.SetActive(false);

        SelectionMenuObj.SetActive(false);
        MainMenuObj.SetActive(true);
        HomeMode = MenuMode.MainMenu;
        for (int i = 0; i < homeAnim.Length; i++)
        {
            homeAnim[i].DORestart(false);
        }
        SoundController.Static.playBackSound();
    }
    /// <summary>
    /// Moves from vehicle selection to the mode page. Only the first mode tween is restarted.
    /// </summary>
    public void SeltoModeMenu()
    {
        for (int i = 0; i < carSelAnim.Length; i++)
        {

            carSelAnim[i].DOPlayBackwards();
        }
        if (noadsObj != null)
            noadsObj.SetActive(false);
        SelectionMenuObj.SetActive(false);
        ModeMenuObj.SetActive(true);
            modeSelAnim[0].DORestart(false);
        HomeMode = MenuMode.ModeSelection;
        
        SoundController.Static.PlayButtonClickSound();
    }
    /// <summary>
    /// Moves from the mode page to the level page, and is also called from Start on return from
    /// play. The level offer shows only on the first entry of this run.
    /// </summary>
    public void ModetoLevelMenu()
    {
      
        for (int i = 0; i < modeSelAnim.Length; i++)
        {

            modeSelAnim[i].DOPlayBackwards();
        }
        if (noadsObj != null)
            noadsObj.SetActive(false);
        ModeMenuObj.SetActive(false);
        LevelPageObj.SetActive(true);
        levelAnim[0].DORestart(false);
        if (!isFirstLevelsEntered)
        {
            isFirstLevelsEntered = true;
            unlockalllevelsonStart.SetActive(true);
        }
        else
        {
            unlockalllevelsonStart.SetActive(false);
        }
        SoundController.Static.PlayButtonClickSound();
    }
    /// <summary>
    /// Returns from the level page to the mode page and requests an ad on each return.
    /// </summary>
    public void LeveltoModeMenu()
    {
        for (int i = 0; i < levelAnim.Length; i++)
        {

            levelAnim[i].DOPlayBackwards();
        }
        if (noadsObj != null)
            noadsObj.SetActive(false);
        ModeMenuObj.SetActive(true);

        LevelPageObj.SetActive(false);
        modeSelAnim[0].DORestart(false);
        HomeMode = MenuMode.ModeSelection;
        chart_Ads.chart_AdsInstance.ShowAds();
        SoundController.Static.PlayButtonClickSound();
    }
    /// <summary>
    /// Returns from the mode page to vehicle selection.
    /// </summary>
    public void ModetoSelMenu()
    {
        for (int i = 0; i < modeSelAnim.Length; i++)
        {

            modeSelAnim[i].DOPlayBackwards();
        }
        if (noadsObj != null)
            noadsObj.SetActive(false);
        ModeMenuObj.SetActive(false);
        SelectionMenuObj.SetActive(true);
        for (int i = 0; i < carSelAnim.Length; i++)
        {

            carSelAnim[i].DORestart(false);
        }
        SoundController.Static.playBackSound();
        HomeMode = MenuMode.CarSelection;
    }
    /// <summary>
    /// Index 0 is always free. Index 1 costs 40000 coins and index 2 costs 80000, each bought once
    /// and recorded in BusBuy or TruckBuy. With 50000 coins and BusBuy 0, choosing 1 sets CarID to
    /// 1, BusBuy to 1 and leaves 10000 coins. With 30000 coins, the cash store opens instead and
    /// CarID is unchanged. Any other index only plays the back sound.
    /// </summary>
    public void VehicleSel(int index)
    {
        SoundController.Static.playBackSound();
        if (index == 0)
        {
            PlayerPrefs.SetInt("CarID", index);
        }
        else
        if (index == 1 && PlayerPrefs.GetInt("Tcoins") >= 40000 && PlayerPrefs.GetInt("BusBuy") == 0)
        {
            PlayerPrefs.SetInt("CarID", index);
            PlayerPrefs.SetInt("BusBuy", 1);
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 40000);
        }
        else

        if (index == 1 && PlayerPrefs.GetInt("Tcoins") < 40000 && PlayerPrefs.GetInt("BusBuy") == 0)
         {
               CashStoreShow();
         }

        else if (index == 1 && PlayerPrefs.GetInt("BusBuy") == 1)
        {
            PlayerPrefs.SetInt("CarID", index);
        }
        else
       if (index == 2 && PlayerPrefs.GetInt("Tcoins") >= 80000 && PlayerPrefs.GetInt("TruckBuy") == 0)
        {
            PlayerPrefs.SetInt("CarID", index);
            PlayerPrefs.SetInt("TruckBuy", 1);
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 80000);
        }
        else

        if (index == 2 && PlayerPrefs.GetInt("Tcoins") < 80000 && PlayerPrefs.GetInt("TruckBuy") == 0)
         {
            CashStoreShow();
           }
        else if (index == 2 && PlayerPrefs.GetInt("TruckBuy") == 1)
        {
            PlayerPrefs.SetInt("CarID", index);
        }

    }
    /// <summary>
    /// Also sets the listener volume to 0, which mutes every sound, not just musicSource.
    /// </summary>
    public void gameSoundToOFF()
    {
        MusicON.SetActive(false);
        MusicOFF.SetActive(true);
        PlayerPrefs.SetInt("GMusic", 1);
        SoundController.Static.PlayButtonClickSound();
        musicSource.Stop();
        AudioListener.volume = 0;
    }
    /// <summary>
    /// Restores the listener volume to 1 and restarts musicSource.
    /// </summary>
    public void gameSoundToON()
    {
        MusicON.SetActive(true);
        MusicOFF.SetActive(false);
        PlayerPrefs.SetInt("GMusic", 0);
        SoundController.Static.PlayButtonClickSound();
        musicSource.Play();
        AudioListener.volume = 1;
    }
    /// <summary>
    /// Only stores the flag and swaps the buttons. Awake reads the flag back to restore the
    /// buttons.
    /// </summary>
    public void vehicleSoundToOFF()
    {
        vehicleON.SetActive(false);
        vehicleOFF.SetActive(true);
        PlayerPrefs.SetInt("VSound", 1);
        SoundController.Static.PlayButtonClickSound();
    }
    public void vehicleSoundToON()
    {
        vehicleON.SetActive(true);
        vehicleOFF.SetActive(false);
        PlayerPrefs.SetInt("VSound", 0);
        SoundController.Static.PlayButtonClickSound();
    }
    /// <summary>
    /// Stores vibration as 1 for off and 0 for on. Only the buttons change here.
    /// </summary>
    public void VibrationToOFF()
    {
        VibrationON.SetActive(false);
        VibrationOFF.SetActive(true);
        PlayerPrefs.SetInt("vibration", 1);
        SoundController.Static.PlayButtonClickSound();
    }
    public void VibrationToON()
    {
        VibrationON.SetActive(true);
        VibrationOFF.SetActive(false);
        PlayerPrefs.SetInt("vibration", 0);
        SoundController.Static.PlayButtonClickSound();
    }
  
    /// <summary>
    /// Flips controll between 1 and 2 and swaps the steering buttons to match. Any other stored
    /// value leaves it and the buttons unchanged, but the click sound still plays.
    /// </summary>
    public void ControllMenu()
    {
        if (PlayerPrefs.GetInt("controll")==1)
        {
            PlayerPrefs.SetInt("controll", 2);
            wheelSteerOFF.SetActive(false);
            ArrowSteerOFF.SetActive(true);
            wheelSteerON.SetActive(true);
            ArrowSteerON.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("controll") == 2)
        {
            PlayerPrefs.SetInt("controll", 1);
            wheelSteerOFF.SetActive(true);
            ArrowSteerOFF.SetActive(false);
            wheelSteerON.SetActive(false);
            ArrowSteerON.SetActive(true);
        }
        SoundController.Static.PlayButtonClickSound();
    }

   

  

  

    /// <summary>
    /// Plays the back sound, then asks the application to quit.
    /// </summary>
    public void quietgame()
    {
        SoundController.Static.playBackSound();
        Application.Quit();
    }

    /// <summary>
    /// Toggles the info panel. Unlike the other panels, it plays no sound.
    /// </summary>
    public void InfoMenu()
    {
        if (InfomenuObj.activeSelf)
        {
            InfomenuObj.SetActive(false);
           
            infoMenuAnim.DOPlayBackwards();
        }
        else
        {
            InfomenuObj.SetActive(true);
          
            infoMenuAnim.DORestart(false);
        }

    }
  
    public void showMyAchievement()
    {
      

    }
    /// <summary>
    /// Opens the privacy policy page in the system browser.
    /// </summary>
    public void showPrivacyMenu()
    {
        Application.OpenURL("http://fenmenogamesprivacypolicy.blogspot.com");
    }
    /// <summary>
    /// Each of these plays the back sound, then opens a store page in the system browser.
    /// </summary>
    public void MoreApp()
    {
        SoundController.Static.playBackSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Fenmeno+Games+Studio");
    }
    public void GameAds1()
    {
        SoundController.Static.playBackSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenmeno.train.simulator2019_free");
    }
    public void GameAds2()
    {
        SoundController.Static.playBackSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenmeno.train.simulator2019_free");
    }
}
