/*
 * Moves a stage between cinematics and play. StartCinematic clears any running mode, places the
 * cinematic cast and camera, then runs PlayDialogue, which ends in DialogueSystem. DialogueSystem
 * uses currentCinematic to start story play, start boss play, or load the next stage or the menu.
 * Each mode entry follows the same order: buffer camera, closed shutter, preload, layout, player
 * and aircraft, wait for characterReady, music, open shutter. The gameModeStory and gameModeBoss
 * flags, the spawned instances and ufoHits are the state shared across these steps.
 */
using UnityEngine;
using System.Collections;

public partial class StageManager : MonoBehaviour {

	/// <summary>
	/// Boss mode
	/// </summary>
	IEnumerator StartBossMode(){
		// The boss entry sets the mode flags at once, before preloading. The story entries set
		// them only after the character is ready.
		gameModeStory = false;
		gameModeBoss = true;
		GameManager.Instance.timeCompressed = false;
		// The buffer camera covers the gap between destroying the cinematic camera and the end of
		// preloading. It is destroyed once the layout is enabled.
		BufferCameraInstance = (GameObject)Instantiate(BufferCamera);
		Destroy(cinematicCamera);
		// Closes the shutter to 0. OpenShutter at the end runs it back up to 100.
		GUIManager.Instance.ShutterPercentage(0);
		yield return StartCoroutine(ObjectPreloader());
		// Layout 1 is the boss layout. DialogueSystem restores the same numbers: 0 when
		// gameModeStory is set, 1 when gameModeBoss is set.
		GUIManager.Instance.EnableGamingLayout(1);
		Destroy(BufferCameraInstance);
		//Start Coroutines
		StartCoroutine(SetPlayer(bossStartPositions.player));
		// SetPlayer was started without waiting, so the aircraft is placed in the same frame as
		// the player.
		SetAircraft(bossStartPositions.aircraft);
		
		//Eliminar objetos del nivel.
		DestroyObjectsInArray(deleteToBossMode);
		
		// Only on stage 4: the princess and the two addToBossMode prefabs are placed.
		// addToBossMode needs at least two entries.
		if(stage == 4)
		{
			//Reiniciar estados de cada niveles (CINEMATICAS)
			SetPrincessCinematics(new Vector3(0.5f,0,5.5f),new Vector3(0,180,0));
			princessActions.ChangeFace(0);
			//Limoncillo
			GameObject limoncillo = (GameObject)Instantiate(addToBossMode[0],new Vector3(-7.4f,0.9f,6.9f),Quaternion.identity);
			Quaternion quaternionLimon = limoncillo.transform.rotation;
			Vector3 eulerLimon = quaternionLimon.eulerAngles;
			
			// The instance was made with Quaternion.identity, so this turns it to face -z, the
			// same as the boss.
			eulerLimon.y = 180;
			quaternionLimon.eulerAngles = eulerLimon;
			limoncillo.transform.rotation = quaternionLimon;
			//Adelantadin
			GameObject adelantadin = (GameObject)Instantiate(addToBossMode[1],new Vector3(8.6f,0.9f,6.9f),Quaternion.identity);
			Quaternion quaternionAdelanta =adelantadin.transform.rotation;
			Vector3 eulerAdelanta =  quaternionAdelanta.eulerAngles;
			
			eulerAdelanta.y = 180;
			
			
			quaternionAdelanta.eulerAngles = eulerAdelanta;
			adelantadin.transform.rotation =quaternionAdelanta;
			
			Vector3 scaleAdelanta = adelantadin.transform.localScale;
			// Negating the x scale mirrors this second character.
			scaleAdelanta.x *= -1;
			
			adelantadin.transform.localScale = scaleAdelanta;
		}
		// The boss is placed at the UFO's boss start position and turned 180 degrees.
		SetBoss(bossStartPositions.ufo,new Vector3(0,180,0));
		//Restart hits
		SetHits();
		
		while(!characterReady)
			yield return null;
		
		// When lastWeaponID is -1, the weapon from SetPlayer is kept. The secondary weapon is
		// always set to -1.
		if(lastWeaponID != -1)
			Weapon.Instance.SetActiveWeapon(lastWeaponID);
		Weapon.Instance.SetActiveSecondaryWeapon(-1);
		
		characterReady = false;
		
		// PlaySound fades out the current track before the boss music starts.
		StartCoroutine(PlaySound(bossMusic,true));
		yield return StartCoroutine(OpenShutter());
	}
	/// <summary>
	/// Runs after cinematic 0. It uses layout 2, places no princess, does not call SetHits and
	/// gives no advice.
	/// </summary>
	IEnumerator StartGameModeStory(){
		GameManager.Instance.timeCompressed = false;
		BufferCameraInstance = (GameObject)Instantiate(BufferCamera);
		Destroy(cinematicCamera);
		GUIManager.Instance.ShutterPercentage(0);
		yield return StartCoroutine(ObjectPreloader());
		GUIManager.Instance.EnableGamingLayout(2);
		Destroy(BufferCameraInstance);
		//Start Coroutines
		StartCoroutine(SetPlayer(storyStartPositions.player));
		SetAircraft(storyStartPositions.aircraft);
		
		while(!characterReady)
			yield return null;
		
		// The UFO is placed only after the character is ready. SetUfo hands it the waypoint
		// arrays, so GetWaypoints must already have filled them.
		SetUfo(storyStartPositions.ufo);
		
		characterReady = false;
		gameModeStory = true;
		gameModeBoss = false;
		StartCoroutine(PlaySound(stageMusic,true));
		
		yield return StartCoroutine(OpenShutter());
	}
	/// <summary>
	/// Uses layout 0. It calls SetHits after SetUfo, so the new UFO receives the hits it has
	/// already taken.
	/// </summary>
	IEnumerator SetStoryMode(){
		GameManager.Instance.timeCompressed = false;
		BufferCameraInstance = (GameObject)Instantiate(BufferCamera);
		Destroy(cinematicCamera);
		GUIManager.Instance.ShutterPercentage(0);
		yield return StartCoroutine(ObjectPreloader());
		GUIManager.Instance.EnableGamingLayout(0);
		Destroy(BufferCameraInstance);
		
		if(stage == 4)
			SetPrincessCinematics(new Vector3(0.5f,0,5.5f),new Vector3(0,180,0));
		
		//Start Coroutines
		StartCoroutine(SetPlayer(storyStartPositions.player));
		SetAircraft(storyStartPositions.aircraft);
		
		while(!characterReady)
			yield return null;
		
		SetUfo(storyStartPositions.ufo);
		SetHits();
		
		characterReady = false;
		gameModeStory = true;
		gameModeBoss = false;
		StartCoroutine(PlaySound(stageMusic,true));
		
		yield return StartCoroutine(OpenShutter());
		
		// Advice is shown only on stage 1, with no stages unlocked and not continuing a run.
		if(stage == 1 && GameManager.Instance.unlockStages == 0 && !GameManager.Instance.continued)
			StartAdvice(advise1);
	}

