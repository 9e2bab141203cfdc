using UnityEngine;
using System.Collections;

/// <summary>
/// What the screen shows: the dialogue line and whether its box is up, the shutter (0 closed,
/// 100 open), the HUD layout, the controls and the life bar.
/// </summary>
[System.Serializable]
public class GUIManager : MonoBehaviour {
	public static GUIManager Instance;

	public LifeBar lifeBar = new LifeBar();
	public Dialogue dialogue;
	public bool showingDialogue, showingControls;
	public float shutter;
	public int gamingLayout = -1;

	public virtual void Awake () {
		Instance = this;
	}

	public virtual void ShowDialogue () {
		showingDialogue = true;
	}

	public virtual void HideDialogue () {
		showingDialogue = false;
	}

	public virtual void ShutterPercentage (float percentage) {
		shutter = percentage;
	}

	public virtual void EnableGamingLayout (int layout) {
		gamingLayout = layout;
	}

	public virtual void ShowControls () {
		showingControls = true;
	}
}
