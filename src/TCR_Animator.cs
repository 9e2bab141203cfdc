using UnityEngine;
using System.Collections;

/// <summary>
/// The player's state. The frame it turns Dead, StageManager's Start runs again to reset the
/// stage.
/// </summary>
[System.Serializable]
public class TCR_Animator : MonoBehaviour {
	public static TCR_Animator Instance;

	public CharacterState State;
	private CharacterState lastState;

	public virtual void Awake () {
		Instance = this;
	}

	public virtual void Update () {
		if (State == CharacterState.Dead && lastState != CharacterState.Dead)
			StageManager.Instance.StartCoroutine("Start");
		lastState = State;
	}
}