	/// <summary>
	/// Handles the stage's cinematics
	/// </summary>
	IEnumerator DialogueSystem(){
		// Trigger cutscene
		if(GameManager.Instance.showingAdvice)
		{
			// When advice ends, this restores the controls and the mode's layout, then returns.
			// currentCinematic and lastDialogueLine are left unchanged.
			GUIManager.Instance.ShowControls();
			GameManager.Instance.ToogleAdvice();
			
			if(GameManager.Instance.storyMode
				&& gameModeStory)
				GUIManager.Instance.EnableGamingLayout(0);

			if(GameManager.Instance.storyMode
				&& gameModeBoss)
				GUIManager.Instance.EnableGamingLayout(1);

			yield break;
		}
		
		// Nothing between these checks changes currentCinematic, so at most one branch runs.
		if(currentCinematic == 0)
		{
			yield return StartCoroutine(CloseShutter());
			GUIManager.Instance.ShutterPercentage(0);
			ClearToGame();
			// Marks the intro as seen before story play starts.
			seenCinematic = 1;
			StartCoroutine(StartGameModeStory());
		}
		if(currentCinematic == 1)
		{
			yield return StartCoroutine(CloseShutter());
			GUIManager.Instance.ShutterPercentage(0);
			ClearToGame();
			StartCoroutine(StartBossMode());
		}
		if(currentCinematic == 2)
		{
			// The loads run as coroutines on GameManager rather than on this object. For stages 1
			// to 3 the shutter is not closed first.
			if(stage == 1)
				GameManager.Instance.StartCoroutine(GameManager.Instance.LoadStage(2));
			
			if(stage == 2)
				GameManager.Instance.StartCoroutine(GameManager.Instance.LoadStage(3));
			
			if(stage == 3)
				GameManager.Instance.StartCoroutine(GameManager.Instance.LoadStage(4));
			
			// The last stage saves progress 4 and returns to the menu. Stage values outside 1 to 4
			// do nothing here.
			if(stage == 4){
				yield return StartCoroutine(CloseShutter());
				GUIManager.Instance.ShutterPercentage(0);
				GameManager.Instance.SaveLastLevelProgress(4);
				GameManager.Instance.StartCoroutine(GameManager.Instance.LoadMenu());
			}
		}
		
		// Runs after any cinematic branch, but not after advice, which returns earlier.
		lastDialogueLine = -1;
	}
	
