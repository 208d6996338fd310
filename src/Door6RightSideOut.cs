using UnityEngine;

/// <summary>
/// On a Player-tagged entry, sets Door to 1 and disables its BoxCollider. Five seconds later
/// DoorClose sets Door to 2 and re-enables it.
/// </summary>
public class Door6RightSideOut : MonoBehaviour {

	public Animator anim;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") 
		{
			anim.SetInteger ("Door", 1);
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            Invoke("DoorClose", 5f);

        }
    }

    void DoorClose() //Door CLOSING Script
    {
        anim.SetInteger("Door", 2);
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
    }
}
