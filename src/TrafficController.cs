/*
 * Stops a vehicle's iMove movement while a Player or Owner collider is inside its trigger, honking
 * every 2.5 seconds, and restarts movement 2 seconds after that collider leaves.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour {

    public iMove ho_move;
	
    SoundController soundController;

	// Use this for initialization
	void Start () {
        soundController = FindObjectOfType<SoundController>();
        ho_move = gameObject.GetComponent<iMove>();

	}
	void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("Owner"))
        {
            print(" Traffic enter Collider with  Player");
            // Cancels a pending restart, so a re-entry within 2 seconds of leaving keeps the
            // vehicle stopped.
            CancelInvoke("Delay");
            // The first honk comes 0.1 seconds after entry, then one every 2.5 seconds until exit
            // cancels it.
            InvokeRepeating("Horn_",0.1f,2.5f);
            ho_move.Stop();
        }
        print(" Traffic enter Collider with ....");
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("Owner"))
        {
            print(" Traffic exit collision with Player");
            CancelInvoke("Horn_");
            Invoke("Delay", 2f);
        }
    }
    void Horn_()
    {
        // Honking is skipped when no sound controller was found in Start.
        if (soundController != null)
        {
            soundController.HornSound();
        }
    }
    void Delay()
    {
        ho_move.Start();
    }
}
