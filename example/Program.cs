// The start: loads a stage and plays it as a player would, printing what the screen and the
// speakers give, one line a change, with the game time.
//   dotnet run --project example -- [stage] [--die] [--continue] [--survival]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float timeLimit = 900;

	public static void Main(string[] args)
	{
		int stage = args.Where(a => !a.StartsWith("--")).Select(int.Parse).DefaultIfEmpty(1).First();
		bool die = args.Contains("--die");
		GameManager manager = Scenes.Make();
		if (args.Contains("--continue"))
		{
			manager.continued = true;
			manager.currentWeapon = 2;
		}
		// As the menu starts survival; there no rocket is fired, as a hit would put the score,
		// the rocket bar's points, back to 0.
		bool survival = args.Contains("--survival");
		if (survival)
		{
			manager.storyMode = false;
			manager.survivalMode = true;
		}
		Application.LoadLevel("stage" + stage);
		var shown = new Dictionary<string, string>();
		float lineShown = 0, playStarted = -1, bossStarted = -1, lastMissile = 0;
		while (Time.time < timeLimit)
		{
			Host.Frame();
			StageManager stageManager = StageManager.Instance;
			GUIManager screen = GUIManager.Instance;
			GameObject ufo = GameObject.Find("ufo"), boss = GameObject.Find("boss(Clone)");
			bool alive = TCR_Animator.Instance != null && TCR_Animator.Instance.State != CharacterState.Dead;
			var now = new Dictionary<string, string>
			{
				["scene"] = Host.level,
				["dialogue"] = screen != null && screen.showingDialogue ? screen.dialogue.character + ": " + screen.dialogue.text : null,
				["shutter"] = screen == null ? null : screen.shutter == 0 ? "closed" : screen.shutter == 100 ? "open" : shown.GetValueOrDefault("shutter"),
				["HUD layout"] = screen == null || screen.gamingLayout < 0 ? null : screen.gamingLayout.ToString(),
				["controls"] = screen != null && screen.showingControls ? "shown" : null,
				["music"] = stageManager != null && stageManager.audioSource.isPlaying ? stageManager.audioSource.clip.name : null,
				["mode"] = stageManager == null ? null : stageManager.gameModeStory ? "story" : stageManager.gameModeBoss ? "boss" : null,
				["ufo"] = ufo == null ? null : $"hits {Ufo.Instance.hits}, enemies {Ufo.Instance.enemies}",
				["boss"] = boss == null ? null : "in play",
				["player"] = TCR_Animator.Instance == null ? null : alive ? "alive" : "dead",
			};
			foreach (var (key, value) in now)
				if (value != shown.GetValueOrDefault(key))
				{
					if (value != null)
						Say(key + ": " + value);
					else if (key != "dialogue")
						Say(key + ": -");
					if (key == "dialogue")
						lineShown = Time.time;
					shown[key] = value;
				}
			if (Host.level != "stage" + stage)
				return;

			// Reads each line for a second and a half, then taps.
			if (now["dialogue"] != null && Time.time - lineShown >= 1.5f)
			{
				Host.Tap();
				lineShown = Time.time;
			}
			// In story play, fires a rocket at the UFO every ten seconds; with --die, dies once.
			bool storyPlay = stageManager.gameModeStory && ufo != null && alive && screen.shutter == 100;
			playStarted = storyPlay ? (playStarted < 0 ? Time.time : playStarted) : -1;
			if (storyPlay && die && Time.time - playStarted >= 5)
			{
				die = false;
				TCR_Animator.Instance.State = CharacterState.Dead;
			}
			else if (storyPlay && !survival && Time.time - Math.Max(playStarted, lastMissile) >= 10)
			{
				lastMissile = Time.time;
				Vector3 from = TCR_Animator.Instance.transform.position + Vector3.up;
				var rocket = (GameObject)UnityEngine.Object.Instantiate(Scenes.missile, from, Quaternion.LookRotation(ufo.transform.position - from));
				rocket.GetComponent<Missile>().Fire(ufo.transform.position);
			}
			// Defeats the boss after ten seconds of the fight.
			bossStarted = boss != null && stageManager.gameModeBoss && screen.shutter == 100 ? (bossStarted < 0 ? Time.time : bossStarted) : -1;
			if (bossStarted >= 0 && Time.time - bossStarted >= 10)
			{
				bossStarted = -1;
				stageManager.StartCoroutine(stageManager.StartCinematic(2));
			}
		}
		Say("time limit reached");
	}

	static void Say(string text) => Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,7:0.00}s] {1}", Time.time, text));
}
