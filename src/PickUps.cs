/*
 * Shows pickUpButton while this object's trigger overlaps anything tagged "PickUp" and remembers
 * that object. PickUpButton destroys it, plays the pickup sound, then acts by
 * Constants.SelectedMissionMode: mode 1 calls LevelComplete after 2 s, mode 2 marks the item
 * stolen and opens the guide popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickUps : MonoBehaviour {

	public GameObject pickUpButton;

	private SoundController sC;

	// Use this for initialization
	void Start () {

		sC = FindObjectOfType<SoundController> ();

	}

	GameObject pickmeUp;

	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "PickUp") {

			pickUpButton.SetActive (true);

			pickmeUp = col.gameObject;


		}

	}

	/// <summary>
	/// Repeating this each physics step keeps the button shown and the target current while an
	/// overlap lasts.
	/// </summary>
	void OnTriggerStay(Collider col){

		if (col.gameObject.tag == "PickUp") {
			pickUpButton.SetActive (true);
			pickmeUp = col.gameObject;


		}

	}

	void OnTriggerExit(Collider col){

		if (col.gameObject.tag == "PickUp") {
			pickUpButton.SetActive (false);

		}

	}

	public void PickUpButton(){
		
		if (pickmeUp != null) {
			
			Destroy (pickmeUp);
			
		}

		// Destroy runs at the end of the frame, so the object can still be read here.
		if (pickmeUp.activeSelf)
			pickUpButton.SetActive (false);

		sC.PickUpSound ();

		if (Constants.SelectedMissionMode == 1) {//Destroy

			Invoke ("LevelComplete", 2f);

		} else if(Constants.SelectedMissionMode == 2){//Steal
			
			Constants.stolen = true;
			
			// For example, SelectedLevel 5 stores index 3.
			Constants.stolenIndex = Constants.SelectedLevel - 2;

			LevelManager.Instance.uiManager.guidePopup.SetActive (true);

		}
			
	}

	void LevelComplete(){

		LevelManager.Instance.uiManager.LevelComplete();

		sC.LevelCompleteSound();

		FindObjectOfType<EnemyController> ().enabled = false;



	}

}
