/*
 * Completes a delivery: if the player enters while carrying a stolen item, the linked building
 * records it and this drop point hides itself; otherwise a prompt tells the player to pick up the
 * item first.
 */
using UnityEngine;

public class DropPointHandler : MonoBehaviour
{
    public BuildingHandler building;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Player" && Constants.stolen)
        {
            building.SetStolenThing();
            gameObject.SetActive(false);
        }
        else if (other.tag=="Player" && !Constants.stolen)
        {
            LevelManager.Instance.uiManager.ShowTaskPrompt("You Need To Pickup the item before dropping it off.");
        }
    }
}
