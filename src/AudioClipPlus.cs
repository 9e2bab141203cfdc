using UnityEngine;
using System.Collections;

/// <summary>
/// A clip with the volume it plays at.
/// </summary>
[System.Serializable]
public class AudioClipPlus {
	public AudioClip clip;
	public float volume = 1;
}
