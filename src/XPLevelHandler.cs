/*
 * Loads the saved XP and level, raises the level by one when XP reaches the requirement, and shows
 * the level and the XP progress bar.
 */
using UnityEngine;
using UnityEngine.UI;
public class XPLevelHandler : MonoBehaviour
{
    public Text levelText;
    public Image xpText;
    // Start is called before the first frame update
    void Start()
    {
        SetLevel();
    }

    public void SetLevel()
    {
        Constants.currentXP = PlayerPrefs.GetInt(Constants.xpPref, 0);
        Constants.currentLevel = PlayerPrefs.GetInt(Constants.levelPref, 0);

        // Level 0 requires 0 XP, so a fresh save is promoted to level 1 on the first call, and
        // only promotions to level 2 or above pay 100 cash. XP resets to 0 instead of carrying the
        // excess over, and at most one level is gained per call.
        if (Constants.currentXP >= Constants.GetRequiredXP())
        {
            PlayerPrefs.SetInt(Constants.levelPref, PlayerPrefs.GetInt(Constants.levelPref) + 1);
            Constants.currentLevel = PlayerPrefs.GetInt(Constants.levelPref);

            PlayerPrefs.SetInt(Constants.xpPref, 0);
            Constants.currentXP = PlayerPrefs.GetInt(Constants.xpPref);

            if (Constants.currentLevel > 1)
            {
                Constants.AddCash(100);
            }
        }

        levelText.text = "LVL " + Constants.currentLevel;

        // Example: 174 XP at level 2 fills 174/348 = 0.5. The promotion above means the level is
        // at least 1 here, so the requirement is never 0.
        xpText.fillAmount = Constants.currentXP / (float)Constants.GetRequiredXP();
        print("current xp " + Constants.currentXP);
        print("required " + Constants.GetRequiredXP());
    }
}
