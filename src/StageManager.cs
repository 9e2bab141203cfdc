/*
 * Holds the per-stage state of one scene component: a static shared reference, game-mode flags,
 * spawn frequency tables, waypoint data, cinematic prefabs, boss objects, rocket-bar scoring and
 * music. It is a partial class, so these fields may be shared with other parts of the same class.
 * Public fields are set in the Unity inspector; private ones are filled at run time.
 */
using UnityEngine;
using System;

[Serializable]
public partial class StageManager : MonoBehaviour {

	/// <summary>
	/// Static, so every StageManager shares one reference. NonSerialized keeps it out of Unity's
	/// saved scene data.
	/// </summary>
	[NonSerialized]
	public static StageManager Instance;

	public int stage;
	public GameObject BufferCamera;
	private GameObject BufferCameraInstance;

	public bool gameModeStory, gameModeBoss;

	public int seenCinematic;
	
	public int ufoHits;
	
	/// <summary>
	/// Starts at -1 rather than the default 0.
	/// </summary>
	public int lastWeaponID = -1;

	/// <summary>
	/// The three-slot arrays here, in rocketBarMaxPointsNumber and in cinematicMusic, are allocated
	/// at that size. Inspector data can replace them with arrays of another length.
	/// </summary>
	public int[] specialSpawnInBarNumber = new int[3];
	public int specialSpawnInBar = 3;
	public bool[] specialSpawnChecks;

	/// <summary>
	/// UnityScript.Lang.Array is the untyped, resizable array from the UnityScript runtime, so
	/// elements are read back as object.
	/// </summary>
	public UnityScript.Lang.Array enemiesFrecuenciesPerBar, itemsFrecuenciesPerBar, weaponsFrecuenciesPerBar, enemiesFrecuenciesSurvival, itemsFrecuenciesSurvival, weaponsFrecuenciesSurvival;

	/// <summary>
	/// Default caps for survival mode; the inspector can override them.
	/// </summary>
	public int survivalModeMaxEnemies = 16;
	public int survivalModeMaxWeapons = 4;
	public int survivalModeMaxItems = 4;

	
	private GameObject cinematicCamera;

	public AnimationClip[] cinematicIntro;

	public int currentCinematic;
	public int lastDialogueLine = -1;

	public Dialogue[] dialogueIntro, dialogueBossStart, dialogueBossEnd, advise1, advisebar1, advisebar2, advisebar3;
	
	private int numberOfWaypoints;
	
	
	private GameObject[] waypoints;
	private float[] waypointsSpawnRadius;
	private float[] waypointsRadiusToCheck;
	private float[] waypointsAreaToCalculateDistribution;
	
	
	public StoryStartPositions storyStartPositions;

	public StoryStartPositions bossStartPositions;

	public GameObject[] deleteToBossMode;
	public GameObject[] addToBossMode;
	
	/// <summary>
	/// Each cinematic character pairs a public prefab with a private instance field and a
	/// CinematicActions field.
	/// </summary>
	public GameObject katyCinematics;
	
	private GameObject katyCinematicsInstance;
	private CinematicActions katyActions;
	
	public GameObject duncanCinematics;
	private GameObject duncanCinematicsInstance;
	private CinematicActions duncanActions;
	
	public GameObject avionProfesorCinematics;
	private GameObject avionProfesorCinematicsInstance;
	private CinematicActions avionProfesorActions;

	public GameObject ufoCinematics;
	
	private GameObject ufoCinematicsInstance;
	private CinematicActions ufoActions;
	
	public GameObject kingMoonstarCinematics;
	private GameObject kingMoonstarCinematicsInstance;
	private CinematicActions kingMoonstarActions;
	
	public GameObject princessCinematics;
	private GameObject princessCinematicsInstance;
	private CinematicActions princessActions;
	
	public GameObject bossCinematics;
	
	private GameObject bossCinematicsInstance;
	private CinematicActions bossActions;
	
	public GameObject explosionPrefab;
	
	private GameObject explosionInstance;

	private GameObject characterInstance;
	public bool characterReady;
		
	public GameObject[] preloadPrefab;
	
	public GameObject aircraftPrefab;
	private GameObject aircraftInstance;
	
	public GameObject ufoPrefab;
	public bool[] ufoChecks = new bool[2];
	private GameObject ufoInstance;
	
	public GameObject bossPrefab;
	private GameObject bossInstance;
	
	public Texture bossImage;
	
	public int[] rocketBarMaxPointsNumber = new int[3];
	public int rocketBarMaxPoints;
	public float rocketBarPoints;

	/// <summary>
	/// Defaults to 3; the unit is not fixed by these fields.
	/// </summary>
	public float deadWaitTime = 3;
	
	public AudioClipPlus stageMusic, bossMusic;
	public AudioClipPlus[] cinematicMusic= new AudioClipPlus[3];
	public AudioSource audioSource;
	public float audioFadeTime= 0.33f;
}
