/*
 * Sets up one gameplay level from the level and mission mode chosen earlier, then runs its
 * countdown. Start shows the chosen level object and takes the time limit from the timer array of
 * the mission mode. It also moves the player to that level's spawn point and starts a coroutine
 * that types the objective text one character at a time, showing the OK button when it ends. Done,
 * wired to that button, starts the clock and swaps the objective panel for the gameplay panel.
 * Update then counts down and raises game over once when time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

    /// <summary>
    /// Set to the first instance only; later instances leave it unchanged.
    /// </summary>
    public static LevelManager Instance;

    public UIManager uiManager;

    public GameObject mainCanvas;
    public GameObject[] TotalLevelList;
    public GameObject[] PlayerPos;
    public GameObject Player;
    
    /// <summary>
    /// Time limits per level, indexed by level number minus one; Timer1, Timer2 and Timer3 serve
    /// mission modes 1, 2 and 3.
    /// </summary>
    public float[] Timer1;
    public float[] Timer2;
    public float[] Timer3;

    public float _CurrentLevelTime;
    private bool gameOver;

    //UI
    public Text timerText;

    //Objective UI
    public GameObject ObjectivePanel;
    public GameObject GamePlayPanel;
    public GameObject okbutton;
    public string[] LevelObj;

    public int[] levelXpReward;
    string story = "";
    public Text LevelObjtxt;
    SoundController sC;
    int MissionMode;
    private int selectedLevelNo;

    private bool timeStart;
    // Use this for initialization
    void Awake() {
        if (!Instance) {
            Instance = this;
        }

       
    }
    void Start() {
        GamePlayPanel.SetActive(false);
        okbutton.SetActive(false);
        ObjectivePanel.SetActive(true);
        gameOver = false;
        
        // Constants.SelectedLevel is 1-based, so every per-level array below is read at
        // selectedLevelNo - 1; level 1 uses element 0.
        selectedLevelNo = Constants.SelectedLevel;
        MissionMode = Constants.SelectedMissionMode;        
        TotalLevelList[selectedLevelNo-1].SetActive(true);

        print("level "+selectedLevelNo);

        // In the scene named "Gameplay2" the main canvas is hidden for the first level and shown
        // for every other level.
        if (SceneManager.GetActiveScene().name.Equals("Gameplay2"))
        {
            if((selectedLevelNo-1)==0)
            {
                mainCanvas.SetActive(false);
            }
            else
            {
                mainCanvas.SetActive(true);
            }
        }

        // A mode other than 1, 2 or 3 leaves _CurrentLevelTime at its inspector value.
        if (MissionMode == 1)
        {
            _CurrentLevelTime=Timer1[selectedLevelNo-1];
        }
        else if(MissionMode==2)
        {
			_CurrentLevelTime=Timer2[selectedLevelNo-1];
        }
        else if(MissionMode==3)
        {
            _CurrentLevelTime=Timer3[selectedLevelNo-1];
        }

        Player.transform.position= PlayerPos[selectedLevelNo - 1].transform.position;
        Player.transform.rotation = PlayerPos[selectedLevelNo - 1].transform.rotation;

        sC = FindObjectOfType<SoundController>();
        sC.StopMusic();
        story = LevelObj[selectedLevelNo - 1];
       
       
        // Stops any typing coroutine still running before starting a fresh one.
        StopAllCoroutines();
        StartCoroutine(PlayText());

        Constants.stolen = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The clock stays frozen until Done sets timeStart.
        if (timeStart)
        {
            if (_CurrentLevelTime > 0)
            {
                _CurrentLevelTime -= Time.deltaTime;
            }

            // The cast truncates, so 4.7 seconds left shows as "4".
            timerText.text = string.Empty + (int)_CurrentLevelTime;

            // gameOver makes the game-over call and its sound happen once; later frames still
            // refresh the text at 0.
            if (_CurrentLevelTime <= 0 && !gameOver)
            {
                FindObjectOfType<UIManager>().GameOver();
                sC.GameOverSound();
                _CurrentLevelTime = 0;
                gameOver = true;
            }
        }  
    }
    
    public void Done()
    {
        timeStart = true;
        ObjectivePanel.SetActive(false);
        GamePlayPanel.SetActive(true);
        sC.ButtonSoundPlay();
        sC.IngameMusicPlay();
    }
    IEnumerator PlayText()
    {
        // Mode 2 skips the spoken objective clip; other modes play the clip at index
        // selectedLevelNo - 1.
        if(Constants.SelectedMissionMode!=2){
            sC.LevelObjectiveSound(selectedLevelNo-1);
        }
        
        //Repeat for every character
        LevelObjtxt.text = string.Empty;
        foreach (char c in story)
        {
            LevelObjtxt.text += c;
            sC.TypeWriterSound();
            // At 0.09 seconds per character, a 100-character objective takes about 9 seconds to
            // type.
            yield return new WaitForSeconds(0.09f);
        }

        // The OK button appears only after the full text is shown, so Done cannot be reached
        // through it while typing.
        okbutton.SetActive(true);
        yield return null;
       
       
    }    
}
