/*
 * Drives the main menu by switching between three panels, Main, Mission and Level. It tracks which
 * panel is shown in screen_name so that Back can step one level up. OnEnable registers this canvas
 * with AdsManager, shows the banner and sets the remove-ads button from PlayerPrefs. Start finds
 * the sound and level-selection components and fills the cash and score labels. Button handlers
 * play a click sound when a SoundController exists and report a named screen event to AdsManager
 * when its instance exists, and purchases go through AdsManager's OnItemPurchased event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    #region VARIABLES
    public Text totalCash;
    public Text totalScore;
    public GameObject Canvass;
    public GameObject Main;
    public GameObject Mission;
    public GameObject Level;
    public GameObject exitbtn;
    public GameObject backbtn;
    LevelSelection levelSelection;
    SoundController soundController;
    public GameObject storeUI;
    public GameObject moreGames;
    public string screen_name;
    public Text Screen_Title;
    public GameObject RemoveAds_btn;
    #endregion
    
    // Use this for initialization
    void OnEnable()
    {
        // Every enable returns to the Main state, which has no case in Back, so Back does nothing
        // until Play_Button changes it.
        screen_name = "Main";

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetCanvas(this.gameObject);

            // Integer division makes this true only from 2 upward: a count of 0 or 1 gives a
            // quotient of 0 and no popup, while 2 or 3 gives 1. UIManager increments the counter
            // on each Restart and Home.
            if (Constants.removeAdsCheck / 2 != 0)
            {
                AdsManager.Instance.ShowRemoveAdsPopUp();
            }

            AdsManager.Instance.ShowBanner();
        }

        // Only the exact string "true" hides the button, and a missing key leaves it visible. The
        // flag is read only here, so a purchase made while the menu is open takes effect the next
        // time this object is enabled.
        if (PlayerPrefs.GetString("RemoveAds") == "true")
        {
            RemoveAds_btn.SetActive(false);
        }

        else
        {
            RemoveAds_btn.SetActive(true);
        }

        // Undoes the freeze from gameplay, where UIManager sets timeScale to 0 on pause, game over
        // and level complete.
        Time.timeScale = 1f;
    }

    #region Initializations
    void Start()
    {
        UpdateTotalCashUI();
        // FindObjectOfType returns only an active instance, so this may be null while the Level
        // panel is hidden. PressedMissionMode repeats the lookup after showing it.
        levelSelection = FindObjectOfType<LevelSelection>();
        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.MenuMusicPlay();
        }

        TotalScoreUIUpdate();
        // Clears the saved die-once flag each time the menu starts. UIManager.GameOver also writes
        // 0 to the same key.
        PlayerPrefs.SetInt("isPlayerDieOnce", 0);
    }

    #endregion

    #region Button Events
    public void Play_Button()
    {
        // The title, the back/exit swap and screen_name must stay in step with the cases in Back,
        // or Back would restore the wrong panels.
        screen_name = "Mission";
        Screen_Title.text = "Mission Selection";
        backbtn.SetActive(true);
        exitbtn.SetActive(false);
        Mission.SetActive(true);
        Main.SetActive(false);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("MissionSelectionScreen");

        }
    }

    public void Back()
    {
        // Only "Mission" and "Levels" are handled. On the Main panel the exit button is shown
        // instead of back, and this switch does nothing.
        switch (screen_name)
        {
            case "Mission":
                Screen_Title.text = "Menu";
                Main.SetActive(true);
                Mission.SetActive(false);
                backbtn.SetActive(false);
                exitbtn.SetActive(true);
                screen_name = "Main";
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.SetEvent("MainMenuScreen");
                }
                break;
            case "Levels":
                Screen_Title.text = "Mission Selection";
                Mission.SetActive(true);
                Level.SetActive(false);
                screen_name = "Mission";
                if (AdsManager.Instance)
                {
                    AdsManager.Instance.SetEvent("MissionSelectionScreen");
                }
                break;
           
        }
    }


    #endregion

    void OnApplicationQuit()
    {
        // Saves the current local time as the decimal string of DateTime.ToBinary's 64-bit value,
        // which DateTime.FromBinary can turn back into a DateTime.
        PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
    }

    public void TotalScoreUIUpdate()
    {
        totalScore.text = Constants.GetTotalScore().ToString();
    }

    public void PressedMissionMode(int mode)
    {
        // Stored in Constants so the chosen mode outlives the scene change; UIManager puts it into
        // its analytics events, e.g. "GameFailed_2_Level_3".
        Constants.SelectedMissionMode = mode;
        Level.SetActive(true);
        screen_name = "Levels";
        Screen_Title.text = "Level Selection";
        Mission.SetActive(false);
        // Looked up again after Level is activated, because the lookup in Start may have run while
        // this panel was inactive. A null result would throw on the next line.
        levelSelection = FindObjectOfType<LevelSelection>();
        levelSelection.CheckToUpdateLevelsUnlock();
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        print("SelectedMissionMode " + Constants.SelectedMissionMode);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("LevelSelectionScreen");
        }
    }

    #region Exit Buttons Events
    public void ExitBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnExitScreen();
            AdsManager.Instance.SetEvent("ExitButton");
        }
    }
    #endregion

    #region Settings Controller Events
    public void SettingBtnClicked()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnSettingsScreen();
            AdsManager.Instance.SetEvent("SettingsButton");
        }

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }
    #endregion

    #region Daily Bonus Events
    public void DailyBonusBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }


    #endregion
    #region More Games Events
    public void MoreGameBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        moreGames.SetActive(true);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnMoreGames();
            AdsManager.Instance.SetEvent("MoreGames");

        }
    }
    public void MoreGamesNo()
    {
        moreGames.SetActive(false);
    }
    public void MoreGamesYes()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        moreGames.SetActive(false);
    }
    #endregion

    #region RateUs Events
    public void RateUsBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    #endregion

    #region In_app
    public void StoreBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Unity compares a destroyed object as equal to null, so a new store popup is created only
        // when no earlier instance still exists.
        if (PopUpObj == null)
        {
            PopUpShow(storeUI);
        }
    }

    private GameObject PopUpObj;

    public void RemoveAds()
    {
        if (AdsManager.Instance)
        {
            // The handler is attached just before the purchase request and detaches itself when a
            // result arrives.
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct("remove_ads");
        }
    }

    void Instance_OnItemPurchased(bool _result, string _productID)
    {
        // Only a successful result for "remove_ads" writes the flag. A failure or another product
        // ID still reaches the unsubscribe below.
        if (_result)
        {
            if (_productID == "remove_ads")
            {
                PlayerPrefs.SetString("RemoveAds", "true");
            }
        }

        AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
    }

    private void PopUpShow(GameObject popUp)
    {
        PopUpObj = Instantiate(popUp);
        // Passing false for worldPositionStays keeps the prefab's own local layout under this
        // canvas instead of preserving its world position.
        PopUpObj.gameObject.transform.SetParent(this.gameObject.transform, false);
    }
    #endregion

    #region Update Cash UI
    public void UpdateTotalCashUI()
    {
        // Cash is read straight from PlayerPrefs and shows 0 when the key is absent.
        // VehicleSelection.BackBtnClicked calls this after color purchases have spent cash.
        totalCash.text = PlayerPrefs.GetInt(Constants.cashPref).ToString();
    }
    #endregion
}
