/*
 * Runs a character selection screen. Left and Right wrap counter over Players, show only the
 * matching Stats entry and restart the camera blend toward Cam_pos[counter]. Unlock state is kept
 * in PlayerPrefs keys "player"+index, where 0 means locked. Update locks Continue for a locked
 * choice. Purchases go through AdsManager, whose callback writes those keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class blockySelection : MonoBehaviour {

	public GameObject[] Stats;
	public GameObject[] Players;
	public Button Continue;
	public GameObject Lock;
	public Transform Camera;
	public Transform[] Cam_pos;
	public GameObject Loading;
	public GameObject blockySelectionParent;
	public GameObject UnlockAll_btn;
	private int counter;
	private float time2reach = 5;
	private float tr;

	// Use this for initialization
	void Start () {
		// Character 0 is unlocked on every start, so at least one choice can always continue.
		PlayerPrefs.SetInt ("player0", 1);
		Stats_EnableDisable ();
		EnablePlayer ();
	}

	public void Left ()
	{
		if(counter>0)
		{
			counter--;
		}
		else 
		{
			// Wraps around: from 0, Left goes to the last index, for example 4 with five Players.
			// Stats and Cam_pos must be at least as long as Players.
			counter = Players.Length-1;
		}
		Stats_EnableDisable ();
		Stats [counter].SetActive (true);
		tr = 0;
	}
	public void Right ()
	{
		if(counter<Players.Length-1)
		{
			counter++;
		}
		else 
		{
			counter=0;
		}
		Stats_EnableDisable ();
		Stats [counter].SetActive (true);
		tr = 0;
	}

	void Stats_EnableDisable ()
	{
		for (int a=0;a<Stats.Length;a++) {
			Stats [a].SetActive (false);

		}
	}

	void EnablePlayer ()
	{
		counter = 0;
		Stats [counter].SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		// tr grows by deltaTime/5 each frame and resets on each move. Lerp starts from the current
		// pose, so the camera closes in quickly and snaps to the target once tr reaches 1 after
		// five seconds.
		tr += Time.deltaTime / time2reach;
		Camera.position = Vector3.Lerp (Camera.position, Cam_pos [counter].position, tr);
		Camera.rotation = Quaternion.Lerp (Camera.rotation, Cam_pos [counter].rotation, tr);

		if (PlayerPrefs.GetInt ("player" + counter) == 0) {
			Lock.SetActive (true);
			Continue.interactable = false;
		} else {
			Lock.SetActive (false);
			Continue.interactable = true;
		}
		EnableUnlockbtn ();
	}

	void EnableUnlockbtn ()
	{
		// The unlock-all button shows while any of player1 to player9 is still 0; player0 is
		// excluded because Start always unlocks it.
		if(PlayerPrefs.GetInt ("player1") == 0 || PlayerPrefs.GetInt ("player2") == 0 || PlayerPrefs.GetInt ("player3") == 0 ||  
			PlayerPrefs.GetInt ("player4") == 0 || PlayerPrefs.GetInt ("player5") == 0 || PlayerPrefs.GetInt ("player6") == 0 ||
 			PlayerPrefs.GetInt ("player7") == 0 || PlayerPrefs.GetInt ("player8") == 0 || PlayerPrefs.GetInt ("player9") == 0)
			UnlockAll_btn.SetActive (true);
		else
			UnlockAll_btn.SetActive (false);
	}

	/// <summary>
	/// Subscribes before purchasing so the result reaches Instance_OnItemPurchased; nothing happens
	/// when no AdsManager instance exists.
	/// </summary>
	public void Buy_blocky ()
	{
		if (AdsManager.Instance) {
			AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased; 
			AdsManager.Instance.PurchaseProduct ("blocky" + counter);
		}
	}
	private void Instance_OnItemPurchased(bool _result, string _productID)
	{
		// Checks against the current counter, so the single unlock goes to whichever character is
		// shown when the result arrives.
		if (_result && _productID == "blocky" + counter)
		{
			PlayerPrefs.SetInt("player" + counter,1);
		}
		if (_result && _productID =="unlock_all")
		{
			PlayerPrefs.SetInt("player1",1);
			PlayerPrefs.SetInt("player2",1);
			PlayerPrefs.SetInt("player3",1);
			PlayerPrefs.SetInt("player4",1);
			PlayerPrefs.SetInt("player5",1);
			PlayerPrefs.SetInt("player6",1);
			PlayerPrefs.SetInt("player7",1);
			PlayerPrefs.SetInt("player8",1);
			PlayerPrefs.SetInt("player9",1);
		}
		// Unsubscribes after the first callback whatever the product or result, so each Buy or
		// UnlockAll handles one answer.
		AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased; 
	}
	public void UnlockAll ()
	{
		if (AdsManager.Instance) {
			AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased; 
			AdsManager.Instance.PurchaseProduct ("unlock_all");
		}
	}
	public void Continue_Btn ()
	{
		// Stores the shown index as "selected" even if it is locked; Update keeps the button
		// non-interactable in that case.
		PlayerPrefs.SetInt ("selected", counter);
		Loading.SetActive (true);
		blockySelectionParent.SetActive (false);
		if (AdsManager.Instance) {
			AdsManager.Instance.SetEvent ("LoadingScreen");
		}
	}

	public void Back ()
	{
		blockySelectionParent.SetActive (false);
		if (AdsManager.Instance) {
			AdsManager.Instance.SetEvent ("LevelSelectionScreen");
		}
	}

}