	/// <summary>
	/// Preloads all prefabs.
	/// </summary>
	IEnumerator ObjectPreloader(){
		
		//Preload
		GameObject preloaded =null;
		// Each preload prefab is instantiated once. An empty array yields no frame at all.
		for(int i=0; i<preloadPrefab.Length; i++)
		{
			preloaded = (GameObject)Instantiate(preloadPrefab[i]);
			// The check uses the prefab's name, not the instance's, because Unity names the
			// instance with "(Clone)" added.
			if(preloadPrefab[i].name == "explosion")
			{
				((Explosion)preloaded.GetComponent(typeof(Explosion))).StartCoroutine(((Explosion)preloaded.GetComponent(typeof(Explosion))).Explode(60,60));
				// One frame lets the effect's coroutine run its first step before the instance is
				// destroyed. Each matching prefab adds one frame.
				yield return null;
				Destroy(preloaded);
			}
			if(preloadPrefab[i].name == "damageText")
			{
				((DamageNumbers)preloaded.GetComponent(typeof(DamageNumbers))).target = preloaded.transform;
				((DamageNumbers)preloaded.GetComponent(typeof(DamageNumbers))).StartCoroutine(((DamageNumbers)preloaded.GetComponent(typeof(DamageNumbers))).Up(10, 0.1f,0.1f));
				yield return null;
				Destroy(preloaded);
			}
			if(preloadPrefab[i].name == "enemyBubble")
			{
				((EnemyBubble)preloaded.GetComponent(typeof(EnemyBubble))).target = preloaded.transform;
				((EnemyBubble)preloaded.GetComponent(typeof(EnemyBubble))).StartCoroutine(((EnemyBubble)preloaded.GetComponent(typeof(EnemyBubble))).Up(1,1,1));
				yield return null;
				Destroy(preloaded);
			}
			if(preloadPrefab[i].name == "enemyLifeBar")
			{
				((EnemyLifeBar)preloaded.GetComponent(typeof(EnemyLifeBar))).target = preloaded.transform;
				((EnemyLifeBar)preloaded.GetComponent(typeof(EnemyLifeBar))).StartCoroutine(((EnemyLifeBar)preloaded.GetComponent(typeof(EnemyLifeBar))).Up(1,1,1));
				yield return null;
				Destroy(preloaded);
			}
			
		}
		// Destroys the last instance made, whichever prefab it came from. Instances whose names
		// match none of the four checks are not destroyed inside the loop.
		Destroy(preloaded);
	}
	
