/*
 * Drives a building showroom: the camera glides between preset viewpoints, one per building, while
 * the player cycles left and right and buys the building in view. OnEnable loads cash from
 * PlayerPrefs, shows the objective for three seconds before the level UI, writes "Owned" or a
 * price on each billboard and refreshes the buy button. Buying saves ownership and deducts the
 * price through Constants.AddCash. When the selected level is 1, a purchase also completes the
 * level two seconds later, restoring the main canvas and disabling this showroom.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BuildingLevelHandler : MonoBehaviour
{
	int index;
	public Transform Camera;
	public Transform[] Cam_pos;
	public GameObject[] locks;
	public Text cashText;
	public GameObject buyButton;
	public GameObject objective;
	public GameObject levelUI;
	public GameObject pausePanel;
    public GameObject lowCash;
	float tr = 0;
	private float time2reach = 5;
	public void OnPause()
	{
		Time.timeScale = 0;
		pausePanel.SetActive(true);
	}

	public void Resume()
	{
		Time.timeScale = 1;
		pausePanel.SetActive(false);
	}

	public void Home()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}
	private void OnEnable()
	{
		index = 0;
		Constants.currentCash = PlayerPrefs.GetInt(Constants.cashPref);
		cashText.text = Constants.currentCash.ToString();
		objective.SetActive(true);
		levelUI.SetActive(false);
		Invoke("ActivateLevel", 3);
		SetPrices();
		ShowBuilding();
	}
	void ActivateLevel()
    {
		levelUI.SetActive(true);
		objective.SetActive(false);
    }

	void SetPrices()
    {
		// Loops over locks but uses the same i for the billboard texts and buildingPrices, so
		// those arrays must be at least as long as locks.
		for (int i = 0; i < locks.Length; i++)
		{
			if (PlayerPrefs.GetString(Constants.buildingPref + i).Equals("true"))
			{
				LevelManager.Instance.uiManager.buildingBillboardTexts[i].text = "Owned..!!";
			}
			else
            { 
				LevelManager.Instance.uiManager.buildingBillboardTexts[i].text = "For Sale\n" + Constants.buildingPrices[i];
			}
		}
	}

	private void Update()
    {
		// tr is the lerp factor and grows by deltaTime/5 each frame. Each frame lerps from the
		// current pose, so motion eases out and reaches the target once tr hits 1 after about five
		// seconds. Left and Right reset tr to 0 to start a new glide.
		tr += Time.deltaTime / time2reach;
		Camera.position = Vector3.Lerp(Camera.position, Cam_pos[index].position, tr);
		Camera.rotation = Quaternion.Lerp(Camera.rotation, Cam_pos[index].rotation, tr);
	}
	public void Left()
    {
		// Wraps around: moving left from building 0 goes to the last one, index 4 with the five
		// listed prices.
		if(index>0)
		{
			index--;
		}
		else
		{
			index = Constants.buildingPrices.Length - 1;
		}
		tr = 0;
		ShowBuilding();
	}

	public void Right()
	{
		// Moving right past the last building wraps to 0; the range comes from buildingPrices, so
		// Cam_pos needs at least that many entries.
		if(index<Constants.buildingPrices.Length-1)
		{
			index++;
		}
		else
		{
			index = 0;
		}
		tr = 0;
		ShowBuilding();
	}

	void ShowBuilding()
    {
		if (PlayerPrefs.GetString(Constants.buildingPref + index).Equals("true"))
		{
			buyButton.SetActive(false);
		}
		else
		{
			buyButton.SetActive(true);
		}

		LevelManager.Instance.uiManager.ShowBuilding(index);
	}

	public void BuyBuilding()
    {
		// Checks against currentCash as loaded in OnEnable; AddCash below then rewrites both the
		// saved balance and currentCash.
		if(Constants.currentCash>=Constants.buildingPrices[index])
        {
			FindObjectOfType<SoundController>().PickUpSound();
			print("price " + Constants.buildingPrices[index]);
			PlayerPrefs.SetString(Constants.buildingPref + index, "true");
			print("current cash " + Constants.currentCash);
			Constants.AddCash(-Constants.buildingPrices[index]);
			print("current cash " + Constants.currentCash);
			cashText.text = Constants.currentCash.ToString();
			ShowBuilding();


			//finsh level
			if (Constants.SelectedLevel == 1)
			{
				Invoke("LevelComplete", 2);
			}
		}
		else
		{
            lowCash.SetActive(true);
		}
	}
	void LevelComplete()
	{
		LevelManager.Instance.mainCanvas.SetActive(true);
		LevelManager.Instance.uiManager.LevelComplete();
		FindObjectOfType<SoundController>().LevelCompleteSound();
		FindObjectOfType<EnemyController>().enabled = false;
		gameObject.SetActive(false);
	}

}
