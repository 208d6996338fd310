using UnityEngine;

public class Agents : MonoBehaviour {

	Animator Anim;
    public bool isRandomize;
    public float AgentID;
    // Use this for initialization
    void Start () {
		Anim = GetComponent<Animator>();
        if(isRandomize)
        AgentID = Random.Range(0, 7);
        Anim.SetFloat("AgentID", AgentID);
        Anim.SetBool("Agent", true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