	/// <summary>
	/// Refresh the position of the youshi.
	/// </summary>
	IEnumerator SetPlayer(Vector3 position){

		// Spawns the selected player. The camera then follows its transform and looks at its child
		// named "targetLookAt".
		characterInstance = (GameObject) Instantiate(GameManager.Instance.selectedPlayer,
		                             position, Quaternion.identity);
		TCR_Camera.Instance.character = characterInstance.transform;
		TCR_Camera.Instance.TargetLookAt = characterInstance.transform.FindChild("targetLookAt");
		
		//Weapons
		if(GameManager.Instance.continued){
			// On a continued run, waits one frame before restoring the saved weapon. It then
			// clears continued, so later spawns skip this step.
			yield return null;
			Weapon.Instance.SetActiveWeapon(GameManager.Instance.currentWeapon);
			GameManager.Instance.continued = false;
		}
	}
	
	/// <summary>
	/// Updates the boss stage where the ufo is stopped.
	/// </summary>
	IEnumerator CheckUfo(){
		// Samples the position once. The first check runs in the same frame, so ufoChecks[0] is
		// always set.
		Vector3 currentPositionUfo = ufoInstance.transform.position;
		
		// The loop stops at the first frame the UFO has moved. With 3 checks, the UFO must stay
		// still across the next 2 frames for ufoChecks[2] to be set.
		for(int i = 0;i<ufoChecks.Length;i++){
			if(ufoInstance.transform.position == currentPositionUfo)
				ufoChecks[i] = true;
			else
				break;
			yield return null;
		}
		
		// A still UFO is replaced: its spawn, its area blocker and the UFO itself are destroyed. A
		// new UFO is placed at the story start. Outside survival mode, this also resets
		// rocketBarPoints to 0 through CalculateRocketBarCheckPoint.
		if(ufoChecks[ufoChecks.Length-1])
		{
			for(int i = 0;i< ufoChecks.Length;i++)
			{
				ufoChecks[i] = false;
			}
			if(Ufo.Instance.spawnInstance != null)
				Destroy(Ufo.Instance.spawnInstance);
			
			if(Ufo.Instance.areaBlockerInstance != null)
				Destroy(Ufo.Instance.areaBlockerInstance);
			
			Destroy(ufoInstance);
			SetUfo(storyStartPositions.ufo);
			
		}
		else
		{
			// In both branches every check is cleared, so the next call starts fresh.
			for(int i = 0;i< ufoChecks.Length;i++)
			{
				ufoChecks[i] = false;
			}
		}
	}
		
	/// <summary>
	/// Restarts the status of all the characters.
	/// </summary>
	IEnumerator ClearToCinematic(){
		
		// Turns off the UFO view and lets one frame pass before the UFO is destroyed.
		if(TCR_Camera.Instance.ufoView)
		{
			TCR_Camera.Instance.ufoView = false;
			yield return null;
		}
		
		// DestroyImmediate removes the aircraft, UFO and character within this frame, not at the
		// end of it.
		DestroyImmediate(aircraftInstance);
		if(ufoInstance != null)
			DestroyImmediate(ufoInstance);
		DestroyImmediate(characterInstance);
		// The camera is found by its name, "Main Camera".
		Destroy(GameObject.Find("Main Camera"));
		
		//Destroy enemies
		DestroyAllObjectsWithTag("Enemy");
		//Destroy Items
		DestroyAllObjectsWithTag("Item");
		//Destroy Weapons
		DestroyAllObjectsWithTag("Weapon");
		//Destroy Strange weapons
		DestroyAllObjectsWithTag("WeaponStrange");
		//Destroy Boss
		DestroyAllObjectsWithTag("Boss");
	}
	
