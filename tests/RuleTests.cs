// The rules, branches and error paths that the jobs rest on.
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a fresh GameManager and random seed 7 from Play, and the assembly attribute keeps
/// tests from running in parallel.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void FrequenciesBecomeRunningTotalsAndARollPicksTheFirstBoundReachingIt()
	{
		StoryPlay(2);
		Ufo ufo = Ufo.Instance;
		// SortFrequencies rewrites the weights in place as running totals, {2,3,5} to {2,5,10},
		// and returns the total, 10.
		float[] bounds = { 2, 3, 5 };
		Assert.Equal(10, ufo.SortFrequencies(bounds));
		Assert.Equal(new float[] { 2, 5, 10 }, bounds);
		int[] picks = new int[3];
		// Against bounds 2, 5 and 10 out of 10, the shares are 20%, 30% and 50%, so 3000 rolls
		// should give about 600, 900 and 1500, each checked within 150.
		for (int i = 0; i < 3000; i++)
			picks[ufo.SelectRandomItem(bounds, 10)]++;
		Assert.InRange(picks[0], 450, 750);
		Assert.InRange(picks[1], 750, 1050);
		Assert.InRange(picks[2], 1350, 1650);
		// Empty bounds and all-zero bounds both yield -1.
		Assert.Equal(-1, ufo.SelectRandomItem(new float[0], 10));
		Assert.Equal(-1, ufo.SelectRandomItem(new float[] { 0, 0 }, 10));
	}

	[Fact]
	public void LeastPopulatedWaypointWinsWhereverTheScanStarts()
	{
		StoryPlay(2);
		Ufo ufo = Ufo.Instance;
		// Clears existing enemies so the counts come only from the enemies placed below.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
			Object.DestroyImmediate(enemy);
		void EnemyAt(int waypoint) => Object.Instantiate(ufo.enemiesPrefab[0], ufo.waypoints[waypoint].transform.position, Quaternion.identity);
		EnemyAt(0);
		EnemyAt(1);
		EnemyAt(2);
		// Waypoints 0 to 2 hold one enemy each and waypoint 3 none, so every one of ten calls must
		// return 3.
		for (int i = 0; i < 10; i++)
			Assert.Equal(3, ufo.SelectWaypointLessPopulated());
		// Two enemies at waypoint 3 make it the fullest, so it must never be picked.
		EnemyAt(3);
		EnemyAt(3);
		for (int i = 0; i < 10; i++)
			Assert.NotEqual(3, ufo.SelectWaypointLessPopulated());
	}

	[Fact]
	public void SpawnTimeFollowsTheEnemiesInPlayWithAFloor()
	{
		StoryPlay(2);
		Ufo ufo = Ufo.Instance;
		// With no enemies in play, the computed time sits at the 0.1 floor.
		ufo.enemies = 0;
		ufo.CalculateSpawnTime();
		Assert.Equal(0.1f, ufo.spawnTimeCalculated);
		ufo.enemies = 2;
		ufo.CalculateSpawnTime();
		Assert.Equal(ufo.spawnTime * 2 / 3, ufo.spawnTimeCalculated, 4);
	}

	[Fact]
	public void LargeSpawnEndsAtItsOwnHeightAtTwoAndAHalfTimesSize()
	{
		StoryPlay(2);
		Ufo ufo = Ufo.Instance;
		// Waits until the UFO has reached maxEnemies, so the spawn below is the only large enemy
		// and Single finds it.
		Assert.True(Until(() => ufo.enemies == ufo.maxEnemies && !ufo.checkingEnemies, 60));
		ufo.StartCoroutine(ufo.Spawn(ufo.enemiesPrefab[1], 1));
		// The spawn must end within four times the computed spawn time.
		float started = Time.time, timeout = ufo.spawnTimeCalculated * 4;
		Assert.True(Until(() => ufo.State != UfoState.Spawning));
		Assert.True(Time.time - started < timeout);
		EnemyIA large = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<EnemyIA>()).Single(e => e.large);
		Assert.Equal(new Vector3(2.5f, 2.5f, 2.5f), large.transform.localScale);
		Assert.Equal(large.spawnShiftY * 2.5f, large.transform.position.y, 3);
		Assert.False(large.spawning);
		Assert.Equal(ufo.maxEnemies + 1, ufo.enemies);
	}

	[Fact]
	public void BossCinematicStartsOnlyOnTheExactHitWhileThePlayerLives()
	{
		StoryPlay(2);
		// Two hits leave the UFO in play.
		Ufo.Instance.Hit();
		Ufo.Instance.Hit();
		Host.Seconds(1);
		Assert.NotNull(UfoObject);
		// A dead player blocks the cinematic on the third hit, but the hit still counts.
		TCR_Animator.Instance.State = CharacterState.Dead;
		Ufo.Instance.Hit();
		Host.Seconds(1);
		Assert.Equal(0, Stage.currentCinematic);
		Assert.True(Until(() => Screen.shutter == 100 && TCR_Animator.Instance.State == CharacterState.Idle));
		Assert.Equal(3, Ufo.Instance.hits);
		// A fourth hit does not start it either, so hits is reset to 2 to make the next hit land
		// on exactly 3.
		Ufo.Instance.Hit();
		Host.Seconds(1);
		Assert.NotNull(UfoObject);
		Ufo.Instance.hits = 2;
		Ufo.Instance.Hit();
		Host.Seconds(1);
		Assert.Null(UfoObject);
		Assert.Equal(1, Stage.currentCinematic);
	}

	[Fact]
	public void SetHitsAddsSmokeOncePerPoint()
	{
		StoryPlay(2);
		Ufo ufo = Ufo.Instance;
		// Tagging the prefab makes its clones countable by tag.
		ufo.smokePrefab.tag = "Smoke";
		ufo.SetHits(2);
		// Repeating the same count adds nothing: two smokes, not four.
		ufo.SetHits(2);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Smoke").Length);
		Assert.NotNull(ufo.smokePoints[1].Find("smokeBoss(Clone)"));
		ufo.SetHits(3);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Smoke").Length);
	}

	[Fact]
	public void DialogueLineRunsItsActionsOnce()
	{
		Application.LoadLevel("stage1");
		ReadTo(Stage.dialogueIntro[2]);
		Animation katy = GameObject.Find("katyCinematics(Clone)").animation;
		Assert.Equal("IdleLight", katy.playing);
		katy.Play("Wave");
		MethodInfo line = typeof(StageManager).GetMethod("DialogueLineActions", BindingFlags.Instance | BindingFlags.NonPublic);
		Stage.StartCoroutine((IEnumerator)line.Invoke(Stage, new object[] { 2 }));
		Assert.Equal("Wave", katy.playing);
		Stage.StartCoroutine((IEnumerator)line.Invoke(Stage, new object[] { 3 }));
		Assert.Equal("Talk", katy.playing);
	}

	[Fact]
	public void CinematicTurnHoldsUntilRotatingIsCleared()
	{
		Application.LoadLevel("stage1");
		ReadTo(Stage.dialogueIntro[4]);
		Transform katy = GameObject.Find("katyCinematics(Clone)").transform;
		Host.Seconds(0.5f);
		Assert.Equal(128, katy.eulerAngles.y, 1);
		// While the turn holds, a reset rotation is turned back within a frame.
		katy.rotation = Quaternion.identity;
		Host.Frame();
		Assert.Equal(128, katy.eulerAngles.y, 1);
		// Tapping past the line clears rotating, so the reset then stays at 0.
		Tap();
		katy.rotation = Quaternion.identity;
		Host.Frame();
		Assert.Equal(0, katy.eulerAngles.y, 1);
	}

	[Fact]
	public void StoppedUfoIsReplacedAndAMovingOneKept()
	{
		StoryPlay(2);
		GameObject first = UfoObject;
		Vector3 from = first.transform.position;
		Host.Seconds(5);
		Assert.Same(first, UfoObject);
		Assert.NotEqual(from, first.transform.position);
		Assert.True(Until(() => Ufo.Instance.moving && Ufo.Instance.agent.hasPath));
		// A UFO with zero speed is replaced within a second by a new one at the story start
		// position.
		Ufo.Instance.agent.speed = 0;
		Assert.True(Until(() => UfoObject != first, 1));
		Assert.Equal(Stage.storyStartPositions.ufo, UfoObject.transform.position);
	}

	[Fact]
	public void MissileStandsStillWhileTheGameIsPaused()
	{
		StoryPlay(2);
		// The game is paused before the missile is fired, and it moves only once pause is cleared.
		manager.pause = true;
		Missile missile = FireMissile();
		Vector3 from = missile.transform.position;
		Host.Seconds(1);
		Assert.Equal(from, missile.transform.position);
		manager.pause = false;
		Host.Frame();
		Assert.NotEqual(from, missile.transform.position);
	}
}
