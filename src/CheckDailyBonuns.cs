/*
 * Decides at start whether to offer the daily bonus and keeps the collection progress in
 * PlayerPrefs. The popup and reward image are shown one second later, through Invoke, when no
 * HasLogin key exists or more than 24 hours have passed since LoginDayTime. HasLogin is only
 * written once a reward is collected.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class CheckDailyBonuns : MonoBehaviour {

	public GameObject DailyBonus;
	
	private DailyBonusUiController refDailyBonusUIController;
	private UIController uiController;

	void Start () {
		
		DateTime lastLoginTime = DateTime.Now;

		if (!PlayerPrefs.HasKey ("HasLogin"))
		{
			PlayerPrefs.SetString ("LoginDayTime", lastLoginTime.ToString());

			Invoke ("ShowDailyBonusPopUp", 1f);
	
			Invoke ("ShowRewardButton", 1f);
			
		}
		else
		{
			// LoginDayTime is written with DateTime.ToString and read back with
			// Convert.ToDateTime, both using the current culture.
			TimeSpan timeSpan = lastLoginTime - Convert.ToDateTime (PlayerPrefs.GetString ("LoginDayTime"));

			if(timeSpan.TotalHours > 24 || timeSpan.TotalDays > 1)
			{
				Invoke ("ShowDailyBonusPopUp", 1f);
				
				Invoke ("ShowRewardButton", 1f);
				
			}
		}

		uiController = FindObjectOfType <UIController>();
	}

	void Awake ()
	{
		refDailyBonusUIController = DailyBonus.GetComponent <DailyBonusUiController> ();

	}

	public void ShowDailyBonusPopUp ()
	{
	
		DailyBonus.SetActive (true);
	
	}

	public void ShowRewardButton ()
	{
		if (refDailyBonusUIController != null)
			refDailyBonusUIController.ActiveRewardImage ();
		else
			return;
	
	}

	public int CurrentGiftStatus ()
	{
		return PlayerPrefs.GetInt ("CurrentGiftCollected", 0);
	}

	public void RewardCollected (int reward)
	{
		PlayerPrefs.SetInt ("HasLogin", 0);
		int GiftCollect = PlayerPrefs.GetInt ("CurrentGiftCollected", 0);
        PlayerPrefs.SetInt ("CurrentGiftCollected", GiftCollect + 1);
		Constants.AddCash(reward);
		// Example: GiftCollect 6 first stores 7, then this resets it to 0, so the stored counter
		// cycles from 0 to 6.
		if (GiftCollect >= 6)
		{
			PlayerPrefs.SetInt ("CurrentGiftCollected", 0);
		}
		// Restarts the 24-hour window from the moment of collection.
		ResetTime ();
		uiController.UpdateTotalCashUI();
	}

	public void ResetTime()
	{
		DateTime lastLoginTime = DateTime.Now;

		PlayerPrefs.SetString ("LoginDayTime", lastLoginTime.ToString());
	}

}