	/// <summary>
	/// Plays cinematic 0 (the intro), 1 (the boss's start) or 2 (the boss's end). Play, if on, is
	/// cleared first; the characters stand at the player's start, facing +z, with the camera behind.
	/// </summary>
	public virtual IEnumerator StartCinematic(int cinematic){
		// Play is cleared only if a mode is running. The mode flags themselves are not reset here.
		if(gameModeStory || gameModeBoss)
		{
			yield return StartCoroutine(CloseShutter());
			yield return StartCoroutine(ClearToCinematic());
		}
		currentCinematic = cinematic;
		Vector3 start = storyStartPositions.player;
		// With the start at (0,0,0), the camera stands at (0,0.3,-2.2) with a field of view of 60.
		// Duncan stands one unit right of Katy.
		SetCinematicCamera(start + new Vector3(0, 0.3f, -2.2f), Vector3.zero, 60);
		SetKatyCinematics(start, Vector3.zero);
		SetDuncanCinematics(start + Vector3.right, Vector3.zero);
		if(stage == 4)
		{
			SetKingMoonstarCinematics(start + Vector3.forward * 2, Vector3.zero);
			SetAvionProfesorCinematics(start + Vector3.right + Vector3.forward * 2, Vector3.zero);
		}
		// cinematicMusic needs an entry at this cinematic's index.
		StartCoroutine(PlaySound(cinematicMusic[cinematic], true));
		yield return StartCoroutine(OpenShutter());
		// The index picks the dialogue: 0 intro, 1 boss start, 2 boss end. currentCinematic was
		// set above so that DialogueSystem takes the matching branch when the dialogue ends.
		Dialogue[][] dialogues = {dialogueIntro, dialogueBossStart, dialogueBossEnd};
		yield return StartCoroutine(PlayDialogue(dialogues[cinematic], true));
	}
	
	public virtual IEnumerator StartBossCinematic(){
		// Returns the enumerator without starting it. The caller must pass it to StartCoroutine.
		return StartCinematic(1);
	}
	
	public virtual void StartAdvice(Dialogue[] advice){
		// Advice plays without cinematic actions. When it ends, DialogueSystem finds showingAdvice
		// set and calls ToogleAdvice again.
		GameManager.Instance.ToogleAdvice();
		StartCoroutine(PlayDialogue(advice, false));
	}
	
	/// <summary>
	/// Shows each line until a tap while its box is up, running the cinematic's actions for it;
	/// then hides the box and hands on to DialogueSystem.
	/// </summary>
	IEnumerator PlayDialogue(Dialogue[] lines, bool cinematic){
		GUIManager.Instance.ShowDialogue();
		// An empty array shows the box, hides it at once and goes straight to DialogueSystem.
		for(int i = 0; i < lines.Length; i++)
		{
			GUIManager.Instance.dialogue = lines[i];
			// The line's actions start alongside the line and are not awaited.
			if(cinematic)
				StartCoroutine(DialogueLineActions(i));
			// The do-while yields at least one frame before checking. GetMouseButtonDown is true
			// only in the frame of the press, so the tap that ended one line cannot also end the
			// next.
			do
				yield return null;
			while(!(Input.GetMouseButtonDown(0) && GUIManager.Instance.showingDialogue));
		}
		GUIManager.Instance.HideDialogue();
		yield return StartCoroutine(DialogueSystem());
	}
	
	/// <summary>
	/// The scene's waypoints, tagged "Waypoint", by name. Each one's x scale is its radius.
	/// </summary>
	public virtual void GetWaypoints(){
		waypoints = GameObject.FindGameObjectsWithTag("Waypoint");
		// Ordinal comparison sorts "W10" before "W2", so names need equal-length numbers to keep
		// their intended order.
		System.Array.Sort(waypoints, (a, b) => string.CompareOrdinal(a.name, b.name));
		numberOfWaypoints = waypoints.Length;
		waypointsSpawnRadius = new float[numberOfWaypoints];
		waypointsRadiusToCheck = new float[numberOfWaypoints];
		waypointsAreaToCalculateDistribution = new float[numberOfWaypoints];
		for(int i = 0; i < numberOfWaypoints; i++)
		{
			float radius = waypoints[i].transform.localScale.x;
			waypointsSpawnRadius[i] = radius;
			waypointsRadiusToCheck[i] = radius;
			// For example, an x scale of 2 gives an area of about 12.57.
			waypointsAreaToCalculateDistribution[i] = Mathf.PI * radius * radius;
		}
	}
	
	public virtual void SetAircraft(Vector3 position){
		aircraftInstance = (GameObject)Instantiate(aircraftPrefab, position, Quaternion.identity);
	}
	
