// What the editor and the scene files give the game: the GameManager, the prefabs as blank
// placeholders carrying the components, names, tags, layers and children that the game looks up,
// and the scenes "stage1" to "stage4" and "menu".
using System;
using UnityEngine;

/// <summary>
/// Builds the whole game world in memory: prefabs are made once per Make, and each scene is a
/// builder that Host runs anew every time Application.LoadLevel loads that name.
/// </summary>
public static class Scenes
{
	// What the rocket launcher fires.
	public static GameObject missile;

	// Resets the engine; makes the GameManager in story mode, the prefabs and the scenes.
	public static GameManager Make()
	{
		// Comes first because it clears objects, scenes and saved values and sets Time.time to 0;
		// without it a second Make would add to what the last one left.
		Host.Reset();
		// Prefabs are assets, so they never wake and Find never sees them; only their instantiated
		// copies take part in play.
		GameObject enemyBubble = Host.Prefab("enemyBubble", typeof(EnemyBubble));
		GameObject player = Host.Prefab("player", typeof(CharacterController), typeof(TCR_Controller), typeof(TCR_Animator), typeof(Weapon));
		player.layer = LayerMask.NameToLayer("Player");
		// The look-at point sits 1.5 units above the player's origin, and the camera sits 2 up and
		// 4 behind.
		Host.Child(player, "targetLookAt").transform.localPosition = new Vector3(0, 1.5f, 0);
		Host.Child(player, "Main Camera", typeof(Camera), typeof(TCR_Camera)).transform.localPosition = new Vector3(0, 2, -4);

		GameObject explosion = Host.Prefab("explosion", typeof(Explosion));
		// Kept in the static field as well, since Program instantiates it to fire rockets.
		missile = Host.Prefab("missile", typeof(Missile));
		var rocket = missile.GetComponent<Missile>();
		rocket.speed = 8;
		rocket.rotationSpeed = 4;
		rocket.damage = 80;
		rocket.explosionPrefab = explosion;
		rocket.smokePrefab = Host.Prefab("smoke");
		rocket.trailMaterial = new Material { name = "trail" };

		GameObject ufo = Host.Prefab("ufo", typeof(SphereCollider), typeof(NavMeshAgent), typeof(Ufo));
		ufo.layer = LayerMask.NameToLayer("Ufo");
		Host.Child(ufo, "eyesPosition");
		var saucer = ufo.GetComponent<Ufo>();
		saucer.rotationSpeed = 30;
		saucer.smokePrefab = Host.Prefab("smokeBoss");
		saucer.areaBlockerPrefab = Host.Prefab("areaBlocker", typeof(CapsuleCollider));
		saucer.smokePoints = new Transform[3];
		for (int i = 0; i < 3; i++)
			saucer.smokePoints[i] = Host.Child(ufo, "smokePoint" + (i + 1)).transform;
		saucer.enemiesPrefab = new GameObject[10];
		saucer.enemiesFrequencies = new float[10];
		// Makes ten enemy prefabs, enemy1 to enemy10, each tagged and layered Enemy and all given
		// the same frequency of 1.
		for (int i = 0; i < 10; i++)
		{
			GameObject enemy = Host.Prefab("enemy" + (i + 1), typeof(SphereCollider), typeof(EnemyIA));
			enemy.tag = "Enemy";
			enemy.layer = LayerMask.NameToLayer("Enemy");
			enemy.GetComponent<EnemyIA>().spawnShiftY = 0.5f;
			saucer.enemiesPrefab[i] = enemy;
			saucer.enemiesFrequencies[i] = 1;
		}

		GameObject boss = Host.Prefab("boss");
		boss.tag = "Boss";
		GameObject[] preload = { explosion, Host.Prefab("damageText", typeof(DamageNumbers)), enemyBubble, Host.Prefab("enemyLifeBar", typeof(EnemyLifeBar)) };
		GameObject[] hands = { Host.Prefab("handl"), Host.Prefab("handr") };
		GameObject bufferCamera = Host.Prefab("BufferCamera", typeof(Camera)), aircraft = Host.Prefab("aircraft");
		GameObject[] cinematics = new GameObject[7];
		string[] names = { "katyCinematics", "duncanCinematics", "avionProfesorCinematics", "ufoCinematics", "kingMoonstarCinematics", "princessCinematics", "bossCinematics" };
		// The order of names matters: the stage builder reads indexes 0 to 6 back by position when
		// it fills its cinematics fields.
		for (int i = 0; i < 7; i++)
		{
			cinematics[i] = Host.Prefab(names[i], typeof(Animation), typeof(CinematicActions));
			cinematics[i].GetComponent<CinematicActions>().enemyBubblePrefab = enemyBubble;
		}

		// Made outside every scene builder, so it exists before the first stage loads.
		GameManager manager = new GameObject("GameManager").AddComponent(typeof(GameManager)) as GameManager;
		manager.storyMode = true;
		manager.selectedPlayer = player;

		for (int n = 1; n <= 4; n++)
		{
			// Copies n so each builder keeps its own stage; if n itself were captured, every
			// builder would see 5 once the loop ends.
			int stage = n;
			Host.Scene("stage" + stage, () =>
			{
				var stageManager = new GameObject("StageManager").AddComponent(typeof(StageManager)) as StageManager;
				stageManager.gameObject.AddComponent(typeof(AudioSource));
				stageManager.stage = stage;
				stageManager.BufferCamera = bufferCamera;
				stageManager.preloadPrefab = preload;
				stageManager.aircraftPrefab = aircraft;
				stageManager.ufoPrefab = ufo;
				stageManager.bossPrefab = boss;
				stageManager.explosionPrefab = explosion;
				stageManager.katyCinematics = cinematics[0];
				stageManager.duncanCinematics = cinematics[1];
				stageManager.avionProfesorCinematics = cinematics[2];
				stageManager.ufoCinematics = cinematics[3];
				stageManager.kingMoonstarCinematics = cinematics[4];
				stageManager.princessCinematics = cinematics[5];
				stageManager.bossCinematics = cinematics[6];
				stageManager.addToBossMode = hands;
				stageManager.deleteToBossMode = new GameObject[0];
				stageManager.storyStartPositions = new StoryStartPositions { player = new Vector3(0, 1, -4), aircraft = new Vector3(-3, 4, -6), ufo = new Vector3(0, 2, 6) };
				// Differs from the story positions only in the UFO, at (0, 0, 4) instead of (0, 2,
				// 6).
				stageManager.bossStartPositions = new StoryStartPositions { player = new Vector3(0, 1, -4), aircraft = new Vector3(-3, 4, -6), ufo = new Vector3(0, 0, 4) };
				// These clip names are what Program prints on its music lines.
				stageManager.stageMusic = Music("stage " + stage + " music");
				stageManager.bossMusic = Music("boss music");
				stageManager.cinematicMusic = new[] { Music("intro music"), Music("boss start music"), Music("boss end music") };

				// Its Awake sets GUIManager.Instance, which Program reads every frame.
				new GameObject("GUIManager").AddComponent(typeof(GUIManager));
				var ground = new GameObject("ground") { tag = "Scenario", layer = LayerMask.NameToLayer("Scenario") };
				// Centred at y -0.5 with height 1, so the ground's top face lies at y 0.
				ground.transform.position = new Vector3(0, -0.5f, 0);
				((BoxCollider)ground.AddComponent(typeof(BoxCollider))).size = new Vector3(40, 1, 40);
				for (int i = 0; i < 4; i++)
				{
					var waypoint = new GameObject("waypoint" + (i + 1)) { tag = "Waypoint" };
					// Places the four waypoints at the corners of a 12 by 10 rectangle: (-6, 0,
					// -2), (6, 0, -2), (-6, 0, 8) and (6, 0, 8).
					waypoint.transform.position = new Vector3(i % 2 == 0 ? -6 : 6, 0, i < 2 ? -2 : 8);
					waypoint.transform.localScale = new Vector3(2, 1, 2);
				}
				var windmill = new GameObject("windmill");
				windmill.transform.position = new Vector3(12, 0, 12);
				Host.Child(windmill, "millRotor");
				windmill.AddComponent(typeof(Molino));
				// Only stage 4 gets the two headDoor objects.
				if (stage == 4)
					for (int i = 1; i <= 2; i++)
						new GameObject("headDoor" + i).AddComponent(typeof(CinematicActions));
			});
		}
		// The menu builds nothing; Program stops when the loaded scene is no longer its stage.
		Host.Scene("menu", () => { });
		return manager;
	}


	/// <summary>
	/// Each clip plays at AudioClipPlus's default volume of 1.
	/// </summary>
	static AudioClipPlus Music(string name) => new AudioClipPlus { clip = new AudioClip { name = name } };
}
