/*
 * Runs one non-player character in three modes (posed in place, patrolling a waypoint loop, or
 * chasing the player) by switching between NavMeshAgent steering and a kinematic Rigidbody, with
 * legacy Animation cross-fades. Start chooses pose or patrol from the waypoint count and launches
 * an endless attack loop. Update waits for the tagged player, starts a chase when the player comes
 * within rangeDistance, and hands each frame to Track or Patrol. Track sets isReached on arrival,
 * and the attack loop strikes only while it is set. Hits and weapon contact make the chase
 * permanent; zero health starts the death sequence, which reports to the parent LevelHandler.
 */
using UnityEngine;
using System.Collections;
using Opsive.ThirdPersonController;
using GameAnalyticsSDK;
using UnityEngine.UI;

public class NeighbourAI : MonoBehaviour
{
	/// <summary>
	/// When true, the character chases the player every frame whatever the distance; hits and
	/// weapon contact set it and nothing here clears it.
	/// </summary>
	public bool isAlwaysTracking;
	/// <summary>
	/// Turns the first proximity-triggered chase into a permanent one by also setting
	/// isAlwaysTracking.
	/// </summary>
	public bool isAlwaysFollowAfterTracking;
	public bool hasWeapon;
	public bool isLevelFailWhenCaught;
	/// <summary>
	/// Makes Patrol wait atTargetWaitTime seconds at each waypoint before heading for the next.
	/// </summary>
	public bool isDelayedRequired;
	public bool isTalking;
	public bool isOpeningLocker;
	public bool isKickDownward;
	public bool isLyingHurt;
	public bool isWavingHands;
	public bool isSitting;
	public int cureentPictureID;
	/// <summary>
	/// Two or more entries make Start begin patrolling; fewer leave the character posed in place
	/// with a kinematic body.
	/// </summary>
	public Transform[] patrolWayPoints;
	public float patrolSpeed = 2f;
	public float atTargetWaitTime = 3f;
	public GameObject player;


	public float rangeDistance = 3f;
	public float hitDelayTime = 2f;
	public int currentHealth = 100;
	public int currentHittingPower = 10;

	private NavMeshAgent nav;
	private Animation ani;
	private Rigidbody rigidBody;

	private float chaseTimer;
	private float waitAtTargetTimer;


	private int wayPointIndex;
	/// <summary>
	/// Flags shared by Update, Track, Patrol and the attack coroutines; isReached means the agent
	/// has stopped next to the player, and only then can a strike start.
	/// </summary>
	public bool isPatrolling, isStartTracking, isDied, isGotHit, isReached, isHitting;
	private int totalHealth;

	private RigidbodyCharacterController mPlayerController;

	/// <summary>
	/// Built once in Start with a random length between hitDelayTime and 1.5 times it, e.g. 2 to 3
	/// seconds for the default 2, and reused by every pass of the attack loop.
	/// </summary>
	private WaitForSeconds attackingDelayTime;
	private bool isGotSuperPower;

	void Start()
	{
		nav = GetComponent<NavMeshAgent>();		
		ani = GetComponent<Animation>();
		rigidBody = GetComponent<Rigidbody>();
		totalHealth = currentHealth;

		// A single waypoint counts as no route here, so such a character stays posed.
		if (patrolWayPoints.Length > 1)
		{
			nav.enabled = true;
			nav.stoppingDistance = 0f;
			isPatrolling = true;
			InitAgent ();
		} 
		else
		{
			rigidBody.isKinematic = true;
			// The random delay of up to 1.5 s staggers the pose animations of several posed
			// characters.
			StartCoroutine(playPoseAfterDelay (Random.Range(0f, 1.5f)));
		}

		attackingDelayTime = new WaitForSeconds(Random.Range(hitDelayTime, hitDelayTime * 1.5f));

		if (hasWeapon)
		{
			currentHittingPower = 20;
			// Armed characters stop 2.5 units from their target and unarmed ones 1; Update and
			// Track reapply the same pair whenever a chase starts or ends.
			nav.stoppingDistance = 2.5f;
			StartCoroutine (HittingToPlayerWithWeapon ());
		} 
		else
		{
			nav.stoppingDistance = 1f;
			currentHittingPower = 10;
			StartCoroutine (HittingToPlayerWithoutWeapon ());
		}


		if (player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player");
			if (player != null)
			{
				mPlayerController = player.transform.GetComponent<RigidbodyCharacterController>();
			}	
		}

		// Without a tagged Player yet, Update starts the chase once it finds one.
		if (isAlwaysTracking && player != null)
		{
			patrolSpeed = 2f;
			ani.CrossFade ("run");
			nav.enabled = true;
			nav.destination = player.transform.position;
		}
	}