	public virtual void SetBoss(Vector3 position, Vector3 euler){
		bossInstance = (GameObject)Instantiate(bossPrefab, position, Quaternion.Euler(euler));
	}
	
	/// <summary>
	/// Places the UFO, named "ufo" for the missiles, with the waypoints and its odds, and starts it.
	/// </summary>
	public virtual void SetUfo(Vector3 position){
		ufoInstance = (GameObject)Instantiate(ufoPrefab, position, Quaternion.identity);
		// The instance is renamed because Instantiate would otherwise add "(Clone)" to its name.
		ufoInstance.name = "ufo";
		Ufo ufo = (Ufo)ufoInstance.GetComponent(typeof(Ufo));
		ufo.numberOfWaypoints = numberOfWaypoints;
		ufo.waypoints = waypoints;
		ufo.waypointsSpawnRadius = waypointsSpawnRadius;
		ufo.waypointsRadiusToCheck = waypointsRadiusToCheck;
		ufo.waypointsAreaToCalculateDistribution = waypointsAreaToCalculateDistribution;
		// Survival mode sets the enemy cap and survival odds. Otherwise, the odds come from the
		// current rocket bar.
		if(GameManager.Instance.survivalMode)
		{
			ufo.maxEnemies = survivalModeMaxEnemies;
			ufo.SetNewEnemiesFrecuencies(enemiesFrecuenciesSurvival);
		}
		else
			CalculateRocketBarCheckPoint();
		// The UFO is started only after every field above has been set.
		ufo.StartCoroutine(ufo.StartUfo());
	}
	
	/// <summary>
	/// The UFO in play, if any, gets the hits taken so far, and its smoke.
	/// </summary>
	public virtual void SetHits(){
		if(ufoInstance != null)
			Ufo.Instance.SetHits(ufoHits);
	}
	
	/// <summary>
	/// A rocket hit the UFO: the next rocket bar begins.
	/// </summary>
	public virtual void Hit(){
		// The hit is counted first, so the next bar is computed from the new count.
		ufoHits += 1;
		CalculateRocketBarCheckPoint();
	}
	
	/// <summary>
	/// Sets up rocket bar ufoHits (the last bar at most): its points to fill, its special spawns and
	/// the UFO's enemy odds.
	/// </summary>
	public virtual void CalculateRocketBarCheckPoint(){
		// Clamps to the last bar. With 3 entries and ufoHits of 5, bar 2 is used.
		// specialSpawnInBarNumber and enemiesFrecuenciesPerBar are read at the same index.
		int bar = Mathf.Min(ufoHits, rocketBarMaxPointsNumber.Length - 1);
		rocketBarMaxPoints = rocketBarMaxPointsNumber[bar];
		specialSpawnInBar = specialSpawnInBarNumber[bar];
		rocketBarPoints = 0;
		if(ufoInstance != null)
			Ufo.Instance.SetNewEnemiesFrecuencies((UnityScript.Lang.Array)enemiesFrecuenciesPerBar[bar]);
	}
	
	public virtual IEnumerator OpenShutter(){
		return MoveShutter(100);
	}
	
	public virtual IEnumerator CloseShutter(){
		return MoveShutter(0);
	}
	
	/// <summary>
	/// Moves the shutter from where it stands to the percentage, 200 a second.
	/// </summary>
	IEnumerator MoveShutter(float percentage){
		float current = GUIManager.Instance.shutter;
		// The exact comparison ends the loop because MoveTowards returns the target exactly once
		// it is within one step. From 0 to 100 this takes half a second. If the shutter is already
		// at the target, no frame is yielded.
		while(current != percentage)
		{
			current = Mathf.MoveTowards(current, percentage, 200 * Time.deltaTime);
			GUIManager.Instance.ShutterPercentage(current);
			yield return null;
		}
	}
	
