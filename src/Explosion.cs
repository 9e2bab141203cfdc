using UnityEngine;
using System.Collections;

[System.Serializable]
public class Explosion : MonoBehaviour {
	public float duration = 1;

	/// <summary>
	/// Plays for its duration, then removes its object.
	/// </summary>
	public virtual IEnumerator Explode (float damage, float force) {
		yield return new WaitForSeconds(duration);
		Destroy(gameObject);
	}
}
