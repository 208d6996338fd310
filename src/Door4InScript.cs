/*
 * On a Player-tagged entry, sets Door to 3 and disables the BoxCollider so it cannot retrigger.
 * Five seconds later it re-enables the collider and sets Door to 4.
 */
using UnityEngine;

public class Door4InScript : MonoBehaviour {

	public Animator anim;
	
	void Start () 
	{
	}

	void OnTriggerEnter(Collider col) //Door OPENING Script
	{
		if (col.gameObject.tag == "Player") 
		{
			anim.SetInteger ("Door", 3);
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            Invoke("DoorClose", 5f);

        }
    }

    void DoorClose() //Door CLOSING Script
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        anim.SetInteger("Door", 4);
    }
}
