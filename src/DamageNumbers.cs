using UnityEngine;
using System.Collections;

/// <summary>
/// A mark shown above a target, here the damage done.
/// </summary>
[System.Serializable]
public class DamageNumbers : MonoBehaviour {
	public Transform target;
	public float value;
	public float height = 1;

	/// <summary>
	/// Shows value above the target, rises at speed for time seconds, then removes its object.
	/// </summary>
	public virtual IEnumerator Up (float value, float speed, float time) {
		this.value = value;
		Vector3 start = target.position + Vector3.up * height;
		for (float t = 0; t < time; t += Time.deltaTime) {
			transform.position = start + Vector3.up * speed * t;
			yield return null;
		}
		Destroy(gameObject);
	}
}
