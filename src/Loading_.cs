/*
 * Fills a loading bar by 0.01 per frame, about 100 frames from empty to full, then hides the bar
 * and shows the continue button. Continuing notifies the ads manager, waits 0.1 seconds and loads
 * the gameplay scene of the selected mission mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Loading_ : MonoBehaviour {

    public Image ProgressBarSlider;
    public GameObject ProgressBarPanel;
    private bool isProgBarStart;
    public GameObject continueBtn;
    SoundController soundController;
    public Text levelNo;

    /// <summary>
    /// Re-arms the fill each time the object is enabled.
    /// </summary>
    void OnEnable()
    {
        isProgBarStart = true;
    }

    // Use this for initialization
    void Start ()
    {
        soundController = FindObjectOfType<SoundController>();

        LevelNoHeadingUpdateUI();
    }

    // Update is called once per frame
    void Update ()
    {

        // The flag is cleared in the same step that reaches 1, so filling stops there.
        if (ProgressBarSlider.fillAmount <= 1 && isProgBarStart)
        {
            ProgressBarSlider.fillAmount = ProgressBarSlider.fillAmount + 0.01f;
            print("Scene Loading Update");

            if (ProgressBarSlider.fillAmount >= 1)
            {
                isProgBarStart = false;
                continueBtn.SetActive(true);
                ProgressBarPanel.SetActive(false);
            }
        }
    }
    void LevelNoHeadingUpdateUI()
    {
        levelNo.text = "level # " + Constants.SelectedLevel;
    }
    public void ContinueBtnClicked()
    {
        // The mode is read at click time and passed in, so the scene loaded matches the mode at
        // that moment.
        StartCoroutine(WaitForDelay(Constants.SelectedMissionMode));
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    IEnumerator WaitForDelay(int missionMode)
    {
        if (AdsManager.Instance)
        {            
            AdsManager.Instance.OnLoading();
            AdsManager.Instance.SetEvent("MissionStart_" + Constants.SelectedMissionMode + "_Level_"+Constants.SelectedLevel);
        }
        // Gives the ads calls a short moment before the scene change.
        yield return new WaitForSeconds(0.1f);
        // Mode 1 loads "GamePlay" and mode 2 "GamePlay2"; any other value loads nothing.
        switch (missionMode)
        {
            case 1:
                SceneManager.LoadScene("GamePlay");
                print("Loading Night Gameplay");
                break;
            case 2:
                SceneManager.LoadScene("GamePlay2");
                print("Loading Snow Gameplay");
                break;
            
        }
    }
}
