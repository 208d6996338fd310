using UnityEngine;

/// <summary>
/// Opens for colliders tagged Player or Owner. It sets Door to 1, logs the entry, plays the open
/// sound and disables the trigger. Five seconds later it re-enables the trigger, sets Door to 2 and
/// plays the close sound.
/// </summary>
public class DoorOpen2 : MonoBehaviour {

    public Animator anim;
	private SoundController sc;

    void Start() {
		sc = FindObjectOfType<SoundController>();	
	}

    void OnTriggerEnter(Collider col) //Door OPENING Script
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "Owner")
        {
            Debug.Log("Player Triggered");
            anim.SetInteger("Door", 1);
			sc.DoorOpenSound();
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			Invoke("DoorClose", 5f);
        }
    }

    void DoorClose() //Door CLOSING Script
    {
		this.gameObject.GetComponent<BoxCollider>().enabled = true;
        anim.SetInteger("Door", 2);
		sc.DoorCloseSound();
	}
}
