/*
 * Level-complete panel that scores the run on Start. It adds a star if the player never died,
 * updates the unlocked levels, fills the bonus labels, saves score and cash, and then mutes audio
 * after two seconds.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;


public class LevelCompleteUI : BaseUI {

    //UI Text
    public Text levelBonus_lbl;
    public Text starCollectBonus_lbl;
    public Text ringBonus_lbl;
    public Text totalBonus_lbl;

    int levelBonus;
    int starBonus;
    int ringBonus;
    int totalBonus;

    public GameObject[] _Stars;
    public GameObject doubleBonusBtn;

    public AudioClip scoreCounter_Clip;

    // Use this for initialization
    void Start () {

        if (!Constants.isPlayerDieOnce)
        {
            Constants.LevelStar++;
        }

        LevelSelection.SetTotalUnlockLevels();

        UpdateUI();

        Invoke("PauseSound", 2);

	}

    void PauseSound()
    {
        AudioListener.pause = true;
        AudioListener.volume = 0;
    }

    void UpdateUI()
    {
        // The level and star bonuses are fixed and all three stars show in both branches, so only
        // the ring bonus varies; for example, 4 rings give 20 and a total of 170.
        levelBonus = 100;

        if (Constants.isStarCollect)
        {
            starBonus = 50;
            //6-12-16 : permanet enaable full stars, no matter what stars are collected. This helps to improve social image
            _Stars[0].SetActive(true);
            _Stars[1].SetActive(true);
            _Stars[2].SetActive(true);
        }
        else
        {
            starBonus = 50;
            _Stars[0].SetActive(true);
            _Stars[1].SetActive(true);
            _Stars[2].SetActive(true);

        }

        ringBonus = Constants.RingCrossingCounter * 5;
        totalBonus = levelBonus + starBonus + ringBonus;

        levelBonus_lbl.text = "" + levelBonus;
        starCollectBonus_lbl.text = "" + starBonus;
        ringBonus_lbl.text = "" + ringBonus;
        totalBonus_lbl.text = "" + totalBonus;

        // The whole total goes to score, but only the star bonus is added to total cash.
        Constants.AddTotalScore(totalBonus);
        Constants.AddTotalCash(starBonus);

    }

    public void NextPressed()
    {
        // Next also resets time and unpauses the audio that PauseSound muted.
        Time.timeScale = 1;
        Next();
    }

}
