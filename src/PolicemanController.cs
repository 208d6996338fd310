/*
 * Moves a policeman with a NavMeshAgent between patrol points. Once chasePlayer is set, he runs
 * after Target until within 1.5 units, then freezes, turns the player's camera toward himself and
 * ends the game a second later. Patrol is a coroutine that restarts itself: it waits while
 * isPathComplete is true, pauses 1.8 seconds, then heads to the next point. Update sets
 * isPathComplete true while the agent is still far from its destination and false on arrival,
 * which releases the coroutine. patrolIndex is static, so all policemen share one rotating index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PolicemanController : MonoBehaviour
{
	public float speed = 5.0f;
    public float dist;
    float delay = 1.8f;
    private NavMeshAgent agent;
    public Transform Target;
    public Transform[] PetrollingPoints;
    public bool isPathComplete;
    private Animator animator;
    public bool gameover=false;
    private SoundController sC;
    private bool alertPlayOnce;
    public bool chasePlayer = false;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
		animator = GetComponent<Animator>();
        sC = GameObject.FindObjectOfType<SoundController>();
        gameover = false;
		StartCoroutine(StartPatrol());
	}

    public static int patrolIndex = 0;
    public void GoToDest(Transform target)
    {
		agent.Resume();
        animator.SetInteger("Enemy", 1);
        agent.SetDestination(target.position);
	}
    // Update is called once per frame
    void Update()
    {
        // Once caught, the policeman holds the hands-up pose.
        if (gameover)
            return;
         // Straight-line distance to the target, used only for the 1.5-unit catch test.
         dist = Mathf.Sqrt((Target.position - transform.position).sqrMagnitude);
        // A remaining distance of 0.5 or less counts as arrival: the agent stops, the animator
        // gets 0 and the patrol coroutine is released.
        if (agent.remainingDistance > 0.5f)
        {
            if(chasePlayer)
            {
                if(!alertPlayOnce)
                {
                    if(sC)
                    {
                        sC.AlertSound();
                    }
                    alertPlayOnce = true;
                }
               // The chase runs at speed 3, against the patrol pace of 0.5 below, and the
               // destination is refreshed every frame.
               agent.speed = 3;
               agent.SetDestination(Target.position);
               animator.SetInteger("Enemy", 2);
            
                if (dist <= 1.5 && !gameover)
                {
                    gameover = true;
                    agent.isStopped = true;
                    Target.GetComponentInChildren<Camera>().transform.LookAt(gameObject.transform);
                    animator.SetInteger("Enemy", 3);
                    sC.HandsupSound();

                    Invoke("GameOver", 1);
                }
            }
            else if(!chasePlayer)
            {
                // Clearing this lets the alert sound play again on the next chase.
                alertPlayOnce = false;
                agent.Resume();
                agent.speed = 0.5f;
                animator.SetInteger("Enemy", 1);
                isPathComplete = true;
            }
        }
        else
        {
            agent.isStopped = true;
            animator.SetInteger("Enemy", 0);
            isPathComplete = false;
        }
    }

    void GameOver()
    {
        FindObjectOfType<UIManager>().GameOver();
        sC.GameOverSound();
    }
    IEnumerator StartPatrol()
    {
        isPathComplete = true;
        // The clamp keeps the shared index inside this policeman's own point list when lists
        // differ in length.
        patrolIndex = Mathf.Clamp(patrolIndex, 0, PetrollingPoints.Length-1);
        while (isPathComplete)
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(delay);
        GoToDest(PetrollingPoints[patrolIndex]);
        patrolIndex++;



        if (patrolIndex >= PetrollingPoints.Length)
        {
            patrolIndex = 0;
        }
        // Starts a new run instead of looping, and each run waits again for arrival.
        StartCoroutine(StartPatrol());
        
    }

}
