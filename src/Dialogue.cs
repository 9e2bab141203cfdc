using UnityEngine;
using System.Collections;

/// <summary>
/// One line of a cinematic or an advice: its text and who says it.
/// </summary>
[System.Serializable]
public class Dialogue {
	public enum Character { Katy, Duncan, Professor, King, Princess, Gerald }

	public string text;
	public Character character;
}
