using UnityEngine;
using System.Collections;

/// <summary>
/// The player's weapons. The main one is also recorded where the boss start and a continue read
/// it back.
/// </summary>
[System.Serializable]
public class Weapon : MonoBehaviour {
	public static Weapon Instance;

	public int activeWeapon;
	public int activeSecondaryWeapon = -1;

	public virtual void Awake () {
		Instance = this;
	}

	public virtual void SetActiveWeapon (int id) {
		activeWeapon = id;
		StageManager.Instance.lastWeaponID = id;
		GameManager.Instance.currentWeapon = id;
	}

	/// <summary>
	/// -1 is no secondary weapon.
	/// </summary>
	public virtual void SetActiveSecondaryWeapon (int id) {
		activeSecondaryWeapon = id;
	}

	public virtual void ClearSecondaryWeapon () {
		SetActiveSecondaryWeapon(-1);
	}
}
