/*
 * Shows the level buttons of the selected mission mode and tracks how many are unlocked in
 * PlayerPrefs. The count lives under "MissionMode_" plus the mode number and starts at 1, and a
 * "MissionComplete_" key marks a mode whose last level was won. CheckToUpdateLevelsUnlock locks
 * every button, then unlocks the first N and marks those before the last unlocked one as
 * completed. SetTotalUnlockLevels raises N only when the won level is the highest unlocked one.
 * LevelsClick stores the chosen level and animates its button, and PlayBtnClicked opens the
 * character selection screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    public Missions []missions;
    public Sprite completedSprite;
    public Sprite genericSprite;

    public GameObject nightMissions;
    public GameObject snowMissions;

    UIController uiController;
    SoundController soundController;
    public GameObject playBtn;
    public GameObject blockySelectionScreen;

    void Start ()
    {
        Initialize();                
        CheckToUpdateLevelsUnlock();

        uiController = FindObjectOfType<UIController>();
        soundController = FindObjectOfType<SoundController>();
    }

    /// <summary>
    /// Mode 1 shows the night mission group; any other mode shows the snow group.
    /// </summary>
    void OnEnable() {
        snowMissions.SetActive(false);
        nightMissions.SetActive(false);

        if (Constants.SelectedMissionMode==1)
        {
            nightMissions.SetActive(true);
        }
        else
        {
            snowMissions.SetActive(true);
        }
    }

    /// <summary>
    /// Seeds the unlock count to 1 the first time a mode is seen, so its first level is playable.
    /// </summary>
    void Initialize()
    {
        string key = "MissionMode_" + Constants.SelectedMissionMode;
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, 1);
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key; Initialize is what makes the stored count at
    /// least 1.
    /// </summary>
    public static int GetTotalUnlockLevels()
    {
        return PlayerPrefs.GetInt("MissionMode_" + Constants.SelectedMissionMode);
    }

    public static void SetTotalUnlockLevels()
    {
        // Mode 1 has 15 levels and mode 2 has 10; winning the last one sets the completion flag
        // instead of raising the count.
        if(Constants.SelectedMissionMode == 1 && Constants.SelectedLevel == 15)
        {
            PlayerPrefs.SetString("MissionComplete_" + Constants.SelectedMissionMode, "true");
        }
        // Replaying an earlier level unlocks nothing: with 5 unlocked, winning level 3 leaves the
        // count at 5, while winning level 5 makes it 6.
        if (Constants.SelectedMissionMode==1 && (Constants.SelectedLevel < 15) && Constants.SelectedLevel == GetTotalUnlockLevels())
        {            
            PlayerPrefs.SetInt("MissionMode_" + Constants.SelectedMissionMode , GetTotalUnlockLevels() + 1);
        }
        else if(Constants.SelectedMissionMode == 2 && Constants.SelectedLevel < 10 && Constants.SelectedLevel == GetTotalUnlockLevels())
        {
            
            PlayerPrefs.SetInt("MissionMode_" + Constants.SelectedMissionMode, GetTotalUnlockLevels() + 1);
        }

        if(Constants.SelectedMissionMode == 2 && Constants.SelectedLevel == 10)
        {
            PlayerPrefs.SetString("MissionComplete_" + Constants.SelectedMissionMode, "true");
        }
    }

    //Unlock the levels together
    public void CheckToUpdateLevelsUnlock()
    {
        Initialize();
        int unlockedLevels = 0;

        // Every button of the current mode is first reset to locked with the generic sprite, so no
        // button keeps an earlier look.
        for (int i = 0; i < missions[Constants.SelectedMissionMode - 1].levels.Length; i++)
        {
            missions[Constants.SelectedMissionMode - 1].levels[i].GetComponent<Button>().interactable = false;
            missions[Constants.SelectedMissionMode - 1].levels[i].GetComponent<Image>().sprite = genericSprite;
        }

        unlockedLevels = GetTotalUnlockLevels();
        // With 4 unlocked, buttons 1 to 3 get the completed sprite and button 4 keeps the generic
        // one as the next level, unless the mode's completion flag is set.
        for (int i = 0; i < unlockedLevels; i++)
        {
            if (i < unlockedLevels - 1)
            {
                missions[Constants.SelectedMissionMode - 1].levels[i].GetComponent<Image>().sprite = completedSprite;
            }
            else if (PlayerPrefs.GetString("MissionComplete_" + Constants.SelectedMissionMode).Equals("true"))
            {
                missions[Constants.SelectedMissionMode - 1].levels[i].GetComponent<Image>().sprite = completedSprite;
            }

            missions[Constants.SelectedMissionMode - 1].levels[i].GetComponent<Button>().interactable = true;
            // Child 0 of each unlocked button is switched on.
            missions[Constants.SelectedMissionMode - 1].levels[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// level is the 1-based level number and must not go past the level list.
    /// </summary>
    public void LevelsClick(int level) { 
        Constants.SelectedLevel = level;
        // play btn
        playBtn.SetActive(true);

        // Disables the tween on every button so only the clicked one animates.
        for (int i =0; i < missions[Constants.SelectedMissionMode - 1].levels.Length; i++) {
            missions[Constants.SelectedMissionMode - 1].levels[i].GetComponent<TweenPosition>().enabled = false;
        }
        missions[Constants.SelectedMissionMode - 1].levels[level-1].GetComponent<TweenPosition>().enabled = true;
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void PlayBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Level and mode are already stored in Constants, where the next screens read them.
        blockySelectionScreen.SetActive(true);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetEvent("CharacterSelectionScreen");
        }
    }

    /// <summary>
    /// Serializable so each mode's level buttons can be filled in the inspector; missions is
    /// indexed by mode number minus one.
    /// </summary>
    [Serializable]
    public class Missions
    {
        public GameObject[] levels;
    }

}
