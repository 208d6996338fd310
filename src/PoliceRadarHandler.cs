/*
 * Detection zone for a policeman: the first time the player enters while carrying stolen goods, it
 * puts the parent controller into chase mode, and playerFound stops later entries from triggering
 * again.
 */
using UnityEngine;

public class PoliceRadarHandler : MonoBehaviour
{
    PolicemanController policeController;
    bool playerFound;
    // Start is called before the first frame update
    void Start()
    {
        policeController = GetComponentInParent<PolicemanController>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Player" && !playerFound && Constants.stolen)
        {
            playerFound = true;
            policeController.chasePlayer = true;
        }
    }
}
