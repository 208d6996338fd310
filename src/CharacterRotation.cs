/*
 * Spins the object about its vertical axis: a one-finger drag turns it by the finger's horizontal
 * movement, otherwise it idles slowly.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour {
	public Transform target;
	public float speed = 2.0f;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
        
        if (Input.touchCount>0 &&	Input.GetTouch(0).phase == TouchPhase.Moved) {
			Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
			// Drag rotation is the touch delta times speed, 0.8 and deltaTime; the idle spin is
			// speed times 0.1 degrees per second, 0.2 with the default speed of 2.
			transform.Rotate(new Vector3(0, -1 * touchDeltaPosition.x * speed * 0.8f*Time.deltaTime, 0));
		} else {
			transform.Rotate(new Vector3(0, -1 * speed * 0.1f*Time.deltaTime, 0));
		}
	}
}
