using UnityEngine;

/// <summary>
/// Opens for Player- or Owner-tagged colliders. It sets Door to 3 with the open sound and disables
/// the trigger. Five seconds later it re-enables the trigger and sets Door to 4 with the close
/// sound.
/// </summary>
public class DoorOpenFromIn2 : MonoBehaviour {

	public Animator anim;
	private SoundController sc;

	void Start () 
	{
		sc = FindObjectOfType<SoundController>();	
	}

	void OnTriggerEnter(Collider col) //Door OPENING Script
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "Owner") 
		{
			anim.SetInteger ("Door", 3);
			sc.DoorOpenSound();
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			Invoke("DoorClose", 5f);
        }
    }

    void DoorClose() //Door CLOSING Script
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        anim.SetInteger("Door", 4);
		sc.DoorCloseSound();
	}
}
