using UnityEngine;
using System.Collections;

/// <summary>
/// Where the player, the aircraft and the UFO (or the boss) start.
/// </summary>
[System.Serializable]
public class StoryStartPositions {
	public Vector3 player, aircraft, ufo;
}
