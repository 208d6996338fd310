/*
 * Hides all level pointers and then reveals them one at a time in list order, starting with the
 * first in Awake.
 */
using UnityEngine;

public class Level : MonoBehaviour {

    public GameObject EndingPointAudience;

    public GameObject[] PointerList;
    int PointerCounter = -1;

    public GameObject VehicleInitPosition;
    [HideInInspector]
    public GameObject ArrowTarget;

	// Use this for initialization
	void Awake () {
        for (int i = 0; i < PointerList.Length; i++)
        {
            PointerList[i].SetActive(false);
        }

        EnableNextPointer();
    }

    public void EnableNextPointer()
    {
        PointerCounter++;

        // When the counter reaches the list length no pointer is shown; with 3 pointers, for
        // example, the fourth call (counting Awake) shows nothing.
        if (PointerCounter != PointerList.Length)
            PointerList[PointerCounter].SetActive(true);
    }
}
