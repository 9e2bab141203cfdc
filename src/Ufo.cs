/*
 * Drives a flying saucer that patrols random waypoints on a NavMeshAgent and drops enemies onto
 * the floor below it while the enemy count is under maxEnemies. StartUfo launches Patrol,
 * CheckNumberOfEnemies and Rotate. CheckNumberOfEnemies sets checkingEnemies to cut the current
 * patrol leg short, then repeatedly runs MoveToSpawn, which flies to the least populated waypoint
 * and runs Spawn. Spawn grows each enemy from a tenth of its size as it lowers it to the ground,
 * pushes the player out of the landing spot, and sets State back to Patrolling when done. State is
 * the shared switch: Patrol loops only while it is Patrolling, and Spawn refuses to start while it
 * is Spawning.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ufo : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened saucer.
	/// </summary>
	public static Ufo Instance;
	
	public bool debug = false;
	public bool staticRotation = false;
	public UfoState State;
	public UfoState LastState;
	public int hits = 0;
	public int maxHits = 3;
	public Transform playerPosition;
	public NavMeshAgent agent;
	public float verticalShiftNavMeshAgent = 2;
	public float rotationSpeed;
	public float idleTime = 1;
	
	/// <summary>
	/// Exclusive upper bound for random waypoint picks; the waypoint arrays below are parallel and
	/// share one index.
	/// </summary>
	public int numberOfWaypoints;
	public GameObject[] waypoints;
	public float[] waypointsSpawnRadius;
	public float[] waypointsRadiusToCheck;
	public float[] waypointsAreaToCalculateDistribution;
	/// <summary>
	/// Stays -1 until Patrol or SelectWaypointLessPopulated first picks an index.
	/// </summary>
	public int waypointToGo = -1;
	public float speed = 2;
    public float acceleration = 4;
    /// <summary>
    /// Speed and acceleration multipliers applied to the agent while heading to a drop point; with
    /// the defaults, the fallback route in Spawn moves at 6x speed and 36x acceleration.
    /// </summary>
    public int MovingToSpawnSpeedMultiplicator = 3;
    public int MovingoSpawnAccelerationMultiplicator = 3*3;
    public int MovingAlternativeToSpawnSpeedMultiplicator = 3*2;
    public int MovingAlternativeToSpawnAccelerationMultiplicator = 6*6;
	/// <summary>
	/// Set by SpawnSpecial, and in survival mode by a random roll; makes the next spawn the large
	/// state-1 variant.
	/// </summary>
	public bool specialQueue = false;
	
	/// <summary>
	/// True while CheckNumberOfEnemies is running; it makes MoveToInertia end early and stops the
	/// check from being started twice.
	/// </summary>
	public bool checkingEnemies = false;
	public int maxEnemies = 3;
	public int enemies;
	public int enemiesToSpawn;
	
	/// <summary>
	/// Records whether the player was inside the landing spot when a spawn began; only then is the
	/// player pushed away.
	/// </summary>
	public bool initialBlocked = false;
	public bool blocked = false;
	public bool moving = false;
	public GameObject areaBlockerPrefab;
	public GameObject areaBlockerInstance;
	public bool spawning = false;
	public float radiusSpawn = 0.4f;
	public float repulsion = 0.75f;
	public float spawnTime = 1f;
	/// <summary>
	/// Smoothing time for the drop; CalculateSpawnTime scales it by how many enemies already exist.
	/// </summary>
	public float spawnTimeCalculated;
	
	public Transform[] smokePoints;
    public GameObject smokePrefab;
    private GameObject smokeInstance;
	
	public GameObject[] enemiesPrefab;
	/// <summary>
	/// Turned into running totals in place by SortFrequencies; enemiesTotalFreq holds the original
	/// sum.
	/// </summary>
	public float[] enemiesFrequencies;
	public float enemiesTotalFreq;
	
	public GameObject spawnInstance;
	
	public virtual void Awake () {
		Instance = this;
		agent = GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
		// Requires an active player object named after the selected player plus "(Clone)" to
		// exist, or reading .transform fails.
		playerPosition = GameObject.Find(GameManager.Instance.selectedPlayer.name + "(Clone)").transform;
		enemiesTotalFreq = SortFrequencies(enemiesFrequencies);
		enemiesToSpawn = maxEnemies - enemies;
		spawnTimeCalculated = spawnTime;
		// Unless the rotation is static, the agent stops steering the rotation so Rotate can spin
		// the saucer freely.
		if (!staticRotation) agent.updateRotation = false;
	}
	
	#region StartUFO, Rotate, SetNewEnemiesFrequencies, SortFrequencies, SelectRandomItem, SetHits 
	public virtual IEnumerator StartUfo () {
		StartCoroutine(Patrol());
		// The half-second delay comes before counting enemies, so enemies placed in that time are
		// included.
		yield return new WaitForSeconds(0.5f);
		enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
		StartCoroutine(CheckNumberOfEnemies());
		StartCoroutine(Rotate());
	}
	
	public virtual IEnumerator Rotate () {
		while (!staticRotation){
			transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);
			yield return null;
		}
	}
	
	public virtual void SetNewEnemiesFrecuencies(UnityScript.Lang.Array newEnemiesFrecuencies) {
		// Replaces the weights and rebuilds the running totals, so later picks use the new
		// distribution.
		enemiesFrequencies = (float[])newEnemiesFrecuencies.ToBuiltin(typeof(float));
		enemiesTotalFreq = SortFrequencies (enemiesFrequencies);
	}
	
	/// <summary>
	/// Converts the weights into running totals in place and returns their sum, e.g. {2, 1, 1}
	/// becomes {2, 3, 4} and returns 4. Calling it twice on one array accumulates again.
	/// </summary>
	public virtual float SortFrequencies (float[] frequencies) {
		float totalFrecuencies = 0.0f;
		for (int i = 0; i < frequencies.Length; i++) {
			totalFrecuencies += frequencies[i];
		}
		float previousFrequency = 0;
		for (int i = 0; i < frequencies.Length; i++){
			frequencies[i] = frequencies[i] + previousFrequency;
			previousFrequency = frequencies[i];
		}
		return totalFrecuencies;
	}

	
	/// <summary>
	/// Picks a float in [0, total] and returns the first index whose running total reaches it; with
	/// {2, 3, 4}, a roll of 2.5 gives index 1, so each index is chosen in proportion to its
	/// original weight.
	/// </summary>
	public virtual int SelectRandomItem (float[] frequencies, float totalFrecuencies) {
		float randomSelection = Random.Range(0, totalFrecuencies);
		int randomIndex = -1;
		for (int i = 0; i < frequencies.Length; i++){
			if (randomSelection <= frequencies[i]){
				randomIndex = i;
				break;
			}
		}
		return randomIndex;
	}
	
	/// <summary>
	/// Sets the hit count and makes sure each of the first number smoke points has a smoke effect;
	/// points that already hold one are skipped, so repeated calls add none. number must not exceed
	/// smokePoints.Length.
	/// </summary>
	public virtual void SetHits(int number) {
		hits = number;
		for (int i = 0; i < number; i++) {
        	if (smokePoints[i].FindChild ("smokeBoss(Clone)") == null) {
        		smokeInstance = (GameObject) Instantiate (smokePrefab, smokePoints[i].position, smokePoints[i].rotation);
        		smokeInstance.transform.parent = smokePoints[i];
        	}
        }
	}
	
	public virtual void Hit() {
		hits += 1;
		// The cinematic starts only on the exact hit that reaches maxHits, and not if the player
		// is dead.
		if (hits == maxHits && TCR_Animator.Instance.State != CharacterState.Dead) StageManager.Instance.StartCoroutine(StageManager.Instance.StartBossCinematic());
		// Every hit queues a large enemy for the next spawn.
		SpawnSpecial();
	}
	#endregion

	public virtual void Idle () {
	}
	
	#region Spawn
	/// <summary>
	/// state 0 drops a normal enemy at scale 1; any other value drops a large one at scale 2.5, set
	/// 2.5 times higher.
	/// </summary>
	public virtual IEnumerator Spawn (GameObject prefabToSpawn, int state) {
		RaycastHit hit;
		float downSpeed = 0f;
		float scaleSpeed = 0f;
		// Runs before the guard below, so even a refused call updates spawnTimeCalculated.
		CalculateSpawnTime();
		// Blocks a second concurrent drop; the fallback path below sets a different state first,
		// so the recursive call gets past this check.
		if (State == UfoState.Spawning) yield break;
        State = UfoState.Spawning;
		
		// When the ground under the saucer has any of these tags and a Scenario floor lies within
		// 10 units below, the enemy is dropped here. For any other result, or no hit within 10
		// units, the saucer moves to another waypoint and calls itself again.
		if (Physics.Raycast (transform.position, -transform.up, out hit, 10f)) {
            if (hit.collider.tag == "Enemy" ||
            	hit.collider.tag == "Scenario" ||
            	hit.collider.tag == "Item" ||
            	hit.collider.tag == "Weapon" ||
            	hit.collider.tag == "WeaponStrange") {
            	// The second cast is limited to the Scenario layer, so the landing point is the
            	// floor even when the first hit was an item or enemy.
            	if (Physics.Raycast (transform.position, -transform.up, out hit, 10f, CalculateLayerMask ("Scenario"))){
            		areaBlockerInstance = (GameObject) Instantiate (areaBlockerPrefab, hit.point, Quaternion.identity);
            		((CapsuleCollider) areaBlockerInstance.GetComponent(typeof(CapsuleCollider))).radius = radiusSpawn;
                	// The enemy starts half a unit below the saucer at a tenth of its size, facing
                	// -Z.
                	spawnInstance = (GameObject) Instantiate (prefabToSpawn, transform.position - transform.up*0.5f, Quaternion.LookRotation (new Vector3 (0f, 0f, -1f)));
					spawnInstance.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                	float spawnShiftY = ((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).spawnShiftY;
                	Collider[] colliders = Physics.OverlapSphere (hit.point, radiusSpawn*1.1f, CalculateLayerMask ("Player"));
                	// The sphere is slightly larger than the blocker's radius, so a player
                	// touching the edge also counts.
                	if (colliders.Length > 0) initialBlocked = true;
                	spawning = true;
                	float spawnStartTime = Time.time;
                	while (spawning) {
                		if (colliders.Length == 0) blocked = false;
                		else blocked = true;
						if (initialBlocked && blocked) {
							// The overlap is refreshed only in this branch; once it is empty,
							// blocked clears and the pushing stops for the rest of the drop.
							colliders = Physics.OverlapSphere (hit.point, radiusSpawn*1.1f, CalculateLayerMask ("Player"));
							foreach (Collider collider in colliders) {
								Vector3 moveVector = playerPosition.position - hit.point;
								moveVector.y = 0;
								moveVector = Vector3.Normalize(moveVector);
								// The push is horizontal, away from the landing point, at
								// repulsion units per second, applied once for each overlapping
								// collider.
								moveVector *= repulsion;
								if (TCR_Animator.Instance.State != CharacterState.Falling) TCR_Controller.CharacterController.Move(moveVector * Time.deltaTime);
							}
						}
                		if (state == 0) {
                			// SmoothDamp eases the height toward floor plus spawnShiftY; downSpeed
                			// and scaleSpeed carry the damping velocity between frames.
                			float positionY = Mathf.SmoothDamp(spawnInstance.transform.position.y, hit.point.y + spawnShiftY, ref downSpeed, spawnTimeCalculated);
                			spawnInstance.transform.position = new Vector3(spawnInstance.transform.position.x, positionY, spawnInstance.transform.position.z);
                			float scaleX = Mathf.SmoothDamp(spawnInstance.transform.localScale.x, 1, ref scaleSpeed, spawnTimeCalculated);
                			spawnInstance.transform.localScale = new Vector3(scaleX, spawnInstance.transform.localScale.y, spawnInstance.transform.localScale.z);
                		} else {
                			float positionY = Mathf.SmoothDamp(spawnInstance.transform.position.y, hit.point.y + spawnShiftY*2.5f, ref downSpeed, spawnTimeCalculated);
                			spawnInstance.transform.position = new Vector3(spawnInstance.transform.position.x, positionY, spawnInstance.transform.position.z);
                			float scaleX = Mathf.SmoothDamp(spawnInstance.transform.localScale.x, 2.5f, ref scaleSpeed, spawnTimeCalculated);
                			spawnInstance.transform.localScale = new Vector3(scaleX, spawnInstance.transform.localScale.y, spawnInstance.transform.localScale.z);
                		}
                		// Only x is damped, so y and then z are copied from it to keep the scale
                		// uniform.
                		Vector3 uniformScale = spawnInstance.transform.localScale;
                		uniformScale.y = uniformScale.x;
                		spawnInstance.transform.localScale = uniformScale;
                		uniformScale = spawnInstance.transform.localScale;
                		uniformScale.z = uniformScale.x;
                		spawnInstance.transform.localScale = uniformScale;
                		
                		// Ends when the height is within 0.01 of the state's target, or after four
                		// times the spawn time as a fallback.
                		if (Approximately(spawnInstance.transform.position.y, hit.point.y + (state == 0 ? spawnShiftY : spawnShiftY*2.5f)) || Time.time - spawnStartTime > spawnTimeCalculated*4) {
                			// Snaps to the exact target height and scale, because the loop can end
                			// up to 0.01 away or on the timeout.
                			Destroy (areaBlockerInstance);
                			initialBlocked = false;
                			blocked = false;
                			if (state == 0) {
                				Vector3 finalPosition = spawnInstance.transform.position;
                				finalPosition.y = hit.point.y + spawnShiftY;
                				spawnInstance.transform.position = finalPosition;
                				spawnInstance.transform.localScale = new Vector3(1f, 1f, 1f);
                				((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).StartCoroutine(((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).SpawnConfigurationOff(0));
                				// Survival mode makes normal enemies more active: shorter sleep, a
                				// higher chance of heading to the player, and movable patrols.
                				if (GameManager.Instance.survivalMode) {
                					((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).maxSleepTime = 0.1f;
                					((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).patrolToPlayerProb = 0.8f;
                					((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).patrolMoveable = true;
                				}
                			} else {
                				Vector3 finalPosition = spawnInstance.transform.position;
                				finalPosition.y = hit.point.y + spawnShiftY*2.5f;
                				spawnInstance.transform.position = finalPosition;
                				spawnInstance.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
                				((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).StartCoroutine(((EnemyIA) spawnInstance.GetComponent(typeof(EnemyIA))).SpawnConfigurationOff(1));
                			}
                			spawnInstance = null;
                			// Counts the new enemy and updates how many are still missing before
                			// returning to patrol.
                			enemies += 1;
                			enemiesToSpawn = maxEnemies - enemies;
                			spawning = false;
                			State = UfoState.Patrolling;
                		}
                		yield return null;
                	}
                	yield break;
                }
            }
		}
		State = UfoState.MovingAlternativeToSpawn;
		agent.speed = speed * MovingAlternativeToSpawnSpeedMultiplicator;
		agent.acceleration = acceleration * MovingAlternativeToSpawnAccelerationMultiplicator;
		// Picks a new spot from the least populated waypoint, then restores the normal speed
		// before trying again.
		waypointToGo = SelectWaypointLessPopulated();
		yield return StartCoroutine(MoveTo(PositionPlusRandom2D(waypoints[waypointToGo].transform.position, waypointsSpawnRadius[waypointToGo]), 2));
		agent.speed = speed;
		agent.acceleration = acceleration;
		yield return StartCoroutine(Spawn(prefabToSpawn, state));
	}
	#endregion

	#region Patrol
	public virtual IEnumerator Patrol () {
		State = UfoState.Patrolling;
		// Ends when another coroutine changes State or debug is on; each leg goes to a random
		// waypoint.
		while (State == UfoState.Patrolling && !debug) {
			waypointToGo = Random.Range(0, numberOfWaypoints);
			yield return StartCoroutine(MoveToInertia(PositionPlusRandom2D(waypoints[waypointToGo].transform.position, waypointsSpawnRadius[waypointToGo]), 2));
		}
	}
	#endregion
	
	#region MoveTo
	public virtual IEnumerator MoveToSpawn (GameObject prefab, int state) {
		State = UfoState.MovingToSpawn;
		agent.speed = speed * MovingToSpawnSpeedMultiplicator;
		agent.acceleration = acceleration * MovingoSpawnAccelerationMultiplicator;
		// The large variant rerolls the prefab while it is "enemy10", one frame per try.
		while (prefab.name == "enemy10" && state == 1) {
			prefab = enemiesPrefab[SelectRandomItem(enemiesFrequencies, enemiesTotalFreq)];
			yield return null;
		}
		waypointToGo = SelectWaypointLessPopulated();
		yield return StartCoroutine(MoveTo(PositionPlusRandom2D(waypoints[waypointToGo].transform.position, waypointsSpawnRadius[waypointToGo]), 2));
		yield return StartCoroutine(Spawn(prefab, state));
		agent.speed = speed;
		agent.acceleration = acceleration;
	}
	
	public virtual IEnumerator MoveTo (Vector3 position, float verticalShift) {
		moving = true;
		// SetDestination returns a bool, so this yield only waits one frame before polling.
		yield return agent.SetDestination(position + (Vector3.up * verticalShift));
		// Finishes once the agent has no path, meaning it arrived or has nothing to follow.
		while (moving) {
			if (!agent.hasPath) moving = false;
			yield return false;
		}
	}
	
	public virtual IEnumerator MoveToInertia (Vector3 position, float verticalShift) {
		moving = true;
		yield return agent.SetDestination(position + (Vector3.up * verticalShift));
		// Ends within half a unit of the target, or at once when an enemy check begins.
		while (moving && !checkingEnemies) {
			if (agent.remainingDistance < 0.5f) moving = false;
			yield return false;
		}
	}
	#endregion
	
	#region PositionPlusRandom2D
	/// <summary>
	/// Returns a random point inside a disc of the given radius around the position in the XZ
	/// plane; y stays 0, and callers add height through verticalShift.
	/// </summary>
	public virtual Vector3 PositionPlusRandom2D (Vector3 position, float range) {
		var randomPosition2D = Random.insideUnitCircle * range;
		var pos = new Vector3 ();
		pos.x = position.x + randomPosition2D.x;
		pos.z = position.z + randomPosition2D.y;
		return pos;
	}
	#endregion 
	
	#region CheckNumberOfEnemies
	public virtual IEnumerator CheckNumberOfEnemies () {
		if (debug) yield break;
		enemiesToSpawn = maxEnemies - enemies;
		if (checkingEnemies) yield break;
		
		if (State == UfoState.Patrolling) {
			checkingEnemies = true;			
			// Waiting one frame lets the running MoveToInertia see checkingEnemies and exit before
			// the agent is stopped and cleared.
			yield return null;
			agent.Stop();
			agent.ResetPath();
			agent.velocity = Vector3.zero;
			// Repeats until the enemy count reaches maxEnemies and no special spawn is queued.
			while (enemies < maxEnemies || specialQueue) {
				if (GameManager.Instance.survivalMode) {
					// In survival mode, each pass has a 10% chance of queuing a large enemy.
					float roll = Random.value;
					if(roll <= 0.1f) specialQueue = true;
				}
				if (specialQueue) {
					if (State != UfoState.Spawning || State != UfoState.MovingToSpawn) {
						yield return StartCoroutine(MoveToSpawn(enemiesPrefab[SelectRandomItem(enemiesFrequencies, enemiesTotalFreq)], 1));
						specialQueue = false;
					}
				} else if (State != UfoState.Spawning || State != UfoState.MovingToSpawn)
					yield return StartCoroutine(MoveToSpawn(enemiesPrefab[SelectRandomItem(enemiesFrequencies, enemiesTotalFreq)], 0));
				yield return null;
			}
		}
		// Reached both after spawning and when the saucer was not patrolling; in either case a new
		// Patrol starts.
		checkingEnemies = false;
		StartCoroutine(Patrol());
	}
	#endregion
	
	
	#region Specific functions
	public virtual void SpawnSpecial () {
		specialQueue = true;
	}
	
	public virtual void CalculateSpawnTime () {
		// Fewer enemies give faster drops, e.g. spawnTime 1 with 1 of 3 enemies gives 0.333; with
		// no enemies the result is 0, which is raised to 0.1.
		spawnTimeCalculated = spawnTime * ((float)enemies/maxEnemies);
		if (spawnTimeCalculated < 0.1f) spawnTimeCalculated = 0.1f;
	}
	
	/// <summary>
	/// Visits every waypoint once, starting at a random one and wrapping past the end, and returns
	/// the one with the lowest enemy count per area.
	/// </summary>
	public virtual int SelectWaypointLessPopulated () {
		int waypointToGo = 0;
		float minimumDensity = maxEnemies;
		int sequence = Random.Range(0, numberOfWaypoints);
		for (int i = 0; i < waypoints.Length; i++) {
			if (sequence >= waypoints.Length) sequence -= waypoints.Length;
			Collider[] colliders = Physics.OverlapSphere(waypoints[sequence].transform.position, waypointsRadiusToCheck[sequence], CalculateLayerMask("Enemy"));
			float value = colliders.Length;
			// An empty waypoint counts as a tiny nonzero value, so among empty waypoints the
			// largest area still wins.
			if (value == 0) value = 0.000001f;
			// With counts {2, 0} and areas {4, 5}, the densities are 0.5 and 0.0000002, so index 1
			// wins. The strict comparison keeps the first waypoint visited on a tie, and the
			// method returns 0 if none is below maxEnemies.
			if (value/waypointsAreaToCalculateDistribution[sequence] < minimumDensity) {
				minimumDensity = value/waypointsAreaToCalculateDistribution[sequence];
				waypointToGo = sequence;
			}
			sequence += 1;
		}
		return waypointToGo;
	}
	
	public virtual int CalculateLayerMask (string name) {
		// Builds a mask with only the named layer's bit set.
		return 1 << LayerMask.NameToLayer(name);
	}
	
	public virtual bool Approximately (float x, float y) {
		// True when the absolute difference is under 0.01.
		return (x <= y ? y - x : x - y) < .01f;
	}
	#endregion
}
