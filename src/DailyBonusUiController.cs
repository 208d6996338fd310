/*
 * Shows the seven-day reward panel and turns button presses into collected rewards. Each day has
 * an entry in RewardImages and RewardAmount, indexed 0 to 6. The day counter stored by
 * CheckDailyBonuns decides which entries appear collected. Each reward image uses fixed child
 * indexes: 0 holds the amount text, 1 the button, and 3 the collected marker. Each
 * RewardCollected_DayN handler passes its amount to CheckDailyBonuns.RewardCollected, then marks
 * its own entry and plays feedback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusUiController : MonoBehaviour {

	private CheckDailyBonuns refCheckDailyBonus;

    public List<GameObject> RewardImages;
	public List<int > RewardAmount;
	public GameObject CoinsEffect;
	public AudioClip CoinSound;

	/// <summary>
	/// Rebuilds the panel every time it is activated, so it follows the current counter. Both lists
	/// need at least seven entries.
	/// </summary>
	void OnEnable ()
	{
		refCheckDailyBonus = FindObjectOfType<CheckDailyBonuns> ();

		if (refCheckDailyBonus != null) {
			int currentgiftstatus = refCheckDailyBonus.CurrentGiftStatus ();

			for (int i = 0; i < 7; i++)
			{
				RewardImages [i].gameObject.SetActive (false);

				// Entries 2 and 5 get no amount text. Their handlers set the player1 and player2
				// prefs and play only the sound.
				if(i != 2 && i != 5)
					RewardImages [i].gameObject.transform.GetChild (0).GetComponent<Text>().text = RewardAmount[i].ToString();
            }

            if(currentgiftstatus != 0)
			{
				// Example: a counter of 3 marks entries 0 to 2 as collected and leaves only entry
				// 2 visible; ActiveRewardImage then shows entry 3.
				for (int i = 0; i < currentgiftstatus; i++)
				{
					RewardImages [i].gameObject.transform.GetChild (3).transform.gameObject.SetActive (true);

					RewardImages [i].gameObject.transform.GetChild (1).transform.GetComponent <Button> ().interactable = false;

					if (i == currentgiftstatus -1 )
                    	{
						RewardImages[i].gameObject.SetActive(true);
					}
				}
			}

			else{

				RewardImages [0].gameObject.SetActive (true);
			}
		} 

		else {
			return;
		}
	}

	public void ClosePress ()
	{
		gameObject.SetActive (false);

	}

	/// <summary>
	/// RewardCollected advances the stored counter before this entry's button is disabled.
	/// </summary>
	public void RewardCollected_Day1 ()
	{
		refCheckDailyBonus.RewardCollected(RewardAmount[0]);

		RewardImages[0].gameObject.transform.GetChild(3).transform.gameObject.SetActive (true);
		
		RewardImages[0].gameObject.transform.GetChild(1).transform.GetComponent <Button> ().interactable = false;
		ShowCoins_Effect_And_Sound(0);

	}

	public void RewardCollected_Day2 ()
	{
		refCheckDailyBonus.RewardCollected(RewardAmount[1]);

		RewardImages[1].gameObject.transform.GetChild(3).transform.gameObject.SetActive (true);
		
		RewardImages[1].gameObject.transform.GetChild(1).transform.GetComponent <Button> ().interactable = false;
		ShowCoins_Effect_And_Sound(1);
	}

	public void RewardCollected_Day3 ()
	{
		refCheckDailyBonus.RewardCollected(RewardAmount[2]);
		
		PlayerPrefs.SetInt ("player1", 1);
		
		RewardImages[2].gameObject.transform.GetChild(3).transform.gameObject.SetActive (true);

        RewardImages[2].gameObject.transform.GetChild(1).transform.GetComponent <Button> ().interactable = false;

		AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);

	}

	public void RewardCollected_Day4 ()
	{
		refCheckDailyBonus.RewardCollected(RewardAmount[3]);
		
		RewardImages[3].gameObject.transform.GetChild(3).transform.gameObject.SetActive (true);
		
		RewardImages[3].gameObject.transform.GetChild(1).transform.GetComponent <Button> ().interactable = false;
		ShowCoins_Effect_And_Sound(3);
	}

	public void RewardCollected_Day5 ()
	{
		refCheckDailyBonus.RewardCollected(RewardAmount[4]);
		
		RewardImages[4].gameObject.transform.GetChild(3).transform.gameObject.SetActive (true);
		
		RewardImages[4].gameObject.transform.GetChild(1).transform.GetComponent <Button> ().interactable = false;
		ShowCoins_Effect_And_Sound(4);
	}

	public void RewardCollected_Day6 ()
	{

		refCheckDailyBonus.RewardCollected(RewardAmount[5]);
		
		PlayerPrefs.SetInt ("player2", 1);
		
		RewardImages[5].gameObject.transform.GetChild(3).transform.gameObject.SetActive (true);

        RewardImages[5].gameObject.transform.GetChild(1).transform.GetComponent <Button> ().interactable = false;

		AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);

	}

	public void RewardCollected_Day7 ()
	{
		refCheckDailyBonus.RewardCollected(RewardAmount[6]);
		
		RewardImages[6].gameObject.transform.GetChild(3).transform.gameObject.SetActive (true);
		
		RewardImages[6].gameObject.transform.GetChild(1).transform.GetComponent <Button> ().interactable = false;
		ShowCoins_Effect_And_Sound(6);
	}

	/// <summary>
	/// The effect is parented with worldPositionStays false, then moved to the image's world x and
	/// y while keeping its own z. It is destroyed after 2 seconds.
	/// </summary>
	public void ShowCoins_Effect_And_Sound(int id)
	{
        GameObject Coins_effect_go = Instantiate(CoinsEffect, transform.position, Quaternion.identity);

		Coins_effect_go.transform.SetParent (RewardImages [id].transform, false);
		
		Coins_effect_go.transform.position = new Vector3 (RewardImages[id].transform.position.x, RewardImages[id].transform.position.y, Coins_effect_go.transform.position.z);
		
		Coins_effect_go.transform.eulerAngles = new Vector3(0f,-180f,0f);
		
		AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);
		
		Destroy(Coins_effect_go, 2f);
	}

	/// <summary>
	/// Relies on OnEnable having set refCheckDailyBonus. RewardCollected keeps the counter within 0
	/// to 6, which matches the seven entries.
	/// </summary>
	public void ActiveRewardImage ()
	{
		int GiftCollect = refCheckDailyBonus.CurrentGiftStatus();
		RewardImages [GiftCollect].gameObject.SetActive (true);
	}
}
