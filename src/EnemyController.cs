/*
 * Drives a NavMeshAgent guard that walks between patrol points, chases Target inside a radius set
 * by the mission mode, and ends the game within 1.5 units. Update steers it each frame and clears
 * isPathComplete on arrival. The StartPatrol coroutine waits for that, pauses, sends the agent
 * onward and restarts itself. patrolIndex is static, so all guards share one rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyController : MonoBehaviour
{
	public float speed = 5.0f;
	public float dist;

    public static int patrolIndex = 0;
	NavMeshAgent agent;
	public Transform Target;
	float delay = 1.8f;
	public Transform[] PetrollingPoints;
	public bool isPathComplete;
	Animator animator;
	public bool gameover;
	SoundController sC;

	int levelMode;
	bool alertPlayOnce;
	void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		animator = GetComponent<Animator>();
		sC = FindObjectOfType<SoundController>();
		StartCoroutine(StartPatrol());
		gameover = false;
		levelMode = Constants.SelectedMissionMode;
	}

	public void GoToDest (Transform target)
	{
		agent.Resume();
		animator.SetInteger("Enemy", 1);
		agent.SetDestination(target.position);
	}

	// Update is called once per frame
	void Update()
	{
		// Once caught, the guard holds its catch pose.
		if (gameover)
			return;
		// Straight-line distance, ignoring the navmesh path; it drives both the chase radius and
		// the catch test.
		dist = Mathf.Sqrt((Target.position - transform.position).sqrMagnitude);

		// At 0.5 or below the agent counts as arrived, so the else branch idles it and releases
		// the patrol coroutine.
		if (agent.remainingDistance > 0.5f)
		{
			// Detection radius grows with mode: 7 units in mode 1, 9 in mode 2, 13 in mode 3.
			if (levelMode == 1)
			{
				if (dist < 7)
				{
					if (!alertPlayOnce)
					{
						sC.AlertSound();
						alertPlayOnce = true;
					}
					agent.speed = 3;
					agent.SetDestination(Target.position);
					animator.SetInteger("Enemy",2 );
					print("Distance < than 7");
				}    
				else
				{
					alertPlayOnce = false;
					agent.Resume();
					agent.speed = .5f;
					animator.SetInteger("Enemy",1);
					// Keeps StartPatrol waiting so it picks no new point while the agent is still
					// walking.
					isPathComplete = true;

				}
			}

			if (levelMode == 2)
			{
				if (dist < 9)
				{
					if (!alertPlayOnce)
					{
						sC.AlertSound();
						alertPlayOnce = true;
					}
					agent.speed = 3;
					agent.SetDestination(Target.position);
					animator.SetInteger("Enemy",2 );
					print("Distance < than 7");
				}    
				else
				{
					alertPlayOnce = false;
					agent.Resume();
					agent.speed = .5f;
					animator.SetInteger("Enemy",1);
					isPathComplete = true;

				}
			}

			if (levelMode == 3)
			{
				if (dist < 13)
				{
					if (!alertPlayOnce)
					{
						sC.AlertSound();
						alertPlayOnce = true;
					}
					agent.speed = 3;
					agent.SetDestination(Target.position);
					animator.SetInteger("Enemy",2 );
					print("Distance < than 7");
				}    
				else
				{
					alertPlayOnce = false;
					agent.Resume();
					agent.speed = .5f;
					animator.SetInteger("Enemy",1);
					isPathComplete = true;

				}
			}


			// This catch test runs in any mode, but only while the agent has more than 0.5 left to
			// travel.
			if (dist <= 1.5 && !gameover)
			{
				print("Distance less than 1");

				gameover = true;
				agent.Stop();
				isPathComplete = false;
				Target.GetComponentInChildren<Camera>().transform.LookAt(this.gameObject.transform);
				animator.SetInteger("Enemy",3 );
				sC.PlayerHitSound();
				print("Player Deducted by Neighbor");
				
				Invoke("GameOver", 1f);

			}	
		}
		else
		{
			agent.Stop();
			animator.SetInteger("Enemy",0 );
			isPathComplete = false;
		}
	}

	void GameOver()
	{

		FindObjectOfType<UIManager>().GameOver();
		gameover = true;
		sC.GameOverSound();


	}


	IEnumerator StartPatrol ()
	{
		isPathComplete = true;
		// Keeps a static index left over from a longer point array in range.
		patrolIndex = Mathf.Clamp(patrolIndex, 0, PetrollingPoints.Length - 1);
		while (isPathComplete) 
		{

			yield return new WaitForSeconds(.1f);

		}


		yield return new WaitForSeconds(delay);
		GoToDest(PetrollingPoints[patrolIndex]);
		patrolIndex++;

		if (patrolIndex >= PetrollingPoints.Length)
		{
			patrolIndex = 0;

		}
		
		// The new run sets isPathComplete back to true, so it waits again until Update reports
		// arrival.
		StartCoroutine(StartPatrol());

    }

}
