/*
 * Cycles the LED screens and a camera tour while the control room is shown. Each screen stays for
 * its own duration; then the next screen gets a random material in slot 0 and types out a random
 * command. Separately, the camera target steps through PointsOfView every duration_Cam seconds.
 * setActiveControlRoom pauses both cycles and toggles both cameras.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlRoomMain : MonoBehaviour {

	public Transform ControlRoomCameraT;
	public Transform [] PointsOfView;

	public LED_SET [] Screens;
	int index;
	float timer;

	int index_Cam;
	float timer_Cam;
	public float duration_Cam;
	bool follow;
	
	// Use this for initialization
	void Start () {
		index = 0;
		
	}
		
	IEnumerator typingMessage (string myMessage,TextMesh myText)
	{
		myText.text = string.Empty;
		foreach (char c in myMessage) {
			yield return new WaitForSeconds (0.001f);
			myText.text += c;
		}
	}
	bool canShow = true;
	public Camera MainMenuVie;
	public void setActiveControlRoom(bool active) {
		canShow = active;
		ControlRoomCameraT.gameObject.GetComponent<Camera> ().enabled = canShow;
		MainMenuVie.enabled = canShow;
	}
	// Update is called once per frame
	void Update () {
		if (!canShow) {
			return;
		}

		// Both timers count in fractions of their period and keep the overflow. With duration 3 at
		// 60 fps, timer gains about 0.0056 per frame and passes 1 after three seconds.
		timer += Time.deltaTime / Screens [index].duration;
		timer_Cam += Time.deltaTime / duration_Cam;

		if (timer > 1) {
			timer = timer - 1;
			index++;
			if (index >= Screens.Length) {
				index = 0;
			}


			Material [] mats = Screens [index].MeshR.sharedMaterials;
			mats [0] = Screens [index].RandomMats[Random.Range(0,Screens[index].RandomMats.Length)];

			Screens [index].MeshR.sharedMaterials = mats;

			string message = Screens [index].Comands [Random.Range (0, Screens [index].Comands.Length)];
			StartCoroutine (typingMessage (message, Screens [index].TextM));

		}

		if (timer_Cam > 1) {
			timer_Cam = timer_Cam - 1;
			index_Cam++;
			if (index_Cam >= PointsOfView.Length) {
				index_Cam = 0;
			}
			follow = true;
		}

		if (follow) {
			// follow stays true after the first switch, so the camera keeps heading to the current
			// point at one unit per second.
			ControlRoomCameraT.position = Vector3.MoveTowards (ControlRoomCameraT.position, PointsOfView [index_Cam].position, Time.deltaTime);
		}
	}
}

[System.Serializable]
public class LED_SET {
	public MeshRenderer MeshR;
	public Material [] RandomMats;
	public TextMesh TextM;
	public string [] Comands;
	public float duration = 3;
}