	/// <summary>
	/// Fades out what plays over audioFadeTime, then plays the clip at its volume.
	/// </summary>
	public virtual IEnumerator PlaySound(AudioClipPlus sound, bool loop){
		float volume = audioSource.volume;
		// The fade stops early if the audio stops, and is skipped if nothing is playing or
		// audioFadeTime is 0. For example, with audioFadeTime 1 and volume 0.8, at t of 0.5 the
		// volume is 0.4.
		for(float t = audioFadeTime; t > 0 && audioSource.isPlaying; t -= Time.deltaTime)
		{
			audioSource.volume = volume * t / audioFadeTime;
			yield return null;
		}
		audioSource.clip = sound.clip;
		// The clip's own volume replaces the faded one, so the old volume is not restored.
		audioSource.volume = sound.volume;
		audioSource.loop = loop;
		audioSource.Play();
	}
	
	public virtual void ClearToGame(){
		// The cinematic camera is not in this list. The mode entries destroy it themselves.
		DestroyObjectsInArray(new GameObject[] {katyCinematicsInstance, duncanCinematicsInstance, avionProfesorCinematicsInstance, ufoCinematicsInstance, kingMoonstarCinematicsInstance, princessCinematicsInstance, bossCinematicsInstance});
	}
	
	public virtual void DestroyObjectsInArray(GameObject[] objects){
		for(int i = 0; i < objects.Length; i++)
			Destroy(objects[i]);
	}
	
	public virtual void DestroyAllObjectsWithTag(string tag){
		DestroyObjectsInArray(GameObject.FindGameObjectsWithTag(tag));
	}
	
	public virtual void SetKatyCinematics(Vector3 position, Vector3 euler){
		katyCinematicsInstance = PlaceCinematics(katyCinematics, position, euler, out katyActions);
	}
	
	public virtual void SetDuncanCinematics(Vector3 position, Vector3 euler){
		duncanCinematicsInstance = PlaceCinematics(duncanCinematics, position, euler, out duncanActions);
	}
	
	public virtual void SetAvionProfesorCinematics(Vector3 position, Vector3 euler){
		avionProfesorCinematicsInstance = PlaceCinematics(avionProfesorCinematics, position, euler, out avionProfesorActions);
	}
	
	public virtual void SetUfoCinematics(Vector3 position, Vector3 euler){
		ufoCinematicsInstance = PlaceCinematics(ufoCinematics, position, euler, out ufoActions);
	}
	
	public virtual void SetBossCinematics(Vector3 position, Vector3 euler){
		bossCinematicsInstance = PlaceCinematics(bossCinematics, position, euler, out bossActions);
	}
	
	public virtual void SetKingMoonstarCinematics(Vector3 position, Vector3 euler){
		kingMoonstarCinematicsInstance = PlaceCinematics(kingMoonstarCinematics, position, euler, out kingMoonstarActions);
	}
	
	public virtual void SetPrincessCinematics(Vector3 position, Vector3 euler){
		princessCinematicsInstance = PlaceCinematics(princessCinematics, position, euler, out princessActions);
	}
	
	GameObject PlaceCinematics(GameObject prefab, Vector3 position, Vector3 euler, out CinematicActions actions){
		GameObject instance = (GameObject)Instantiate(prefab, position, Quaternion.Euler(euler));
		// GetComponent gives null if the prefab has no CinematicActions, and that null is what the
		// out field receives.
		actions = (CinematicActions)instance.GetComponent(typeof(CinematicActions));
		return instance;
	}
	
	/// <summary>
	/// The cinematic camera, made once and moved after.
	/// </summary>
	public virtual void SetCinematicCamera(Vector3 position, Vector3 euler, float fieldOfView){
		// Unity's == returns null for a destroyed object, so a new camera is made here after a
		// mode entry has destroyed the old one.
		if(cinematicCamera == null)
		{
			cinematicCamera = new GameObject("cinematicCamera");
			cinematicCamera.AddComponent(typeof(Camera));
			cinematicCamera.AddComponent(typeof(CinematicActions));
		}
		cinematicCamera.transform.position = position;
		cinematicCamera.transform.rotation = Quaternion.Euler(euler);
		((Camera)cinematicCamera.GetComponent(typeof(Camera))).fieldOfView = fieldOfView;
	}
}
