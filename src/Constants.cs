/*
 * Holds game-wide static state and PlayerPrefs keys, plus helpers that read and write saved cash,
 * XP, total cash, score, audio toggles and vehicle control. The "Cash" balance, spent on
 * buildings, and "TotalCash", fed by bonuses, are separate saved values. Static fields such as
 * stolen and stolenIndex carry state between the scene objects that set and read them.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
	//pref keys
	public const string cashPref = "Cash";
	public const string xpPref = "XP";
	public const string levelPref = "PlayerLevel";
	public const string buildingPref = "Building";

	//Coins variables
	public static int currentCash = 0;
	public static int removeAdsCheck = 0;
	/// <summary>
	/// Indexed by building index; its length sets how many buildings the showroom cycles through.
	/// </summary>
	public static int[] buildingPrices = new int[] { 100, 500, 1000,2000,3000 };

	//const
	public const int levelFinishedReward = 50;
	public const int xpFactor = 124;

	//level
	public static int currentLevel;
	public static int currentXP;
	public static bool isPlayerDieOnce;
	public static bool isStarCollect;
	public static int RingCrossingCounter;

	public static int SelectedMissionMode = 1;
	//Selected level to load  
	public static int SelectedLevel = 1;
	public static int LevelStar = 1;
	public static int stolenIndex;

	public static bool stolen = false;
	//add cash
	public static void AddCash(int amount)
	{
		// Reads, adds and saves, then reads back, so currentCash matches the saved balance; a
		// negative amount spends cash, and unlike ConsumeTotalCash the result is not clamped at
		// zero.
		PlayerPrefs.SetInt(cashPref, PlayerPrefs.GetInt(cashPref) + amount);
		currentCash = PlayerPrefs.GetInt(cashPref);

		print("Cash " + currentCash);
	}

	public static int GetRequiredXP()
	{
		// Example: level 2 needs 2*124+100 = 348 XP, while level 0 needs 0.
		if (currentLevel > 0)
		{
			return (currentLevel * xpFactor) + 100;
		}
		else
		{
			return 0;
		}
	}

	public static void AddXP(int amount)
	{
		// Adds to the static currentXP rather than the saved value, so currentXP must already be
		// loaded, as XPLevelHandler.SetLevel does.
		PlayerPrefs.SetInt(xpPref, currentXP + amount);
		currentXP = PlayerPrefs.GetInt(xpPref);

		print("Current xp " + currentXP);
	}

	public static bool isSoundOn()
	{
		// A stored 0, which is also the default, means on and any other value means off; isMusicOn
		// follows the same rule.
		if (PlayerPrefs.GetInt("sound", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public static bool isMusicOn()
	{
		if (PlayerPrefs.GetInt("music", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public static void setMusic(int val)
	{
		PlayerPrefs.SetInt("music", val);
	}

	public static void setSound(int val)
	{
		PlayerPrefs.SetInt("sound", val);
	}

	public static int GetTotalCash()
	{
		return PlayerPrefs.GetInt("TotalCash", 0);
	}

	public static void AddTotalCash(int amount)
	{
		PlayerPrefs.SetInt("TotalCash", GetTotalCash() + amount);
	}

	public static void ConsumeTotalCash(int consumeCash)
	{
		int previousVal = GetTotalCash();
		int newVal = previousVal - consumeCash;

		// Clamps at zero; for example, 80 minus 100 saves 0.
		newVal = newVal < 0 ? 0 : newVal;

		PlayerPrefs.SetInt("TotalCash", newVal);
	}

	public static int GetTotalScore()
	{
		return PlayerPrefs.GetInt("TotalScore", 0);
	}

	public static void AddTotalScore(int amount)
	{
		PlayerPrefs.SetInt("TotalScore", GetTotalScore() + amount);
	}

	public static string GetVehicleControl()
	{
		return PlayerPrefs.GetString("VehicleControl", "tilt");
	}
	public static void SetVehicleControl(string newVal)
	{
		PlayerPrefs.SetString("VehicleControl", newVal);
	}
}
