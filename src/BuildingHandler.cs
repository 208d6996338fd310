/*
 * Links one building, identified by index, to its saved ownership and stolen-item flags in
 * PlayerPrefs. Start shows only the items saved as "true" and enables the map marker for owned
 * buildings. The trigger opens the door of an owned building or offers the buy button otherwise.
 * SetStolenThing, called from a drop point, shows and saves the item picked by
 * Constants.stolenIndex and completes the level two seconds later.
 */
using UnityEngine;

public class BuildingHandler : MonoBehaviour
{
	public int index;
	public GameObject[] stolenThings;
    public Animator doorAnim;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < stolenThings.Length; i++)
        {

			// The key joins the prefix, the building index and the item name; for example, index 2
			// and an item named "Ring" give "Building2Ring". Any stored value other than exactly
			// "true" hides the item.
			if (PlayerPrefs.GetString(Constants.buildingPref + index + stolenThings[i].name).Equals("true"))
			{
								stolenThings[i].SetActive(true);
			}
			else
			{
								stolenThings[i].SetActive(false);
			}
		}		

		if (PlayerPrefs.GetString(Constants.buildingPref + index).Equals("true"))
		{
			GetComponent<MapMarker>().enabled = true;
		}
		else
		{
			GetComponent<MapMarker>().enabled = false;
		}
		
    }

	private void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		{
			//can open door
			if(PlayerPrefs.GetString(Constants.buildingPref + index).Equals("true"))
			{
                OpenDoor();
			}
			else
			{
				//show buy UI Building
				LevelManager.Instance.uiManager.buildingIndex = index;
				LevelManager.Instance.uiManager.buyBuildingButton.SetActive(true);
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
        {
			LevelManager.Instance.uiManager.buyBuildingButton.SetActive(false);	
		}
	}
	public void SetStolenThing()
    {
		stolenThings[Constants.stolenIndex].SetActive(true);
		PlayerPrefs.SetString(Constants.buildingPref + index + stolenThings[Constants.stolenIndex].name, "true");
		Invoke("LevelComplete", 2);
	}

	private void OpenDoor()
	{
        doorAnim.enabled = true;
	}
	void LevelComplete()
    {
		// Clears the carried state so the next drop point needs a fresh pickup; stolenIndex is
		// parked at 99 until a new item is chosen.
		Constants.stolen = false;
		Constants.stolenIndex = 99;
		LevelManager.Instance.uiManager.LevelComplete();
		GameObject.FindObjectOfType<SoundController>().LevelCompleteSound();
		GameObject.FindObjectOfType<EnemyController>().enabled = false;
	}
}
