using UnityEngine;
using System.Collections;

/// <summary>
/// A speech bubble over a character; its value is the kind shown.
/// </summary>
[System.Serializable]
public class EnemyBubble : DamageNumbers {
	public bool cinematic;
}
