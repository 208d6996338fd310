/*
 * Purchase panel for the building chosen by index. Each time it opens, it shows the price, reloads
 * saved cash and resets to the unbought view. Buying saves ownership, deducts the price, refreshes
 * the building display and shows the bought view; Continue then activates that building's entrance
 * and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class InGameBuildingUI : MonoBehaviour
{
    public GameObject lowCash;
    public GameObject buildingBought;
    public int index;
    public Text cashText;
    public Text priceText;
    public GameObject buyButtton;
    public GameObject priceParent;

    public GameObject[] buildingEntrances;
    void OnEnable()
    {
        priceText.text = Constants.buildingPrices[index].ToString();
        // Reloaded on every enable so the check in BuyBuilding uses the latest saved balance.
        Constants.currentCash = PlayerPrefs.GetInt(Constants.cashPref);
        cashText.text = Constants.currentCash.ToString();
        buyButtton.SetActive(true);
        priceParent.SetActive(true);
        buildingBought.SetActive(false);
    }

    public void BackButton()
    {
        gameObject.SetActive(false);
    }

    public void ContinueButton()
    {
        buildingEntrances[index].SetActive(true);
        gameObject.SetActive(false);
    }

    public void BuyBuilding()
    {
        if (Constants.currentCash >= Constants.buildingPrices[index])
        {
            PlayerPrefs.SetString(Constants.buildingPref + index, "true");
            Constants.AddCash(-Constants.buildingPrices[index]);
            cashText.text = Constants.currentCash.ToString();
            LevelManager.Instance.uiManager.ShowBuilding(index);

            buyButtton.SetActive(false);
            priceParent.SetActive(false);
            buildingBought.SetActive(true);
        }
        else
        {
            lowCash.SetActive(true);
        }
    }
}
