/*
 * Runs a free-reward panel whose timer grants TimerReward once every TimeInSecondsToRewardAfter
 * seconds, even across sessions. The countdown lives in rewardTime and is persisted in PlayerPrefs
 * as "RewardTimer" (seconds left) and "LastGameTime" (when that was saved). Start rebuilds the
 * remaining time from those keys, Update ticks it down and sets canCollectReward at zero, and
 * CollectTimerReward pays out and restarts it. OpenPanel and ClosePanel show or hide Panels
 * entries by GameObject name, typing each title letter by letter; closing MainPanel saves the
 * countdown and destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class FreeCashPanel : MonoBehaviour {

	private Animator anim;

    // options
    public enum rewards
    {
        Cash,
        Gold
    }

    // options
    public enum tapjoycontents
    {
        Offerwall,
        Video,
        Interstitial
    }

    // options
    public enum videos
    {
        UnityRewardVideo,
        HeyzappRewardVideo
    }

    #region Panel System
    [Serializable]
    public class PanelSystem
    {
        public GameObject panel;
        public Text TitleMsg;
        public float msgSpeed = 0.2f;

        public void Enable() {panel.SetActive(true);}

        public void Disable() {panel.SetActive(false);}

        /// <summary>
        /// Clears the title, then appends one character every msgSpeed seconds; at 0.2, "Free Cash"
        /// (9 characters) takes 1.8 s. It is started through setTitleMessage because PanelSystem is
        /// not a MonoBehaviour.
        /// </summary>
        public IEnumerator typeMessage (string message)
		{
			TitleMsg.text = string.Empty;
			foreach(char c in message)
			{
				yield return new WaitForSeconds(msgSpeed);
				TitleMsg.text += c;
			}
		}
    }
    #endregion

    public rewards RewardType = rewards.Cash;
    public int TimerReward = 100;
    public int videoReward = 100;
    /// <summary>
    /// 1800 seconds, a 30-minute wait between collections.
    /// </summary>
    public float TimeInSecondsToRewardAfter = 30 * 60;

    public Text FreeCashTimeTxt;
    
    private float rewardTime;
    public DateTime CurrentTime;
    public DateTime PreviousTime;
    private DateTime OldDate;
    private DateTime currentDate;

    private TimeSpan Difference;

    private bool canCollectReward;

    public PanelSystem[] Panels;

    // tapjoy
    public tapjoycontents tapjoytype = tapjoycontents.Offerwall;
    public GameObject TapJoyPanel;

    // videos
    public videos VideoType = videos.UnityRewardVideo;

    private string tempMsg;


    public void TapJoyRewards()
    {
    }

    public void TJPanel(bool enable)
    {
        if (TapJoyPanel != null)
        {
            TapJoyPanel.SetActive(enable);
        }
    }


    public void VideoRewards()
    {
        if (VideoType == videos.HeyzappRewardVideo)
        {

        }
        else if (VideoType == videos.UnityRewardVideo)
        {

        }
    }


    #region Public
    public void CollectTimerReward ()
    {
        // While the countdown still runs, the else branch only opens the timer-running panel.
        if (canCollectReward)
        {
            if (RewardType == rewards.Cash)
            {
				Constants.AddTotalCash(TimerReward);
                if (FindObjectOfType<UIController>() != null)
                {
					FindObjectOfType<UIController>().UpdateTotalCashUI();
                }
            }
            else if (RewardType == rewards.Gold)
            {
				Constants.AddTotalCash(TimerReward);
				if (FindObjectOfType<UIController>() != null)
				{
					FindObjectOfType<UIController>().UpdateTotalCashUI();
				}
			}



			// Clearing the flag and storing the full duration restarts the countdown in memory and
			// in PlayerPrefs; Update then ticks rewardTime down again.
			canCollectReward = false;


            PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);
            rewardTime = PlayerPrefs.GetFloat("RewardTimer");

            OpenPanel("TimerRewardPanel_No_Timer");
        }
		else
		{
			OpenPanel("TimerRewardPanel_timer_running");
		}
    }
    #endregion


    void Start()
    {
        if (GetComponentInChildren<Animator>())
        {
            anim = GetComponentInChildren<Animator>();
        }


		// On a first run there is no saved timer, so the reward is available at once and the full
		// duration is stored for later.
		if (!PlayerPrefs.HasKey("RewardTimer"))
		{
			PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);
			canCollectReward = true;


			rewardTime = 0;
			FreeCashTimeTxt.text = "Collect!" + "\n" + TimerReward.ToString() + " " + RewardType.ToString();


		}
        else
        {
	
            currentDate = DateTime.Now;
			// LastGameTime holds DateTime.ToBinary as a decimal string, written on first run below
			// or when MainPanel closes.
			DateTime oldDate = DateTime.FromBinary (Convert.ToInt64(PlayerPrefs.GetString("LastGameTime")));
            Difference = currentDate.Subtract(oldDate);





            // Subtracts wall-clock time elapsed since the last save: 600 s saved with 250 s
            // elapsed leaves 350; with 700 s elapsed it reaches -100 and becomes collectable at 0.
            rewardTime = PlayerPrefs.GetFloat("RewardTimer") - Convert.ToSingle(Difference.TotalSeconds);

            if (rewardTime > 0)
            {
                canCollectReward = false;
            }
            else
            {
                canCollectReward = true;
                rewardTime = 0;
				FreeCashTimeTxt.text = "Collect!" + "\n" + TimerReward.ToString() + " " + RewardType.ToString();
			}

        }



        // Only set when missing, so a timestamp from an earlier session stays until ClosePanel
        // replaces it.
        if (!PlayerPrefs.HasKey("LastGameTime"))
        {
            PlayerPrefs.SetString("LastGameTime", DateTime.Now.ToBinary().ToString());
        }

		print("================================================================");
		print("reward time : " + rewardTime);
		print("Last game time : " + PlayerPrefs.GetString("LastGameTime"));
		print("Difference : " + Convert.ToSingle(Difference.TotalSeconds));
		print("Reward Time Pref : " + PlayerPrefs.GetFloat("RewardTimer"));
		print("================================================================");



        OpenPanel("MainPanel");

    }

    void Update()
    {
        if (!canCollectReward)
        {
            if (rewardTime > 0)
            {
                // Counts down by frame time; a TimeSpan of 3725 s shows as 01h 02m 05s.
                rewardTime -= Time.deltaTime;

                TimeSpan t = TimeSpan.FromSeconds(rewardTime);

                FreeCashTimeTxt.text = "Collect In:" + "\n" + string.Format("{0:D2}h {1:D2}m {2:D2}s",
                   t.Hours,
                   t.Minutes,
                   t.Seconds);
            }
            else
            {
                rewardTime = 0;
                FreeCashTimeTxt.text = "Collect!" + "\n" +  TimerReward.ToString() + " " + RewardType.ToString();
                canCollectReward = true;
            }
        }
    }

    /* Panel controller for each panel
	 * Handling FreeCash Panel
	 * UI
	 * Rendering 
	 * Showing and hiding them
	 * Enabling disabling */

    #region Panel Control
    public void OpenPanel(string name)
    {
		tempMsg = string.Empty;

        for (int i = 0; i < Panels.Length; i++)
        {

            // Panels match by exact, case-sensitive GameObject name; a matching panel not listed
            // below gets an empty title.
            if (Panels[i].panel.name.Equals(name))
            {
                Panels[i].Enable();

                if (name.Equals("TapjoyPanel"))
                {
                    tempMsg = "Complete offers to earn " + "\n" + " Free Gold";
                }
                else if(name.Equals("VideoCashPanel"))
                {
					tempMsg = "Watch video to earn " + "\n" + videoReward.ToString() + " " + RewardType.ToString();
                }
				else if(name.Equals("TimerRewardPanel_timer_running"))
				{
					tempMsg = "Earn " + TimerReward.ToString() + " " + RewardType.ToString() + " FREE! " + "\n"+ FreeCashTimeTxt.text + "\n \n Watch Video or Complete offer to earn more Gold";
				}
				else if(name.Equals("TimerRewardPanel_No_Timer"))
				{
					tempMsg = "Congratulations!"+"\n" + " You have earned "+ TimerReward.ToString() + " " + RewardType.ToString() + "\nCome back in: "+ "\n 30m 00s";
				}
				else if(name.Equals("MainPanel"))
                {
                    tempMsg = "Free Cash";
                }

                setTitleMessage(Panels[i],tempMsg);
            }
            else
            {
				// MainPanel stays up behind whichever panel opens.
				if(Panels[i].panel.name != "MainPanel")
				{
					Panels[i].Disable();
				}
            }
        }
    }

    public void ClosePanel(string name)
    {
        for (int i = 0; i < Panels.Length; i++)
        {
            if (Panels[i].panel.name.Equals(name))
            {
                Panels[i].Disable();
                // Stops every coroutine on this component, including any title still being typed.
                StopAllCoroutines();

                if (name.Equals("MainPanel"))
                {
					if(anim != null)
					{
						anim.SetTrigger("In");
					}

					// Saving the remaining seconds with the current time lets Start resume the
					// countdown by subtracting the time the panel was gone.
					if (!canCollectReward)
					{
						PlayerPrefs.SetString("LastGameTime", DateTime.Now.ToBinary().ToString());
						PlayerPrefs.SetFloat("RewardTimer", rewardTime);
					}

					// Closing MainPanel destroys the whole object, so it must be created again to
					// reopen.
					Destroy(gameObject);
                }
            }
        }
    }


    #endregion

    void setTitleMessage(PanelSystem CurrentPanel, string TitleMessage)
    {
        // The coroutine runs on this MonoBehaviour because PanelSystem is a plain serializable
        // class.
        StartCoroutine(CurrentPanel.typeMessage(TitleMessage));
    }

}
