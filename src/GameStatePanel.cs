/*
 * Manages a lucky-level bonus. On Start it finds the first luckyLevels entry at or above the
 * selected level whose saved "luckyLevelStatus" flag for that index is still 0, and keeps its
 * index. showRewardPOP shows a random prize sprite and, for prizes 1 to 3, grants gold through the
 * total-cash helper. disableCongratsPanel saves the claim, moves to the next lucky level, updates
 * the label and makes the bonus button non-interactable.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using System;

public class GameStatePanel : MonoBehaviour {
    
    public GameObject ref_HandPointing;
    public AudioClip CoinSound;
    public int[] luckyLevels;
    private int selectedLevel;
    private int levelStatus;
    private int currentLuckyLevel;
    public Text ref_BonusText;
    public Text ref_bonusMsg;
    public Button ref_Bonus_btn;
    public GameObject ref_congratsPanel;
    
    public Image ref_Locker;
    public Image ref_inventory;
    public Sprite[] ref_inventorySprites;
    private int luckyNo;
    public bool isLevelClearState;
    private SoundController soundController;


    void setLuckyLevelStatus()
    {
        selectedLevel = Constants.SelectedLevel;

        for (int i =0; i < luckyLevels.Length; i++)
        {
            // The loop stops at the first match; if no entry matches, luckyIndex keeps its default
            // of 0.
            levelStatus = PlayerPrefs.GetInt("luckyLevelStatus"+i, 0);
            if (selectedLevel <= luckyLevels[i] && levelStatus == 0)
            {
                luckyIndex = i;
                currentLuckyLevel = luckyLevels[i];
                updateBonusStatus();
                
                break;
            }
        }

    }

    void updateBonusStatus()
    {
        if (isLevelClearState == false)
            return;
    }

    int luckyIndex;
    // Use this for initialization
    void Start()
    {
        setLuckyLevelStatus();
        soundController = FindObjectOfType<SoundController>();
    }
 

    public void openStore()
    {

    }
   
    
    public void showRewardPOP()
    {
        // Integer Range excludes its upper bound, so luckyNo runs from 1 to the sprite count minus
        // one and sprite luckyNo-1 is shown. With four sprites, for example, luckyNo is 1 to 3 and
        // the last sprite never appears.
        luckyNo=UnityEngine.Random.Range(1, ref_inventorySprites.Length);
        Debug.Log("HELLO "+ luckyNo);
        ref_inventory.GetComponent<Image>().sprite = ref_inventorySprites[luckyNo-1];
        if(luckyNo==1)
        {
            ref_bonusMsg.text = "You have been awarded with 100 Gold";
            Constants.AddTotalCash(100);
        }
        else if(luckyNo==2)
        {
            ref_bonusMsg.text = "You have been awarded with 150 Gold";
            Constants.AddTotalCash(150);
        }
        else if (luckyNo == 3)
        {
            ref_bonusMsg.text = "You have been awarded with 200 Gold";
            Constants.AddTotalCash(200);
        }

        ref_congratsPanel.SetActive(true);
       
    }

    public void disableCongratsPanel()
    {
        // Saves the current lucky level as claimed before moving on; at the last entry the index
        // is held there, so with three entries index 2 stays 2.
        PlayerPrefs.SetInt("luckyLevelStatus" + luckyIndex, 1);
        luckyIndex++;

        if (luckyIndex >= luckyLevels.Length)
        {
            luckyIndex = luckyLevels.Length-1;
        }

        currentLuckyLevel = luckyLevels[luckyIndex];

        ref_BonusText.text = "On Level: " + currentLuckyLevel;

        ref_Bonus_btn.interactable = false;

        ref_congratsPanel.SetActive(false);

        if (ref_HandPointing != null)
        {
            ref_HandPointing.SetActive(false);
        }
        
        if (ref_Locker != null)
        {
            ref_Locker.enabled = true;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void bonusClick()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        // Only opens the panel; gold is granted in showRewardPOP.
        ref_congratsPanel.SetActive(true);
    }
}
