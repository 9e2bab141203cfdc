using UnityEngine;
using System.Collections;

/// <summary>
/// What a character, a plane, the UFO or the camera does in a cinematic: bubbles, turns, moves and
/// faces.
/// </summary>
[System.Serializable]
public class CinematicActions : MonoBehaviour {
	public bool rotating;
	public GameObject enemyBubblePrefab;
	public GameObject enemyBubbleInstance;
	public int face;
	// Counts the turns started, so a turn stops holding once a newer one begins.
	private int turns;

	/// <summary>
	/// Raises a bubble of that kind over the character and keeps it in enemyBubbleInstance.
	/// </summary>
	public virtual void EnemyBubbleUp (int kind, float speed, float time) {
		enemyBubbleInstance = (GameObject)Instantiate(enemyBubblePrefab, transform.position, Quaternion.identity);
		EnemyBubble bubble = (EnemyBubble)enemyBubbleInstance.GetComponent(typeof(EnemyBubble));
		bubble.target = transform;
		bubble.StartCoroutine(bubble.Up(kind, speed, time));
	}

	/// <summary>
	/// Turns by angle degrees about y over time seconds, and holds there while rotating is set.
	/// </summary>
	public virtual IEnumerator ApplyStaticRotation (float angle, float time) {
		return ApplyStaticRotation2(transform.eulerAngles.y + angle, time);
	}

	/// <summary>
	/// Turns to the yaw angle over time seconds, and holds there while rotating is set.
	/// </summary>
	public virtual IEnumerator ApplyStaticRotation2 (float angle, float time) {
		rotating = true;
		int turn = ++turns;
		Quaternion from = transform.rotation;
		Quaternion to = Quaternion.Euler(transform.eulerAngles.x, angle, transform.eulerAngles.z);
		for (float t = Time.deltaTime; rotating && turn == turns; t += Time.deltaTime) {
			transform.rotation = Quaternion.Slerp(from, to, t / time);
			yield return null;
		}
	}

	public virtual IEnumerator MoveCharacterTo (Vector3 point, float time) {
		return Move(point, transform.eulerAngles, time, false);
	}

	public virtual IEnumerator MoveCharacterTo2 (Vector3 point, float time) {
		return Move(point, transform.eulerAngles, time, false);
	}

	public virtual IEnumerator MovePlane (Vector3 point, Vector3 euler, float time) {
		return Move(point, euler, time, true);
	}

	public virtual IEnumerator MovePlane2 (Vector3 point, Vector3 euler, float time) {
		return Move(point, euler, time, true);
	}

	public virtual IEnumerator MoveCamera (Vector3 point, Vector3 euler, float time) {
		return Move(point, euler, time, true);
	}

	/// <summary>
	/// Flies to the point at speed, gaining acceleration each second and spinning spin degrees a
	/// second about its y axis.
	/// </summary>
	public virtual IEnumerator MoveUfoTo (Vector3 point, float speed, float acceleration, float spin) {
		while (transform.position != point) {
			speed += acceleration * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);
			transform.Rotate(Vector3.up * spin * Time.deltaTime);
			yield return null;
		}
	}

	public virtual void ChangeFace (int newFace) {
		face = newFace;
	}

	/// <summary>
	/// Reaches the point, and the rotation when turn is set, in time seconds.
	/// </summary>
	IEnumerator Move (Vector3 point, Vector3 euler, float time, bool turn) {
		Vector3 from = transform.position;
		Quaternion fromRotation = transform.rotation;
		for (float t = Time.deltaTime; t < time; t += Time.deltaTime) {
			transform.position = Vector3.Lerp(from, point, t / time);
			if (turn)
				transform.rotation = Quaternion.Slerp(fromRotation, Quaternion.Euler(euler), t / time);
			yield return null;
		}
		transform.position = point;
		if (turn)
			transform.rotation = Quaternion.Euler(euler);
	}
}