	IEnumerator playPoseAfterDelay(float sec)
	{
		ani.CrossFade("idle");
		yield return new WaitForSeconds (sec);

		// Pose flags are tested in this order, so the first true one wins and idle is the
		// fallback.
		if (isTalking)
		{
			ani.CrossFade("talking");
		}
		else if (isSitting)
		{
			// Picks sitting01 or sitting02: an even random number gives 1 and an odd one gives 2.
			ani.CrossFade("sitting0" + (Random.Range(0, 10000) % 2 + 1));
		}
		else if (isOpeningLocker)
		{
			ani.CrossFade("LockerOpening");
		}
		else if (isKickDownward)
		{
			ani.CrossFade("KickDownward");
		}
		else if (isLyingHurt)
		{
			ani.CrossFade("LyingHurt");
		}
		else if (isWavingHands)
		{
			ani.CrossFade("WavingHands");
		}
		else
		{
			ani.CrossFade ("idle");
		}
	}

	void Update()
	{
		// Until the tagged player and its RigidbodyCharacterController are found, each frame only
		// searches again and does nothing else.
		if (mPlayerController == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player");
			if (player != null)
			{
				mPlayerController = player.transform.GetComponent<RigidbodyCharacterController>();
			}	
			return;
		}

		if (isDied)
		{
			return;
		}

		// Proximity starts a chase only once; isStartTracking blocks re-entry until Track clears
		// it after the player gets away.
		if (!isDied && !isAlwaysTracking && !isStartTracking && Vector3.Distance (player.transform.position, transform.position) < rangeDistance)
		{
			isPatrolling = false;
			isStartTracking = true;
			isReached = false;

			if (isAlwaysFollowAfterTracking)
			{
				isAlwaysTracking = true;
			}

			if (hasWeapon)
			{
				nav.stoppingDistance = 2.5f;
			}
			else
			{
				nav.stoppingDistance = 1f;
			}

			WalkOrRun(true);
		}

		if(isLevelFailWhenCaught && !isDied)
		{
			if (isStartTracking || isAlwaysTracking)
			{
				StartCoroutine (showLevelFailed ());
			}
		}

		if (!isDied)
		{
			if(isStartTracking || isAlwaysTracking)
			{
				// A dead player stops Track from taking the frame, so control falls through to the
				// patrol check.
				if(player.GetComponent<CharacterHealth>().IsAlive())
				{
					Track ();
					return;
				}
			}
		}	

		// Patrol runs only while the player is alive; otherwise the character keeps whatever state
		// it already had.
		if (!isDied && isPatrolling && player.GetComponent<CharacterHealth>().IsAlive())
		{
			Patrol ();
		}
	}

