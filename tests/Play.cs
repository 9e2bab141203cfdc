// Plays the example's scenes through the engine stand-in, as the program does.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly GameManager manager = Scenes.Make();

	protected Play() => UnityEngine.Random.seed = 7;

	protected static StageManager Stage => StageManager.Instance;
	protected static GUIManager Screen => GUIManager.Instance;
	protected static GameObject UfoObject => GameObject.Find("ufo");

	// Runs frames until the condition holds, at most for the given game time.
	protected static bool Until(Func<bool> condition, float seconds = 30)
	{
		for (float end = Time.time + seconds; !condition() && Time.time < end;)
			Host.Frame();
		return condition();
	}

	protected static void Tap()
	{
		Host.Tap();
		Host.Frame();
	}

	// Taps through every line that comes up until none has for the given time.
	protected static void ReadDialogue(float wait = 10)
	{
		for (int taps = 0; Until(() => Screen.showingDialogue, wait); taps++)
		{
			Assert.True(taps < 40);
			Tap();
		}
	}

	// Taps on until that line is up.
	protected static void ReadTo(Dialogue line)
	{
		for (int taps = 0; Until(() => Screen.showingDialogue) && Screen.dialogue != line; taps++)
		{
			Assert.True(taps < 40);
			Tap();
		}
	}

	// Loads the stage and waits for play: the UFO in play behind an open shutter.
	protected static void LoadToPlay(int stage)
	{
		Application.LoadLevel("stage" + stage);
		Assert.True(Until(() => Stage.gameModeStory && UfoObject != null && Screen.shutter == 100, 60));
	}

	// Story play as a continue, so without the intro.
	protected void StoryPlay(int stage)
	{
		manager.continued = true;
		LoadToPlay(stage);
	}

	// What the rocket launcher does: a missile from the player, aimed at the UFO.
	protected static Missile FireMissile()
	{
		Vector3 from = TCR_Animator.Instance.transform.position + Vector3.up;
		var missile = (GameObject)UnityEngine.Object.Instantiate(Scenes.missile, from, Quaternion.LookRotation(UfoObject.transform.position - from));
		missile.GetComponent<Missile>().Fire(UfoObject.transform.position);
		return missile.GetComponent<Missile>();
	}

	// Into the boss fight, through the boss-start cinematic.
	protected void BossFight(int stage)
	{
		StoryPlay(stage);
		Stage.StartCoroutine(Stage.StartBossCinematic());
		ReadDialogue();
		Assert.True(Until(() => Stage.gameModeBoss && Screen.shutter == 100));
	}
}
