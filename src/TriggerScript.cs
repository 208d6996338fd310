using UnityEngine;


public class TriggerScript : MonoBehaviour {
	private hoMove tempHoMove;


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

			// Only the latest owner is stored, and each queued Resume acts on it.
			tempHoMove = col.gameObject.GetComponent<hoMove>();

			Invoke ("Resume", 3.75f);

        }

    }

	public void Resume(){

		tempHoMove.Resume ();

		tempHoMove.orientToPath = true;

	}

}
