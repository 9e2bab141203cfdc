using UnityEngine;
using System.Collections;

/// <summary>
/// The player's camera: whom it follows, where it looks, and whether it shows the UFO.
/// </summary>
[System.Serializable]
public class TCR_Camera : MonoBehaviour {
	public static TCR_Camera Instance;

	public Transform character;
	public Transform TargetLookAt;
	public bool ufoView;

	public virtual void Awake () {
		Instance = this;
	}

	public virtual IEnumerator DisableUfoView (float seconds) {
		yield return new WaitForSeconds(seconds);
		ufoView = false;
	}
}
