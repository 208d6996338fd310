/*
 * Drives a character's Animator from two inspector choices: a calm activity, applied at start or
 * on the N key, and an alert reaction, applied on the A key. Each movement becomes a pair of
 * animator writes: a bool that enables a movement group, and a float ID looked up in
 * MovementOfCharacter by the enum value's name. SetCurrentMovement always runs resetAll first, so
 * the previous group flag is cleared before the new one is set. Multi-step alert reactions run as
 * coroutines that wait OA_standDelay or OA_runDelay seconds between steps. The table must be
 * filled by setupIDS before any lookup, which Start ensures.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CharacterBehaviour : MonoBehaviour {
	public enum InitialActivity {
		Standing,
		Walking,
		Running,
		Discussion,
		Walk_Discuss,
		Walk_Discus_Walk
		}
	public enum OnAlertActivity {
		None,
		Run_Away,
		Alert_Run_Away,
		Alert_Run_Hide_Run,
		Alert_Handsup,
		Alert_Handsup_Down,
		Alert_Run_Hitting_Dead,
		Alert_HandsUp_Dead
		}
	public enum kind {
		Civilian,
		Soldier
		}
	public enum standing {
		Talking_1,
		Talking_2,
		Listening,
		LookAround,
		Claping,
		HandsUp,
		KneelDown,
		HostageDown,
		HostageGun,
		Thinking,
		Cheering
		}
	public enum walking {
		Walk,
		WalkCarryBox,
		WalkPhone,
		WalkWithGun
		}
	public enum running {
		RunNormal,
		RunCarryBox,
		RunWithGun,
		RunHandBack
		}
	public enum shooting {
		ShootOnce,
		ShootBurst,
		ShootAdditive,
		ShootBurstLong,
		ShootGrenade
		}
	public enum hit {
		HitLeft,
		HitRight,
		HitFront
		}
	public enum death {
		DeadLeft,
		DeadRight,
		DeadBurst
		}
	public enum Movement {
		Talking_1,
		Talking_2,
		Listening,
		LookAround,
		Claping,
		HandsUp,
		KneelDown,
		HostageDown,
		HostageGun,
		Thinking,
		Cheering,
		Walk,	
		WalkCarryBox,
		WalkPhone,
		WalkWithGun,
		RunCarryBox,
		RunWithGun,
		ShootOnce,
		ShootBurst,
		ShootAdditive,
		ShootBurstLong,
		ShootGrenade
	}
	public Animator Anim;
	public bool Alert;
	#region "Parts"
	public kind TypeOfCharacter;
	public InitialActivity Initial_Activity;
	public OnAlertActivity OnAlert_Activity;
	#endregion
	[Header("Settings")]
	#region "Movements ID[s]"
	public standing Stand;
	public walking Walk;
	public running Run;
	public hit Trigger;
	public death Death;
	#endregion

	#region "SetAvilableMovements [Dictionary]"
	/// <summary>
	/// Maps an animation name to the float ID written next to its group flag. IDs repeat across
	/// groups: for example, Walk and RunCarryBox are both 0. Walk IDs are only written to Walk_ID
	/// and run IDs only to Run_ID.
	/// </summary>
	public Dictionary<string, int> MovementOfCharacter = new Dictionary<string, int> ();
	/// <summary>
	/// Keys are enum member names, so the Stand, Walk, Run, Trigger and Death values are found
	/// through ToString(). Dictionary.Add throws on a duplicate key, so this must run only once per
	/// instance.
	/// </summary>
	void setupIDS() {
		MovementOfCharacter.Add(Movement.Claping.ToString(), 6);
		MovementOfCharacter.Add(Movement.HandsUp.ToString(), 2);
		MovementOfCharacter.Add(Movement.HostageDown.ToString(), 4);
		MovementOfCharacter.Add(Movement.HostageGun.ToString(), 5);
		MovementOfCharacter.Add(Movement.KneelDown.ToString(), 3);
		MovementOfCharacter.Add(Movement.Listening.ToString(), 0);
		MovementOfCharacter.Add(Movement.LookAround.ToString(), 1);
		MovementOfCharacter.Add(Movement.RunCarryBox.ToString(), 0);
		MovementOfCharacter.Add(Movement.RunWithGun.ToString(), 1);
		MovementOfCharacter.Add(running.RunHandBack.ToString(), 2);
		MovementOfCharacter.Add(running.RunNormal.ToString(), 3);
		MovementOfCharacter.Add(Movement.Talking_1.ToString(), 8);
		MovementOfCharacter.Add(Movement.Talking_2.ToString(),7);
		MovementOfCharacter.Add(Movement.Walk.ToString(),0);
		MovementOfCharacter.Add(Movement.WalkCarryBox.ToString(), 1);
		MovementOfCharacter.Add(Movement.WalkPhone.ToString(),3);
		MovementOfCharacter.Add(Movement.WalkWithGun.ToString(), 2);
		MovementOfCharacter.Add(Movement.ShootOnce.ToString(),0);
		MovementOfCharacter.Add(Movement.ShootGrenade.ToString(),4);
		MovementOfCharacter.Add(Movement.ShootBurstLong.ToString(),3);
		MovementOfCharacter.Add(Movement.ShootAdditive.ToString(), 1);
		MovementOfCharacter.Add(Movement.ShootBurst.ToString(), 2);
		MovementOfCharacter.Add(Movement.Thinking.ToString(),9);
		MovementOfCharacter.Add(death.DeadLeft.ToString(), 0);
		MovementOfCharacter.Add(death.DeadRight.ToString(),1);
		MovementOfCharacter.Add(death.DeadBurst.ToString(),2);
		MovementOfCharacter.Add(hit.HitLeft.ToString(),1);
		MovementOfCharacter.Add(hit.HitRight.ToString(),2);
		MovementOfCharacter.Add(hit.HitFront.ToString(),0);
		MovementOfCharacter.Add(Movement.Cheering.ToString(),10);
		}
	#endregion

	#region "StartCheck.s"
	void Start () {
		if(GetComponent<Animator>() != null){
			Anim = GetComponent<Animator>();
			setupIDS();
			}
		else {
			Debug.LogError ("Animation Not Found! ~AldeVia");
			}
		// Runs after the table is filled, so the initial activity's lookup can find its ID.
		_BeEasy();
		}
	#endregion

	/// <summary>
	/// Example: with Stand = Claping, this sets CanStand to true and Stand_ID to 6, after resetAll
	/// has cleared whichever group was active.
	/// </summary>
	void SetCurrentMovement(string AnimName, bool boolOfAnim, string IDName, int ID) {
		resetAll();
		Anim.SetBool(AnimName, boolOfAnim);
		Anim.SetFloat(IDName,ID);
		}

	#region "ButtonHandle.s"
	/// <summary>
	/// Skips resetAll, so the current group flag stays set while the trigger plays. Trigger_ID
	/// selects the hit variant.
	/// </summary>
	void setTrigger(string TriggerName, int ID) {
		Anim.SetTrigger(TriggerName);
		Anim.SetFloat("Trigger_ID",ID);
		}
	/// <summary>
	/// Clears at most one group. The else-if chain stops at the first flag that is true, checked in
	/// the order stand, walk, run, dead, shoot. Trigger_ID is zeroed in every case.
	/// </summary>
	void resetAll(){
		if(Anim.GetBool("CanStand")==true){
			Anim.SetBool("CanStand",false);
			Anim.SetFloat("Stand_ID",0);
			}
		else if(Anim.GetBool("CanWalk")==true){
			Anim.SetBool("CanWalk",false);
			Anim.SetFloat("Walk_ID",0);
			}
		else if(Anim.GetBool("CanRun")==true){
			Anim.SetBool("CanRun",false);
			Anim.SetFloat("Run_ID",0);
			}
		else if(Anim.GetBool("CanDead")==true){
			Anim.SetBool("CanDead",false);
			Anim.SetFloat("Death_ID",0);
			}
		else if(Anim.GetBool("CanShoot")==true){
			Anim.SetBool("CanShoot",false);
			Anim.SetFloat("Shoot_ID",0);
			}
		Anim.SetFloat("Trigger_ID",0);
		}
	#endregion

	#region "OnepressMovements.s"
	/// <summary>
	/// Stops any running alert sequence, so its pending steps cannot overwrite this state later.
	/// </summary>
	void _Standing() {
		StopAllCoroutines();
		int _ID = 0;
		MovementOfCharacter.TryGetValue(Stand.ToString(),out _ID);
		// The first TryGetValue only fills _ID. The second one's bool becomes the CanStand value,
		// so a name missing from the table sets CanStand false and Stand_ID 0.
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue(Stand.ToString(),out _ID),"Stand_ID",_ID);
		}
	void _Walking() {
		walker();
		StopAllCoroutines();
		int _ID = 0;
		MovementOfCharacter.TryGetValue(Walk.ToString(),out _ID);
		SetCurrentMovement("CanWalk",MovementOfCharacter.TryGetValue(Walk.ToString(),out _ID),"Walk_ID",_ID);
		}
	void _Running() {
		runner();
		StopAllCoroutines();
		int _ID = 0;
		MovementOfCharacter.TryGetValue(Run.ToString(),out _ID);
		SetCurrentMovement("CanRun",MovementOfCharacter.TryGetValue(Run.ToString(),out _ID),"Run_ID",_ID);
		}
	void _RunAway() {
		_Running();
		}

	#endregion

	#region "UsingFor:-[MovementSpeedController]"
	void walker() {
		}
	void runner() {
		}
	void stoper() {
		}
	#endregion

	#region "OnAlertMovments.s"
	/// <summary>
	/// Shows LookAround for OA_standDelay seconds, then switches to the run chosen in Run. Example:
	/// Run = RunNormal sets CanRun to true and Run_ID to 3.
	/// </summary>
	IEnumerator Alert_Run_Away() {
		stoper();
		int _ID = 0;
		MovementOfCharacter.TryGetValue("LookAround",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("LookAround",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue(Run.ToString(),out _ID);
		print(MovementOfCharacter.TryGetValue(Run.ToString(),out _ID));
		runner();
		SetCurrentMovement("CanRun",MovementOfCharacter.TryGetValue(Run.ToString(),out _ID),"Run_ID",_ID);
		StopCoroutine(Alert_Run_Away());
		}
	/// <summary>
	/// Cycles through look around, run for OA_runDelay seconds, then a stand step keyed "Hide". It
	/// then starts a new copy of itself, so the cycle repeats until StopAllCoroutines. "Hide" is
	/// not a key in the table, so that step sets CanStand false and Stand_ID 0.
	/// </summary>
	IEnumerator Alert_Run_Hide_Run() {
		int _ID = 0;
		MovementOfCharacter.TryGetValue("LookAround",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("LookAround",out _ID),"Stand_ID",_ID);
		stoper();
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue(Run.ToString(),out _ID);
		SetCurrentMovement("CanRun",MovementOfCharacter.TryGetValue(Run.ToString(),out _ID),"Run_ID",_ID);
		runner();
		yield return new WaitForSeconds(OA_runDelay);
		stoper();
		MovementOfCharacter.TryGetValue("Hide",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("Hide",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		StopCoroutine(Alert_Run_Hide_Run());
		StartCoroutine(Alert_Run_Hide_Run());
		}
	IEnumerator Alert_Handsup() {
		int _ID = 0;
		stoper();
		MovementOfCharacter.TryGetValue("LookAround",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("LookAround",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue("HandsUp",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("HandsUp",out _ID),"Stand_ID",_ID);
		StopCoroutine(Alert_Handsup());
		}
	/// <summary>
	/// Plays LookAround and then HandsUp, each held for OA_standDelay seconds, and ends in the
	/// Death variant chosen in the inspector.
	/// </summary>
	IEnumerator Alert_Handsup_dead() {
		int _ID = 0;
		stoper();
		MovementOfCharacter.TryGetValue("LookAround",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("LookAround",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue("HandsUp",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("HandsUp",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue(Death.ToString(),out _ID);
		SetCurrentMovement("CanDead",MovementOfCharacter.TryGetValue(Death.ToString(),out _ID),"Death_ID",_ID);
		StopCoroutine(Alert_Handsup());
		}
	/// <summary>
	/// Plays LookAround and then HandsUp, each held for OA_standDelay seconds, and ends kneeling.
	/// </summary>
	IEnumerator Alert_Handsup_Down_Up() {
		int _ID = 0;
		stoper();
		MovementOfCharacter.TryGetValue("LookAround",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("LookAround",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue("HandsUp",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("HandsUp",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue("KneelDown",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("KneelDown",out _ID),"Stand_ID",_ID);
		StopCoroutine(Alert_Handsup_Down_Up());
		}
	/// <summary>
	/// Looks around, runs for OA_runDelay seconds, then plays the hit chosen in Trigger (HitLeft
	/// gives Trigger_ID 1). After a fixed 1 second it switches to the Death variant. The resetAll
	/// inside that last step clears the CanRun flag that the trigger left set.
	/// </summary>
	IEnumerator Alert_Run_Hitting_Dead() {
		int _ID = 0;
		stoper();
		MovementOfCharacter.TryGetValue("LookAround",out _ID);
		SetCurrentMovement("CanStand",MovementOfCharacter.TryGetValue("LookAround",out _ID),"Stand_ID",_ID);
		yield return new WaitForSeconds(OA_standDelay);
		MovementOfCharacter.TryGetValue(Run.ToString(),out _ID);
		SetCurrentMovement("CanRun",MovementOfCharacter.TryGetValue(Run.ToString(),out _ID),"Run_ID",_ID);
		runner();
		yield return new WaitForSeconds(OA_runDelay);
		MovementOfCharacter.TryGetValue(Trigger.ToString(),out _ID);
		setTrigger("Trigger",_ID);
		stoper();
		yield return new WaitForSeconds(1);
		MovementOfCharacter.TryGetValue(Death.ToString(),out _ID);
		SetCurrentMovement("CanDead",MovementOfCharacter.TryGetValue(Death.ToString(),out _ID),"Death_ID",_ID);
		StopCoroutine(Alert_Run_Hitting_Dead());
		}
	#endregion

	#region "Player_Movements.s"
	/// <summary>
	/// Clears Alert and reapplies Initial_Activity. The three discussion cases do only the reset;
	/// unlike the movement helpers, they do not stop running coroutines.
	/// </summary>
	public void _BeEasy() {
		resetAll();
		Alert = false;
		switch(Initial_Activity) {
			case InitialActivity.Standing :
				_Standing();
				break;
			case InitialActivity.Walking :
				_Walking();
				break;
			case InitialActivity.Running :
				_Running();
				break;
			case InitialActivity.Walk_Discuss :
				break;
			case InitialActivity.Walk_Discus_Walk :
				break;
			case InitialActivity.Discussion :
				break;
			default: 
				break;
			}
		}
	/// <summary>
	/// Sets Alert and starts the reaction chosen in OnAlert_Activity. Calling StopAllCoroutines
	/// before each StartCoroutine keeps a single sequence running. Run_Away switches to running at
	/// once, with no look-around step.
	/// </summary>
	public void _Alerted() {
		Alert = true;
		switch(OnAlert_Activity) {
			case OnAlertActivity.Run_Away :
				_RunAway();
				break;
			case OnAlertActivity.Alert_Run_Away :
				StopAllCoroutines();
				StartCoroutine(Alert_Run_Away());
				break;
			case OnAlertActivity.Alert_Handsup :
				StopAllCoroutines();
				StartCoroutine(Alert_Handsup());
				break;
			case OnAlertActivity.Alert_HandsUp_Dead :
				StopAllCoroutines();
				StartCoroutine(Alert_Handsup_dead());
				break;
			case OnAlertActivity.Alert_Handsup_Down :
				StopAllCoroutines();
				StartCoroutine(Alert_Handsup_Down_Up());
				break;
			case OnAlertActivity.Alert_Run_Hide_Run :
				break;
			case OnAlertActivity.Alert_Run_Hitting_Dead :
				StopAllCoroutines();
				StartCoroutine(Alert_Run_Hitting_Dead());
				break;
			default:
				break;
			}
		}
	#endregion

	#region "ControlSpeed"
	[Header ("Controls")]
	public float walkSpeed;
	public float runSpeed;
	public float runDelay;
	public float walkDelay;
	public float standDelay;
	public float OA_walkDelay;
	/// <summary>
	/// Seconds each alert sequence holds a standing step; OA_runDelay is how long a run lasts
	/// before the next step.
	/// </summary>
	public float OA_standDelay;
	public float OA_runDelay;
	#endregion

	/// <summary>
	/// A wins over N when both keys are pressed in the same frame.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.A)) {
			_Alerted();
			}
		else if(Input.GetKeyDown(KeyCode.N)) {
			_BeEasy();
			}
		}
	}
