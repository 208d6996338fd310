/*
 * Sets the Animator once in Start. With isLoopDance set, it turns on LoopDance and clears Dance.
 * Otherwise it sets DanceID (a whole number 0–6 when isRandomize is set) and turns on Dance.
 */
using UnityEngine;

public class Dancers : MonoBehaviour {

    Animator Anim;
    public bool isLoopDance;
    public bool isRandomize;
    public float DanceID;

    // Use this for initialization
    public void Start () {
        Anim = GetComponent<Animator>();
        if (isLoopDance == false)
        {
            Anim.SetBool("LoopDance", false);
            if (isRandomize)
                DanceID = Random.Range(0, 7);
            Anim.SetFloat("DanceID", DanceID);
            Anim.SetBool("Dance", true);
        }
        else
        {
            Anim.SetBool("Dance", false);
            Anim.SetBool("LoopDance", true);
        }


    }

    // Update is called once per frame
    void Update () {
		
	}
}
