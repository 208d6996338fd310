/*
 * Saves the player's vehicle control scheme through Constants when a settings button is pressed,
 * then hides the settings panel.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


public class VehicleSettings : MonoBehaviour
{
	#region VARIABLES
	SoundController soundController;
	#endregion

	#region Initialization
	void Start()
	{
		soundController = FindObjectOfType<SoundController>();
	}
	#endregion

	#region Events

	public void ControlSelection(string control)
	{
		if (soundController != null)
		{
			soundController.ButtonSoundPlay();
		}

		// Any value other than "tilt" selects "buttons".
		if (control == "tilt")
		{
			Constants.SetVehicleControl("tilt");
		}
		else
		{
			Constants.SetVehicleControl("buttons");
		}	
		gameObject.SetActive(false);
	}

	#endregion
}

[Serializable]
public class Behave
{
}
