/*
 * On a Player-tagged entry, sets the Animator's Door to 1; five seconds later, DoorClose sets it
 * to 2 and re-arms the trigger.
 */
using UnityEngine;

public class Door4OutScript : MonoBehaviour
{

    public Animator anim;

    void Start()
    {
    }

    void OnTriggerEnter(Collider col) //Door OPENING Script
    {
        if (col.gameObject.tag == "Player")
        {
            anim.SetInteger("Door", 1);
            // With the trigger off, a second entry cannot queue another close before this one
            // runs.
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
