using UnityEngine;

/// <summary>
/// On a Player-tagged entry, sets Door to 1 with the open sound and disables the trigger. Five
/// seconds later it sets Door to 2 with the close sound.
/// </summary>
public class Door5Out : MonoBehaviour
{

    public Animator anim;
	private SoundController sc;

    void Start()
    {
		// Both handlers use this single lookup, so a SoundController must exist in the scene
		// before any entry.
		sc = FindObjectOfType<SoundController>();
    }

    void OnTriggerEnter(Collider col) //Door OPENING Script
    {
        if (col.gameObject.tag == "Player")
        {
            anim.SetInteger("Door", 1);
			sc.DoorOpenSound();
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			Invoke("DoorClose", 5f);
        }
    }

    void DoorClose() //Door CLOSING Script
    {
        anim.SetInteger("Door", 2);
		sc.DoorCloseSound();
		this.gameObject.GetComponent<BoxCollider>().enabled = true;
    }
}