	void Track()
	{
		// Faces the player every frame of a chase, including while standing next to them.
		transform.LookAt (player.transform);		

		// After arrival the agent is off, so this branch only watches distances: beyond
		// rangeDistance the chase ends and patrol resumes; beyond stoppingDistance plus 0.1 the
		// next frame chases again.
		if (isReached)
		{
			if (!isAlwaysTracking && Vector3.Distance (player.transform.position, transform.position) > rangeDistance)
			{
				isStartTracking = false;
				isReached = false;
				isPatrolling = true;
				Debug.Log("Patrol:" + isPatrolling);
				if (hasWeapon)
				{
					nav.stoppingDistance = 2.5f;
				}
				else
				{
					nav.stoppingDistance = 1f;
				}

				InitAgent ();
			}
			else if (Vector3.Distance (player.transform.position, transform.position) > nav.stoppingDistance + 0.1f)
			{
				isReached = false;
			}

			return;
		}

		nav.enabled = true;
		// Moving needs a non-kinematic body; arrival below makes it kinematic again.
		rigidBody.isKinematic = false;

		nav.destination = player.transform.position;

		// The chase goes on while the player stays within rangeDistance.
		if (!isAlwaysTracking && Vector3.Distance (player.transform.position, transform.position) > rangeDistance)
		{
			isStartTracking = false;
			isReached = false;
			isPatrolling = true;

			if (hasWeapon)
			{
				nav.stoppingDistance = 2.5f;
			}
			else
			{
				nav.stoppingDistance = 1f;
			}

			InitAgent ();
			return;
		}
		else
		{
			nav.destination = player.transform.position;

			// Still farther than stoppingDistance: keep running, and restart the run clip if
			// another one replaced it, such as an attack.
			if (nav.remainingDistance > nav.stoppingDistance)
			{
				if (!ani.IsPlaying ("run") && !ani.IsPlaying ("walking"))
				{
					WalkOrRun (true);
				}

				isReached = false;
				return;
			}
		}
		

		// On arrival, idle, a disabled agent and a kinematic body pin the character in place, and
		// isReached lets the attack loop strike.
		if (!ani.IsPlaying("idle") && !isReached)
		{
			isReached = true;
			ani.CrossFade ("idle");
			nav.enabled = false;
			rigidBody.isKinematic = true;
		}
	}

	void Patrol()
	{
		if (!nav.enabled) 
		{
			nav.enabled = true;
		}

		// Faces the current waypoint; the index wraps with the modulo below.
		transform.LookAt(patrolWayPoints[wayPointIndex]);

		if (nav.remainingDistance > nav.stoppingDistance)
		{
			rigidBody.isKinematic = false;
			if (!ani.IsPlaying("run") && !ani.IsPlaying("walking"))
			{
				WalkOrRun(false);
			}
			return;
		}
		
		// At the waypoint the agent is switched off so the character halts; SetNextTarget turns it
		// back on.
		if (!ani.IsPlaying("idle"))
		{
			ani.CrossFade("idle");
			nav.enabled = false;
			rigidBody.isKinematic = true;
		}
		
		if (isDelayedRequired)
		{
			waitAtTargetTimer += Time.deltaTime;
			
			if (waitAtTargetTimer <= atTargetWaitTime)
			{
				return;
			}
			else
			{
				waitAtTargetTimer = 0f;
			}
		}

		// Example with three waypoints: index 2 becomes (2 + 1) % 3 = 0, so the route loops
		// endlessly.
		wayPointIndex = (wayPointIndex + 1) % patrolWayPoints.Length;
		
		SetNextTarget();
	}
	
	void InitAgent()
	{
		// With no waypoints there is nothing to patrol: the neighbour stops where it is.
		if (patrolWayPoints.Length == 0)
		{
			isPatrolling = false;
			nav.enabled = false;
			rigidBody.isKinematic = true;
			ani.CrossFade ("idle");
			return;
		}
		// WalkOrRun(false) right after this resets the speed to the walking value of 1.25.
		nav.speed = patrolSpeed;
		SetNextTarget();	
		WalkOrRun (false);
	}
	
	void SetNextTarget()
	{
		nav.enabled = true;
		nav.destination = patrolWayPoints[wayPointIndex].position;
	}

	/// <summary>
	/// Also overwrites the public patrolSpeed, so it ends at 2 or 1.25 whatever value the inspector
	/// set.
	/// </summary>
	void WalkOrRun(bool isRun)
	{
		nav.enabled = true;
		rigidBody.isKinematic = false;
		
		if (isRun)
		{
			patrolSpeed = 2f;
			ani.CrossFade ("run");
		}
		else
		{
			patrolSpeed = 1.25f;
			ani.CrossFade ("walking");
		}
		
		nav.speed = patrolSpeed;		
	}

