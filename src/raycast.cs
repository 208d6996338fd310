using UnityEngine;

public class raycast : MonoBehaviour {
	/// <summary>
	/// GameObject 1 for Gatehouse 
	/// </summary>
	public Animator Anim11;

	/// <summary>
	/// GameObject 2 for Nuke Plant
	/// </summary>
	public Animator Anim22;

	private Animator anim;
	private RaycastHit hit;


	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);

	
		// Casts 10 units along this object's forward direction every physics step.
		if(Physics.Raycast (transform.position, fwd, out hit, 10))
		{
			// Any door hit opens both animators.
			if(hit.collider.gameObject.tag == "Door")
			{
				Anim11.SetInteger("Door", 2);
				Anim22.SetInteger ("Door", 2);

                Debug.Log ("Door Trigger Entered");
                // Each hit step restarts the wait, so the gate closes 25 s after it was last faced.
                CancelInvoke("CloseTheDoor");
                Invoke("CloseTheDoor", 25f);
                Debug.Log("RayCast Hit");
            }
			print("There is something in front of the object!");
		}
	}

    void CloseTheDoor()
    {
        Anim11.SetInteger("Door", 1);
        Anim22.SetInteger("Door", 1);
    }
}
