/*
 * Moves a CharacterController. Start picks speed and speedUp from the saved "selected" profile.
 * Each frame, while grounded, Update turns the input axes into a velocity scaled by speed. While
 * boostUp is set by the button handlers, Update replaces that velocity with a fixed forward push
 * of speedUp. Gravity is subtracted every frame before the move.
 */
using UnityEngine;

public class movement : MonoBehaviour {
	public float vMove;
	public float hMove;
	public bool boostUp;
	public float speedUp = 3.0f;
	
	private Vector3 moveDirection = Vector3.zero;
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;

	void Start(){
		
		// GetInt returns 0 when the key is missing, so the first profile applies. A value outside
		// 0 to 9 keeps the inspector values.
		int selectedCharacter = PlayerPrefs.GetInt ("selected");
		
		if (selectedCharacter == 0) {			
			speedUp = 5f;
			speed = 2.5f;
		} else if (selectedCharacter == 1) {			
			speedUp = 7f;
			speed = 3.5f;
		} else if (selectedCharacter == 2) {			
			speedUp = 10f;
			speed = 4.5f;
		}else if (selectedCharacter == 3) {			
			speedUp = 12f;
			speed = 4.5f;
		}else if (selectedCharacter == 4) {			
			speedUp = 13f;
			speed = 4.5f;
		}else if (selectedCharacter == 5) {			
			speedUp = 14f;
			speed = 4.5f;
		}else if (selectedCharacter == 6) {			
			speedUp = 15f;
			speed = 4.5f;
		}else if (selectedCharacter == 7) {			
			speedUp = 16f;
			speed = 4.5f;
		}else if (selectedCharacter == 8) {			
			speedUp = 16.5f;
			speed = 4.5f;
		}else if (selectedCharacter == 9) {			
			speedUp = 17f;
			speed = 4.5f;
		}
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		CharacterController controller = GetComponent<CharacterController>();
		
		// In the air, the last direction is kept, so the downward speed grows each frame.
		if (controller.isGrounded) {
			
			moveDirection = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), 0, CnControls.CnInputManager.GetAxis("Vertical"));
			
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;		
			

		}
		
		if(boostUp == true){
			
			Move ();
			
			// Boost sets vertical speed back to 0 each frame before gravity is applied.
			moveDirection = new Vector3(0, 0, speedUp * 1);
			
			moveDirection = transform.TransformDirection(moveDirection);
			
		}		

		moveDirection.y -= gravity * Time.deltaTime;
		// Move expects a distance, so the velocity is scaled by the frame time; at 60 fps, gravity
		// 20 removes about 0.33 per frame.
		controller.Move(moveDirection * Time.deltaTime);
		
	}
	
	public void Move(){
		
		// For example, speedUp 5 over a 0.02 s frame gives 0.1.
		vMove = speedUp * Time.deltaTime;
		
	}
	
	public void PlayerSpeedButtonDown(){
		
		boostUp = true;
		
	}
	
	public void PlayerSpeedButtonUp(){
		
		boostUp = false;
		
	}
	
	
	
	
}
