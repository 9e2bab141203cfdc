// One test a job, through the game's own classes as the program joins them.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Play
{
	[Fact]
	public void StageSetUpGivesItsOddsThresholdsAndDialogueInTheSystemLanguage()
	{
		// The UI culture is Spanish only around the load and is put back in finally, even if the
		// load throws, so later tests see the earlier culture. The asserts run afterwards and
		// check what the load stored.
		CultureInfo before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
		try
		{
			manager.unlockStages = 2;
			Application.LoadLevel("stage2");
		}
		finally { CultureInfo.CurrentUICulture = before; }
		Assert.Equal(new[] { 450, 500, 550 }, Stage.rocketBarMaxPointsNumber);
		Assert.Equal(new[] { 5, 6, 8 }, Stage.specialSpawnInBarNumber);
		// The first bar's entry is a UnityScript array; its third element, at index 2, must be 25.
		Assert.Equal(25f, (float)((UnityScript.Lang.Array)Stage.enemiesFrecuenciesPerBar[0])[2]);
		Assert.Equal("¡Vaya! El pueblo está desierto.", Stage.dialogueIntro[0].text);
		Assert.Equal(Dialogue.Character.Katy, Stage.dialogueIntro[0].character);
		// ToBuiltin turns the list into a float[], and only its first two values are compared.
		Assert.Equal(new[] { 2.94f, 5.88f }, ((float[])Stage.enemiesFrecuenciesSurvival.ToBuiltin(typeof(float))).Take(2));
	}

	[Fact]
	public void IntroShowsItsLinesOnTapWithTheirActionsThenStoryPlayStarts()
	{
		Application.LoadLevel("stage1");
		Assert.True(Until(() => Screen.showingDialogue));
		Assert.Equal("Hey Katy!", Screen.dialogue.text);
		// Fifty frames without a tap must leave the first line on screen; only the tap below moves
		// the dialogue on.
		Host.Frames(50);
		Assert.Equal("Hey Katy!", Screen.dialogue.text);
		Tap();
		Assert.Equal(Dialogue.Character.Katy, Screen.dialogue.character);
		Assert.Equal("Talk", GameObject.Find("katyCinematics(Clone)").animation.playing);
		Assert.NotNull(GameObject.Find("enemyBubble(Clone)"));
		ReadDialogue();
		Assert.True(Until(() => Stage.gameModeStory && Screen.shutter == 100));
		Assert.NotNull(GameObject.Find("player(Clone)"));
		Assert.NotNull(GameObject.Find("aircraft(Clone)"));
		Assert.NotNull(UfoObject.GetComponent<Ufo>());
		// Find skips destroyed objects, so the cinematic Katy's clone name gives null once play
		// has started.
		Assert.Null(GameObject.Find("katyCinematics(Clone)"));
		Assert.Equal("stage 1 music", Stage.audioSource.clip.name);
		Assert.True(Stage.audioSource.isPlaying);
		Assert.Equal(2, Screen.gamingLayout);
	}

	[Fact]
	public void UfoSpawnsEnemiesAtTheLeastCrowdedWaypointsUpToItsMaximum()
	{
		StoryPlay(2);
		Ufo ufo = Ufo.Instance;
		// Ground tagged Scenario but off the Scenario layer: no drop there, the UFO moves on.
		GameObject ground = GameObject.Find("ground");
		ground.layer = 0;
		Assert.True(Until(() => ufo.State == UfoState.MovingAlternativeToSpawn));
		ground.layer = LayerMask.NameToLayer("Scenario");
		Assert.True(Until(() => ufo.enemies == ufo.maxEnemies, 60));
		// Ten more seconds at the maximum must add no enemy, so the count below still equals
		// maxEnemies.
		Host.Seconds(10);
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.Equal(ufo.maxEnemies, enemies.Length);
		// Each enemy's position, flattened to y 0, is matched to the one waypoint whose spawn
		// radius plus 0.1 holds it. Single throws, and so fails the test, if no waypoint or two of
		// them match.
		int[] near = enemies.Select(e => Enumerable.Range(0, ufo.numberOfWaypoints).Single(w =>
			Vector3.Distance(new Vector3(e.transform.position.x, 0, e.transform.position.z), ufo.waypoints[w].transform.position) <= ufo.waypointsSpawnRadius[w] + 0.1f)).ToArray();
		// Equal counts before and after Distinct mean no two enemies came from the same waypoint.
		Assert.Equal(near.Length, near.Distinct().Count());
		// Assert.Equal goes through Vector3.Equals, so a scale within 1e-5 of one passes.
		Assert.All(enemies, e => Assert.Equal(Vector3.one, e.transform.localScale));
	}

	[Fact]
	public void UfoPushesAPlayerWhoStoodInTheDropZone()
	{
		StoryPlay(2);
		Ufo ufo = Ufo.Instance;
		Transform player = TCR_Animator.Instance.transform;
		// Beside the ray down from the UFO, which the player would otherwise block.
		Assert.True(Until(() =>
		{
			// The lambda runs on every check, so the player is put back 0.7 beside the UFO at
			// height 1 each time until spawning starts.
			player.position = new Vector3(ufo.transform.position.x + 0.7f, 1, ufo.transform.position.z);
			return ufo.State == UfoState.Spawning;
		}));
		Vector3 dropPoint = ufo.areaBlockerInstance.transform.position, stood = player.position;
		Assert.True(ufo.initialBlocked);
		Assert.True(Until(() => ufo.State != UfoState.Spawning));
		float Away(Vector3 p) => Vector3.Distance(new Vector3(p.x, 0, p.z), new Vector3(dropPoint.x, 0, dropPoint.z));
		// The push must leave the player at least 0.05 farther from the drop point on the ground
		// plane, with the height still 1 to three decimals.
		Assert.True(Away(player.position) > Away(stood) + 0.05f);
		Assert.Equal(1, player.position.y, 3);
	}

	[Fact]
	public void MissileHitsTheUfoAndTheNextBarBegins()
	{
		StoryPlay(2);
		FireMissile();
		Assert.True(Until(() => Ufo.Instance.hits == 1, 10));
		Assert.Equal(1, Stage.ufoHits);
		// 500 and 6 equal the entries at index 1 of the stage2 arrays checked in the first test.
		Assert.Equal(500, Stage.rocketBarMaxPoints);
		Assert.Equal(6, Stage.specialSpawnInBar);
		// The expected value is the sum 2.44 + 9.76 = 12.2, compared to three decimals.
		Assert.Equal(2.44f + 9.76f, Ufo.Instance.enemiesFrequencies[1], 3);
		Assert.True(Ufo.Instance.specialQueue);
		Assert.NotNull(UfoObject.transform.Find("smoke(Clone)"));
		Assert.NotNull(UfoObject.transform.Find("explosion(Clone)"));
		Assert.Null(GameObject.Find("missile(Clone)"));
	}

	[Fact]
	public void MissileThatHitsNothingExplodesWithoutAHit()
	{
		StoryPlay(2);
		Missile missile = FireMissile();
		// The miss is called straight on the missile. One frame later, the end-of-frame Destroy
		// has taken effect.
		missile.HitOnNonEnemy();
		Host.Frame();
		Assert.Null(GameObject.Find("missile(Clone)"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Host.Seconds(2);
		Assert.Null(GameObject.Find("explosion(Clone)"));
		Assert.Equal(0, Ufo.Instance.hits);
		Assert.Equal(0, Stage.ufoHits);
	}

	[Fact]
	public void ThirdHitStartsTheBossCinematicThenTheBossFight()
	{
		StoryPlay(1);
		ReadDialogue(1);
		Weapon.Instance.SetActiveWeapon(3);
		// Two hits are already counted, so the missile fired next makes the third.
		Ufo.Instance.hits = 2;
		FireMissile();
		Assert.True(Until(() => Screen.showingDialogue));
		// A destroyed UFO compares equal to null by Unity's ==, which this null check relies on.
		Assert.Null(UfoObject);
		Assert.Equal(1, Stage.currentCinematic);
		Assert.Equal("Well done! The UFO is spewing smoke everywhere.", Screen.dialogue.text);
		ReadDialogue();
		Assert.True(Stage.gameModeBoss);
		Assert.NotNull(GameObject.Find("boss(Clone)"));
		Assert.Equal("boss music", Stage.audioSource.clip.name);
		Assert.Equal(1, Screen.gamingLayout);
		// The weapon set before the fight, 3, is kept, and -1 means there is no secondary weapon.
		Assert.Equal(3, Weapon.Instance.activeWeapon);
		Assert.Equal(-1, Weapon.Instance.activeSecondaryWeapon);
		Stage.StartAdvice(Stage.advise1);
		Tap();
		Assert.True(Until(() => !manager.showingAdvice, 1));
		Assert.Equal(1, Screen.gamingLayout);
	}

	[Fact]
	public void BossEndLoadsTheNextStage()
	{
		BossFight(3);
		// Cinematic 2 is started directly as a coroutine on the stage. ReadTo then moves on to the
		// line at index 3 of the boss-end dialogue.
		Stage.StartCoroutine(Stage.StartCinematic(2));
		ReadTo(Stage.dialogueBossEnd[3]);
		EnemyBubble bubble = GameObject.Find("enemyBubble(Clone)").GetComponent<EnemyBubble>();
		Assert.Equal("kingMoonstarCinematics(Clone)", bubble.target.name);
		Assert.True(bubble.cinematic);
		ReadDialogue();
		Assert.Equal("stage4", Host.level);
		// Moving on to stage4 leaves the saved unlockStages at 0, unlike the last stage's end
		// below, which saves 4.
		Assert.Equal(0, PlayerPrefs.GetInt("unlockStages"));
	}

	[Fact]
	public void LastStageEndSavesTheProgressAndLoadsTheMenu()
	{
		BossFight(4);
		Stage.StartCoroutine(Stage.StartCinematic(2));
		ReadTo(Stage.dialogueBossEnd[10]);
		Assert.Equal("Talk", GameObject.Find("katyCinematics(Clone)").animation.playing);
		Assert.Null(Stage.katyCinematics.animation.playing);
		ReadDialogue();
		Assert.Equal("menu", Host.level);
		Assert.Equal(4, manager.unlockStages);
		Assert.Equal(4, PlayerPrefs.GetInt("unlockStages"));
	}

	[Fact]
	public void DeathInStoryPlayBringsThePlayerBackAtTheStartWithTheHitsKept()
	{
		StoryPlay(2);
		FireMissile();
		Assert.True(Until(() => Ufo.Instance.hits == 1, 10));
		// Enemies are gathered before the death, so the same objects can be checked one frame
		// after it.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		TCR_Animator.Instance.State = CharacterState.Dead;
		Host.Frame();
		Assert.All(enemies, e => Assert.True(e.GetComponent<EnemyIA>().stopped));
		// The shutter must first close to 0, then reopen to 100 with the player idle again.
		Assert.True(Until(() => Screen.shutter == 0));
		Assert.True(Until(() => Screen.shutter == 100 && TCR_Animator.Instance.State == CharacterState.Idle));
		// The player is back at the story start within 1e-5. The hit, the smoke on the first smoke
		// point only, and the bar maximum of 500 stay as they were after one hit.
		Assert.Equal(Stage.storyStartPositions.player, TCR_Animator.Instance.transform.position);
		Assert.Equal(1, Ufo.Instance.hits);
		Assert.NotNull(Ufo.Instance.smokePoints[0].Find("smokeBoss(Clone)"));
		Assert.Null(Ufo.Instance.smokePoints[1].Find("smokeBoss(Clone)"));
		Assert.Equal(500, Stage.rocketBarMaxPoints);
		Assert.True(Stage.gameModeStory);
	}

	[Fact]
	public void DeathInTheBossFightPlacesTheBossAgain()
	{
		BossFight(2);
		GameObject boss = GameObject.Find("boss(Clone)");
		TCR_Animator.Instance.State = CharacterState.Dead;
		// The boss held from before compares equal to null once it is destroyed. The second wait
		// then needs a new boss clone to be found by name.
		Assert.True(Until(() => boss == null));
		Assert.True(Until(() => Screen.shutter == 100 && GameObject.Find("boss(Clone)") != null));
		Assert.Equal(Stage.bossStartPositions.player, TCR_Animator.Instance.transform.position);
		Assert.True(Stage.gameModeBoss);
		Assert.False(Stage.gameModeStory);
	}

	[Fact]
	public void SurvivalStartsInPlayWithItsOddsAndDeathSavesThePointsAndOpensTheMenuAtState3()
	{
		manager.storyMode = false;
		manager.survivalMode = true;
		LoadToPlay(2);
		Assert.Equal(Stage.survivalModeMaxEnemies, Ufo.Instance.maxEnemies);
		// Only the first two values are compared: 16.66 and the sum 16.66 + 22.22 = 38.88.
		Assert.Equal(new[] { 16.66f, 16.66f + 22.22f }, Ufo.Instance.enemiesFrequencies.Take(2));
		Stage.rocketBarPoints = 120;
		TCR_Animator.Instance.State = CharacterState.Dead;
		Assert.True(Until(() => Host.level == "menu"));
		Assert.Equal(120, manager.survivalCurrentPoints[1]);
		Assert.Equal(3, manager.menuState);
	}

	[Fact]
	public void ContinueStartsInPlayWithTheWeaponAndTheAdviceHandsBackTheControls()
	{
		manager.continued = true;
		manager.currentWeapon = 2;
		Application.LoadLevel("stage1");
		Assert.True(Until(() => Screen.showingDialogue));
		// A continued stage opens on the first advice line without the intro cinematic, with
		// weapon 2 taken from the manager.
		Assert.Equal(Stage.advise1[0], Screen.dialogue);
		Assert.Null(GameObject.Find("katyCinematics(Clone)"));
		Assert.True(Stage.gameModeStory);
		Assert.NotNull(UfoObject);
		Assert.Equal(2, Weapon.Instance.activeWeapon);
		Assert.False(Screen.showingControls);
		Tap();
		Assert.True(Until(() => Screen.showingControls, 1));
		Assert.False(Screen.showingDialogue);
		Assert.False(manager.showingAdvice);
		Assert.Equal(0, Screen.gamingLayout);
	}

	[Fact]
	public void WindmillRotorTurnsAndItsSpeedChanges()
	{
		Application.LoadLevel("stage1");
		Transform rotor = GameObject.Find("windmill").transform.Find("millRotor");
		var speeds = new System.Collections.Generic.List<float>();
		for (int second = 0; second < 20; second++)
		{
			Host.Seconds(1);
			float before = rotor.eulerAngles.y;
			Host.Frame();
			// This gives the degrees turned in one frame divided by that frame's length. Adding
			// 360 before % 360 keeps a crossing of zero positive: from 350 to 5 gives (5 - 350 +
			// 360) % 360 = 15 degrees.
			speeds.Add((rotor.eulerAngles.y - before + 360) % 360 / Time.deltaTime);
		}
		Assert.All(speeds, speed => Assert.True(speed > 0));
		// Each second's sample must turn forward, and the fastest and slowest samples must differ
		// by more than 50 degrees a second.
		Assert.True(speeds.Max() - speeds.Min() > 50);
	}
}
