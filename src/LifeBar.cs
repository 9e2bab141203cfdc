using UnityEngine;
using System.Collections;

/// <summary>
/// The player's life on the HUD, 0 to 100.
/// </summary>
[System.Serializable]
public class LifeBar {
	public float percentage = 100;

	public virtual void setPercentage (float newPercentage) {
		percentage = newPercentage;
	}
}
