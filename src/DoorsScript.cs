/*
 * On a Player-tagged entry, sets Door to 2 on both Animators and schedules a close that sets both
 * to 1 ten seconds later.
 */
using UnityEngine;

public class DoorsScript : MonoBehaviour {

	public Animator Anim1;
	public Animator Anim2;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter (Collider col) 
	{
		if (col.gameObject.tag == "Player") 
		{
			Anim1.SetInteger ("Door", 2);
			Anim2.SetInteger ("Door", 2);
			Debug.Log ("Door Trigger Entered");

			// The trigger stays enabled, so each entry schedules its own close.
			Invoke ("CloseTheDoor", 10f);
		}	
	}

	void CloseTheDoor () 
	{
		Anim1.SetInteger ("Door", 1);
		Anim2.SetInteger ("Door", 1);
	}
}
