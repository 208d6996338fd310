using UnityEngine;

/// <summary>
/// On a Player-tagged entry, sets Door to 3 and plays the open sound. Five seconds later it sets
/// Door to 4, plays the close sound and re-enables the trigger.
/// </summary>
public class Door7LeftIn : MonoBehaviour {

	public Animator anim;
	private SoundController sc;

	void Start () 
	{
		sc = FindObjectOfType<SoundController>();	
	}

	void OnTriggerEnter(Collider col) //Door OPENING Script
	{
		if (col.gameObject.tag == "Player") 
		{
			anim.SetInteger ("Door", 3);
			sc.DoorOpenSound();
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			Invoke("DoorClose", 5f);
        }
    }

    void DoorClose() //Door CLOSING Script
    {
        anim.SetInteger("Door", 4);
		sc.DoorCloseSound();
		this.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
}
