using UnityEngine;
using System.Collections;

/// <summary>
/// The game's state across scenes: the mode, the player chosen, the unlocked stages, and the
/// loading of the stages and the menu.
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour {
	public static GameManager Instance;

	public bool storyMode, survivalMode, continued, pause, showingAdvice, timeCompressed;
	public int unlockStages, currentWeapon, menuState;
	public GameObject selectedPlayer;
	public int[] survivalCurrentPoints = new int[4];

	public virtual void Awake () {
		Instance = this;
		DontDestroyOnLoad(gameObject);
		unlockStages = PlayerPrefs.GetInt("unlockStages");
	}

	public virtual void ToogleAdvice () {
		showingAdvice = !showingAdvice;
	}

	public virtual IEnumerator LoadStage (int stage) {
		Application.LoadLevel("stage" + stage);
		yield break;
	}

	public virtual IEnumerator LoadMenu () {
		Application.LoadLevel("menu");
		yield break;
	}

	public virtual IEnumerator LoadMenuState (int state) {
		menuState = state;
		return LoadMenu();
	}

	/// <summary>
	/// Raises the unlocked stages to the stage finished and keeps them for the next run.
	/// </summary>
	public virtual void SaveLastLevelProgress (int stage) {
		if (stage > unlockStages)
			unlockStages = stage;
		PlayerPrefs.SetInt("unlockStages", unlockStages);
	}
}
