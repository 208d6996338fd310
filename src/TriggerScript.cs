using System.Collections.Generic;
using UnityEngine;


public class TriggerScript : MonoBehaviour {
	private Queue<hoMove> waitingOwners = new Queue<hoMove>();


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		

	}


    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Owner")
        {

			col.gameObject.GetComponent<hoMove>().Pause();

			// Orientation stays off while paused and is restored by Resume.
			col.gameObject.GetComponent<hoMove>().orientToPath = false;

            Debug.Log("Owner Detected");

			// Owners wait in the order they came, and each queued Resume acts on the first.
			waitingOwners.Enqueue(col.gameObject.GetComponent<hoMove>());

			Invoke ("Resume", 3.75f);

        }

    }

	public void Resume(){

		waitingOwners.Peek ().Resume ();

		waitingOwners.Dequeue ().orientToPath = true;

	}

}
