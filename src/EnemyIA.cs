using UnityEngine;
using System.Collections;

/// <summary>
/// An enemy the UFO drops: how high it stands and how it behaves once its spawn set-up ends.
/// </summary>
[System.Serializable]
public class EnemyIA : MonoBehaviour {
	public float spawnShiftY;
	public float maxSleepTime;
	public float patrolToPlayerProb;
	public bool patrolMoveable;
	public bool spawning = true;
	public bool large;
	public bool stopped;

	/// <summary>
	/// State 0 is a normal enemy, 1 a large one.
	/// </summary>
	public virtual IEnumerator SpawnConfigurationOff (int state) {
		large = state == 1;
		spawning = false;
		yield break;
	}

	public virtual void PlayerDead (int value) {
		stopped = true;
	}
}
