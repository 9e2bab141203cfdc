using UnityEngine;
using System.Collections;

/// <summary>
/// The player's movement, through its CharacterController; tells StageManager when the
/// character is ready.
/// </summary>
[System.Serializable]
public class TCR_Controller : MonoBehaviour {
	public static CharacterController CharacterController;

	public virtual void Awake () {
		CharacterController = (CharacterController)GetComponent(typeof(CharacterController));
	}

	public virtual void Start () {
		StageManager.Instance.characterReady = true;
	}
}
