/*
 * Runs the in-game HUD: building billboards, the buy-building and task prompts, and the pause,
 * game-over and level-complete panels. Start resets per-run flags in Constants and fills each
 * billboard from the saved ownership flags and prices. GameOver, LevelComplete and GamePause stop
 * play by setting Time.timeScale to 0. Restart and Home load scenes and increment the
 * removeAdsCheck counter that the main menu reads. Ads and analytics calls go to AdsManager only
 * when its instance exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public class UIManager : MonoBehaviour
{
    public GameObject canvasObj;
    public GameObject gameplayControls;

    public GameObject gameOver;
    public GameObject levelComplete;
    public GameObject pause;
    public GameObject guidePopup;

    [HideInInspector]
    public bool istasktimerStart;
    float localtasktimer;

    SoundController soundController;

    bool isGameOver;
    public InGameBuildingUI buildingsUI;
    public Text[] buildingBillboardTexts;

    public GameObject incompleteTaskPopup;
    public Text incompleteTaskText;

    public GameObject buyBuildingButton;
    public int buildingIndex;
    /// <summary>
    /// Starts at -1 so that the UIGameTotalTask call in Start brings it to 0; each later call adds
    /// one.
    /// </summary>
    int counterOfTaskDone = -1;


    // Use this for initialization
    void Awake()
    {
        // Done in Awake so the ad canvas is registered before the Start methods in the scene run.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetCanvas(canvasObj);
        }
    }
    void Start()
    {
        Time.timeScale = 1f;

        UIGameTotalTask();

        soundController = FindObjectOfType<SoundController>();

        if (PlayerPrefs.GetInt("isPlayerDieOnce") == 0)
        {
            Constants.isPlayerDieOnce = false;
        }
        Constants.isPlayerDieOnce = false;
        Constants.isStarCollect = false;
        Constants.RingCrossingCounter = 0;

        // Precondition: Constants.buildingPrices needs at least as many entries as
        // buildingBillboardTexts, because ShowBuilding indexes both with the same i.
        for (int i = 0; i < buildingBillboardTexts.Length; i++)
        {
            ShowBuilding(i);
        }
    }


    public void ShowBuyBuildingUI(int index)
    {
        buildingsUI.index = index;
        buildingsUI.gameObject.SetActive(true);
    }

    public void BuyBuildingButton()
    {
        ShowBuyBuildingUI(buildingIndex);
        buyBuildingButton.SetActive(false);
    }

    public void ShowBuilding(int index)
    {
        // The key is buildingPref with the index appended, so index 2 reads buildingPref + "2".
        // Only the exact value "true" counts as owned.
        if (PlayerPrefs.GetString(Constants.buildingPref + index).Equals("true"))
        {
            buildingBillboardTexts[index].text = "Owned..!!";
        }
        else
        {
            buildingBillboardTexts[index].text = "For Sale\n" + Constants.buildingPrices[index].ToString();
        }
    }

    public void ShowTaskPrompt(string message)
    {
        incompleteTaskPopup.SetActive(true);
        incompleteTaskText.text = message;
    }

    public void ClosePrompt()
    {
        incompleteTaskPopup.SetActive(false);
    }

    #region Pause MenuController Events

    public void Restart()
    {
        // Reloads the current scene. removeAdsCheck is a static member of Constants, so the
        // increment survives the load and is later read by UIController.OnEnable.
        Application.LoadLevel(Application.loadedLevel);
        Constants.removeAdsCheck++;
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void Home()
    {
        Application.LoadLevel("MainMenu");
        Constants.removeAdsCheck++;

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }




    #endregion

    #region Gameplay Events

    public void SkipToContinueClick()
    {
        // Both conditions must hold. With the timer running and 25 cash, the timer resets and cash
        // drops to 15. With 9 cash, or with no timer running, only the log line runs.
        if (istasktimerStart && Constants.GetTotalCash() >= 10)
        {
            localtasktimer = 0f;
            Constants.ConsumeTotalCash(10);
        }
        else
        {
            print("popup show not enough cash");
        }
    }

    public void UIGameTotalTask()
    {
        counterOfTaskDone++;
    }

    public void VideoPopUpDelay()
    {
        // Invoke finds the method by name on this component and counts scaled time, so while
        // Time.timeScale is 0 the 4 seconds do not pass.
        Invoke("WatchVideoPopUpShow", 4f);
    }

    #endregion

    public void DelayPopUpShow(string methodName, float delay)
    {
        // methodName must name a method on this component. The log prints "GameOver" whatever the
        // method name is.
        Invoke(methodName, delay);
        print("GameOver");
    }

    private void InstantiatePopUp(GameObject popUp)
    {
        GameObject popUpobj = Instantiate(popUp);
        popUpobj.transform.SetParent(this.gameObject.transform, false);
    }

    public void GameOver()
    {
        // isGameOver is never cleared in this class, so the game-over steps run once per loaded
        // scene; later calls return at once.
        if (!isGameOver)
        {
            isGameOver = true;
        }
        else
        {
            return;
        }

        Time.timeScale = 0f;
        gameOver.SetActive(true);
        if (soundController != null)
        {
            soundController.GameOverSound();
        }
        PlayerPrefs.SetInt("isPlayerDieOnce", 0);
        Constants.isPlayerDieOnce = true;

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGameFail();

            // Only even levels show the rate-us popup: level 4 shows it, level 3 does not.
            if (Constants.SelectedLevel % 2 == 0)
            {

                AdsManager.Instance.ShowRateUsPopUp();
            }

            AdsManager.Instance.SetEvent("GameFailed_" + Constants.SelectedMissionMode + "_Level_" + Constants.SelectedLevel);
        }
    }

    public void LevelComplete()
    {
        // There is no repeat guard like the one in GameOver, so each call grants the cash and XP
        // rewards again.
        Time.timeScale = 0f;
        levelComplete.SetActive(true);
        if (soundController != null)
        {
            soundController.LevelCompleteSound();
        }
        Constants.AddCash(Constants.levelFinishedReward);
        // SelectedLevel is 1-based, so the XP reward is read at SelectedLevel - 1, like every
        // other per-level array.
        Constants.AddXP(LevelManager.Instance.levelXpReward[Constants.SelectedLevel - 1]);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGameComplete();

            if (Constants.SelectedLevel % 2 == 0)
            {

                AdsManager.Instance.ShowRateUsPopUp();
            }

            AdsManager.Instance.SetEvent("GameComplete_" + Constants.SelectedMissionMode + "_Level_" + Constants.SelectedLevel);
        }
    }


    public void GamePause()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Time stays frozen until something resets timeScale. Start does this in the scene loaded
        // by Restart or Home.
        Time.timeScale = 0f;
        pause.SetActive(true);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGamePause();
            AdsManager.Instance.SetEvent("GamePaused");
        }
    }
}