	void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			// Counts only when one of this character's Weapon-tagged colliders touches the player
			// during an attack clip; the chase then becomes permanent.
			if (contact.thisCollider.tag == "Weapon" && collision.transform.tag == "Player")
			{
				if (ani.IsPlaying ("punch") || ani.IsPlaying ("kick") || ani.IsPlaying ("kicking01") || ani.IsPlaying ("kicking02") || ani.IsPlaying ("sword01") || ani.IsPlaying ("sword02"))
				{
					isAlwaysTracking = true;
					break;
				}
			}
		}

		// A Weapon-tagged object that hits the character is destroyed and also makes the chase
		// permanent.
		if (collision.transform.tag == "Weapon")
		{
			Destroy (collision.gameObject);
			isAlwaysTracking = true;
		}
	}

	public void gotHit(int healthReduce, bool isDefend)
	{
		if (isDied)
		{
			return;
		}

		// Any hit, even one that is dodged, makes the character chase for good.
		isAlwaysTracking = true;
		
		// When defending, an odd random number (about half the time) plays a dodge and the hit
		// does no damage.
		if (Random.Range(0, 10000) % 2 == 1 && isDefend)
		{
			ani.CrossFade ("dodge");
		}
		else
		{
			ani.CrossFade ("gotHit");
			
			currentHealth -= healthReduce;
			
			// Example: with 100 health and 10-point hits, the tenth hit kills; isDied then makes
			// later calls return at once.
			if (currentHealth <= 0)
			{
				isDied = true;
				GetComponent<BoxCollider> ().enabled = false;

				showDeathAnimation (isDefend);
			}
		}
	}

	void showDeathAnimation(bool pIsDefend)
	{
		ani.CrossFade ("death");

		StartCoroutine (DisableNavigation ());
	}

	IEnumerator DisableNavigation()
	{
		// Waits 1.2 s so the death clip plays before the body is frozen and the level is told.
		yield return new WaitForSeconds (1.2f);

		rigidBody.useGravity = false;
		rigidBody.isKinematic = true;
		GetComponent<BoxCollider> ().enabled = false;
		// The character must be a child of an object that carries a LevelHandler.
		gameObject.transform.parent.GetComponent<LevelHandler> ().TargetDied ();
		nav.enabled = false;
	}

	IEnumerator HittingToPlayerWithWeapon()
	{
		// Each pass waits, may strike, then starts a new copy of itself, so the loop runs for the
		// object's whole lifetime.
		yield return attackingDelayTime;

		isHitting = false;
		// Once the player is dead, the character drops the chase and returns to patrol.
		if (mPlayerController !=null && !player.GetComponent<CharacterHealth>().IsAlive())
		{
			isStartTracking = false;
			isReached = false;
			isPatrolling = true;
			isHitting = false;
		}
		else if (isReached && !isDied && !isGotHit)
		{
			isHitting = true;
			if (Random.Range(0, 10000) % 2 == 1)
			{
				// Two coin flips choose among sword01, sword02, kicking01 and kicking02.
				ani.CrossFade ("sword0" + (Random.Range(0, 1000) % 2 + 1));
			}
			else
			{
				ani.CrossFade ("kicking0" + (Random.Range(0, 1000) % 2 + 1));
			}
		}

		StartCoroutine (HittingToPlayerWithWeapon ());
	}

	IEnumerator HittingToPlayerWithoutWeapon()
	{
		yield return attackingDelayTime;

		isHitting = false;
		// Same loop as the armed version, choosing between punch and kick.
		if (mPlayerController != null && !player.GetComponent<CharacterHealth>().IsAlive())
		{
			isStartTracking = false;
			isReached = false;
			isPatrolling = true;
			isHitting = false;
		}
		else if (isReached && !isDied && !isGotHit)
		{
			isHitting = true;
			if (Random.Range(0, 10000) % 2 == 1)
			{
				ani.CrossFade ("punch");
			}
			else
			{
				ani.CrossFade ("kick");
			}
		}
		StartCoroutine (HittingToPlayerWithoutWeapon ());
	}

	IEnumerator showLevelFailed()
	{
		yield return new WaitForSeconds(0.5f);
		// Waits half a second, then asks the gameplay handler to show the level-failed dialog.
		Gameplay_Script_Handler._instance.level_fail_dailoug ();
	}
}
