using UnityEngine;

public class CasinoEnemy : MonoBehaviour {

	Animator Anim;
    public bool isRandomize;
    public float EnemyID;
    // Use this for initialization
    void Start () {
		Anim = GetComponent<Animator>();
        if (isRandomize)
            EnemyID = Random.Range(0, 7);
        Anim.SetFloat("EnemyID", EnemyID);
        Anim.SetBool("Enemy", true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
