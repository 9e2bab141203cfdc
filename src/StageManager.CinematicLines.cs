/*
 * Plays the scripted part of each cutscene, driven by the dialogue line on screen. For each stage,
 * cinematic and dialogue line, it switches the legacy Animation clips on the actors, starts turns
 * and moves through their action components, and spawns or destroys props such as the UFO,
 * explosion, boss and King Moonstar. The shared fields stage, currentCinematic and
 * lastDialogueLine pick the branch. lastDialogueLine is written only at the end, and every branch
 * is skipped when the line equals it. Most branches finish in one frame. The longer ones hide the
 * dialogue box, wait on WaitForSeconds between steps, then show it again. The method must
 * therefore run through StartCoroutine for those waits to take effect.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity behaviour "StageManager".
/// </summary> 
public partial class StageManager : MonoBehaviour {
	IEnumerator DialogueLineActions(int dialogueLine) {
		// Stage 1 turns characters with ApplyStaticRotation using signed angles such as 128 and
		// -128. Later stages use ApplyStaticRotation2 instead.
		if (stage == 1) {
			if (currentCinematic == 0) {
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("Talk");
					katyActions.EnemyBubbleUp (1, 0.1f, 1);
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("Talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					// The plane is placed at (-5.5, 2.5, 0.5) with rotation (35, 120, 0).
					// MovePlane then heads for (-4, 0.05, -0.9) with rotation (0, 120, 0), taking
					// the 35 degree x tilt away during the move; its last argument is 0.25.
					SetAvionProfesorCinematics (new Vector3 (-5.5f, 2.5f, 0.5f), new Vector3 (35, 120, 0));
					avionProfesorActions.StartCoroutine (avionProfesorActions.MovePlane (new Vector3 (-4, 0.05f, -0.9f), new Vector3 (0, 120, 0), 0.25f));
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					// The two characters turn in opposite senses, 128 and -31, both with argument
					// 0.1. Katy's rotating flag is cleared when the next line arrives, but
					// Duncan's is not cleared anywhere in this cinematic.
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation (128, 0.1f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation (-31, 0.1f));
				}
				if (dialogueLine == 5 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
				}
				if (dialogueLine == 6 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					// -128 is the negation of Katy's earlier 128, so this turn goes the other way.
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation (-128, 0.1f));
				}
				if (dialogueLine == 7 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					// The first EnemyBubbleUp argument is 3 here and the last is 0.5, where the
					// earlier calls in this cinematic pass 1 or 2 and 1.
					katyActions.EnemyBubbleUp (3, 0.1f, 0.5f);
				}
				if (dialogueLine == 8 && lastDialogueLine != dialogueLine) {
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation (128, 0.1f));
				}
			}
			if (currentCinematic == 1) {
				if (dialogueLine == 0 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("Talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation (128, 0.1f));
					// Duncan turns to -52 here instead of the -31 used in cinematic 0. Both flags
					// are cleared at the start of the next line before the boss sequence.
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation (-52, 0.1f));
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					// Both rotating flags are cleared before the scripted run. The dialogue box is
					// hidden until ShowDialogue at the end of this block. The waits add up to one
					// frame plus 0.75 + 0.5 + 0.5 + 5 = 6.75 seconds.
					katyActions.rotating = false;
					duncanActions.rotating = false;
					GUIManager.Instance.HideDialogue ();
					SetUfoCinematics (new Vector3 (6, 3, 1.3f), new Vector3 (0, 0, 30));
					// Waits one frame after hiding the dialogue and placing the UFO, before the
					// characters start running.
					yield return null;
					
					katyCinematicsInstance.animation.CrossFade ("RunLight", 0.15f);
					// Each target is the current position plus the facing direction times a
					// distance: Katy goes 2 units ahead and Duncan 3, both with argument 0.5. The
					// target is computed when the call is made, so turning the character later
					// does not move it.
					katyActions.StartCoroutine (katyActions.MoveCharacterTo (katyCinematicsInstance.transform.position + katyCinematicsInstance.transform.forward * 2, 0.5f));
					duncanCinematicsInstance.animation.CrossFade ("RunLight", 0.15f);
					duncanActions.StartCoroutine (duncanActions.MoveCharacterTo (duncanCinematicsInstance.transform.position + duncanCinematicsInstance.transform.forward * 3, 0.5f));
					// GetComponent is called twice, once for the object that runs the coroutine
					// and once to build it. It must find a CinematicActions on the camera, or the
					// call throws. Only the stage 4 opening adds that component in this method.
					cinematicCamera.GetComponent<CinematicActions> ().StartCoroutine (cinematicCamera.GetComponent<CinematicActions> ().MoveCamera (new Vector3 (0, 0.3f, -2.2f), new Vector3 (350, 0, 0), 0.5f));
					yield return new WaitForSeconds (0.75f);
					
					// The UFO is sent to (0, 0, 1), the spot where the boss is placed after the
					// UFO is destroyed. The explosion below is spawned at the origin instead.
					ufoActions.StartCoroutine (ufoActions.MoveUfoTo (new Vector3 (0, 0, 1), 9, 9, 5));
					yield return new WaitForSeconds (0.5f);
					
					// Instantiate with Quaternion.identity gives Euler angles of (0, 0, 0), so
					// only x ends up at -90. Quaternion and Vector3 are structs, so the edited
					// copies have no effect until they are written back to transform.rotation.
					explosionInstance = (GameObject)Instantiate (explosionPrefab, Vector3.zero, Quaternion.identity);
					Quaternion explosionRotation = explosionInstance.transform.rotation;
					Vector3 explosionEuler = explosionRotation.eulerAngles;
					explosionEuler.x = -90;
					explosionRotation.eulerAngles = explosionEuler;
					explosionInstance.transform.rotation = explosionRotation;
					
					yield return new WaitForSeconds (0.5f);
					
					// The UFO is destroyed 1 second after MoveUfoTo was started (0.5 + 0.5), with
					// the explosion spawned halfway.
					Destroy (ufoCinematicsInstance);
					
					// The boss takes the UFO's end point (0, 0, 1), turned 180 degrees about y.
					// Five seconds then pass before the camera moves in.
					SetBossCinematics (new Vector3 (0, 0, 1), new Vector3 (0, 180, 0));
					
					yield return new WaitForSeconds (5);
					
					// The camera goes to (0, 0.25, -1.5) with x rotation 358. ShowDialogue undoes
					// the HideDialogue from the top of this block.
					cinematicCamera.GetComponent<CinematicActions> ().StartCoroutine (cinematicCamera.GetComponent<CinematicActions> ().MoveCamera (new Vector3 (0, 0.25f, -1.5f), new Vector3 (358, 0, 0), 0.5f));
					GUIManager.Instance.ShowDialogue ();
				}
			}
		}
		
		if (stage == 2) {
			if (currentCinematic == 0) {
				// From stage 2 on, turns use ApplyStaticRotation2 with values written between 0
				// and 360, such as 243 here.
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (243, 0.1f));
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					katyCinematicsInstance.animation.CrossFade ("Talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					// The plane starts at (-7, -1, -9.7) with rotation (35, 140, 0). It moves to
					// (-1.16, -1.9, -10.5) with rotation (0, 150, 0), last argument 1.
					SetAvionProfesorCinematics (new Vector3 (-7, -1, -9.7f), new Vector3 (35, 140, 0));
					avionProfesorActions.StartCoroutine (avionProfesorActions.MovePlane (new Vector3 (-1.16f, -1.9f, -10.5f), new Vector3 (0, 150, 0), 1));
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					// Duncan turns to -151 here. On the next line his flag is cleared and a turn
					// to 55 is started in its place.
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (-151, 0.1f));
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					duncanActions.rotating = false;
					katyCinematicsInstance.animation.CrossFade ("Talk");
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (55, 0.1f));
				}
				if (dialogueLine == 5 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 6 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					// Both characters get EnemyBubbleUp (2, 0.1f, 1), and Duncan starts a turn to
					// 230 that no later line in this cinematic clears.
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (230, 0.1f));
				}
			}
			if (currentCinematic == 1) {
				if (dialogueLine == 0 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("Talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					// Same order as the stage 1 boss entrance, but the waits total 0.5 + 0.5 + 1 =
					// 2 seconds. The UFO target, explosion and boss all share z = -3.85.
					GUIManager.Instance.HideDialogue ();
					SetUfoCinematics (new Vector3 (2.6f, 6, -10), new Vector3 (45, 0, 0));
					ufoActions.StartCoroutine (ufoActions.MoveUfoTo (new Vector3 (0, 0, -3.85f), 9, 9, 5));
					yield return new WaitForSeconds (0.5f);
					
					// The explosion spawns at the UFO's target (0, 0, -3.85), and its x Euler
					// angle is set to 275 by the same copy and write-back steps.
					explosionInstance = (GameObject)Instantiate (explosionPrefab, new Vector3 (0, 0, -3.85f), Quaternion.identity);
					Quaternion explosionRotation = explosionInstance.transform.rotation;
					Vector3 explosionEuler = explosionRotation.eulerAngles;
					explosionEuler.x = 275;
					explosionRotation.eulerAngles = explosionEuler;
					explosionInstance.transform.rotation = explosionRotation;
					
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (106, 0.1f));
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (108, 0.1f));
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					// The cinematic flag is set on whatever enemyBubbleInstance holds after
					// EnemyBubbleUp has run. Moving this line above the EnemyBubbleUp call would
					// change which object receives it. The same order is kept at every later use.
					katyActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
					
					yield return new WaitForSeconds (0.5f);
					
					Destroy (ufoCinematicsInstance);
					
					// The boss sits 0.5 units along x from the explosion point, with y rotation
					// 279.
					SetBossCinematics (new Vector3 (0.5f, 0, -3.85f), new Vector3 (0, 279, 0));
					// The camera move has argument 0.75 and the wait after it is 1 second. The
					// move is started before the wait, so it runs during the wait.
					cinematicCamera.GetComponent<CinematicActions> ().StartCoroutine (cinematicCamera.GetComponent<CinematicActions> ().MoveCamera (new Vector3 (-6.1f, 0.81f, -3.1f), new Vector3 (17.69f, 69.92f, 0), 0.75f));
					
					yield return new WaitForSeconds (1);
					
					GUIManager.Instance.ShowDialogue ();
					// Once the dialogue is back, Katy takes Talk and Duncan IdleLight for the next
					// spoken line.
					katyCinematicsInstance.animation.CrossFade ("Talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					// Only Duncan gets a bubble on this line, with first argument 3, and its
					// cinematic flag is set right after.
					duncanActions.EnemyBubbleUp (3, 0.1f, 1);
					duncanActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
				}
			}
			if (currentCinematic == 2) {
				if (dialogueLine == 0 && lastDialogueLine != dialogueLine) {
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (145, 0.2f));
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (211, 0.2f));
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					katyCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("Talk");
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (145, 0.2f));
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 5 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					katyActions.EnemyBubbleUp (3, 0.1f, 1);
					katyActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
				}
				if (dialogueLine == 6 && lastDialogueLine != dialogueLine) {
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (211, 0.2f));
				}
				if (dialogueLine == 7 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
			}
		}
		
		if (stage == 3) {
			if (currentCinematic == 0) {
				// Stage 3 opens with Katy turning to 130. On the next line that flag is cleared
				// and turns to 224 (Katy) and 246 (Duncan) are started.
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (130, 0.2f));
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (224, 0.2f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (246, 0.2f));
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					// Both flags are cleared together, because both characters were given turns on
					// the previous line.
					katyActions.rotating = false;
					duncanActions.rotating = false;
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					katyCinematicsInstance.animation.CrossFade ("Talk");
					// Katy turns to 180. On the next line her flag is cleared and Duncan is sent
					// to the same 180.
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (180, 0.2f));
				}
				if (dialogueLine == 5 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (180, 0.2f));
				}
			}
			if (currentCinematic == 1) {
				if (dialogueLine == 0 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("Talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					// Stage 3 boss entrance: the UFO target, explosion and boss all sit at the
					// origin. The waits total 0.5 + 0.5 + 1 = 2 seconds.
					GUIManager.Instance.HideDialogue ();
					SetUfoCinematics (new Vector3 (-2, 3, -5.8f), new Vector3 (30, 0, 0));
					ufoActions.StartCoroutine (ufoActions.MoveUfoTo (new Vector3 (0, 0, 0), 9, 9, 5));
					yield return new WaitForSeconds (0.5f);
					
					explosionInstance = (GameObject)Instantiate (explosionPrefab, new Vector3 (0, 0, 0), Quaternion.identity);
					Quaternion explosionRotation = explosionInstance.transform.rotation;
					Vector3 explosionEuler = explosionRotation.eulerAngles;
					// x Euler 145 for this explosion, set the same way as the others.
					explosionEuler.x = 145;
					explosionRotation.eulerAngles = explosionEuler;
					explosionInstance.transform.rotation = explosionRotation;
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (347, 0.3f));
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (333, 0.1f));
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
					yield return new WaitForSeconds (0.5f);
					
					Destroy (ufoCinematicsInstance);
					// The boss stands at the origin with y rotation 155.
					SetBossCinematics (new Vector3 (0, 0, 0), new Vector3 (0, 155, 0));
					// The camera rotation (-2, -25.3, 0) uses negative angles where the other
					// camera moves use 0 to 360 values. The move argument is 1.2 against a
					// 1-second wait.
					cinematicCamera.GetComponent<CinematicActions> ().StartCoroutine (cinematicCamera.GetComponent<CinematicActions> ().MoveCamera (new Vector3 (1.12f, 0.37f, -2.4f), new Vector3 (-2, -25.3f, 0), 1.2f));
					
					yield return new WaitForSeconds (1);
					
					GUIManager.Instance.ShowDialogue ();
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanActions.rotating = false;
				}
			}
			
			
			if (currentCinematic == 2) {
				if (dialogueLine == 0 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					// The dialogue stays hidden for 0.5 + 6 + 0.6 = 7.1 seconds while the boss is
					// replaced by King Moonstar at the explosion point (8, -2, -10).
					GUIManager.Instance.HideDialogue ();
					explosionInstance = (GameObject)Instantiate (explosionPrefab, new Vector3 (8, -2, -10), Quaternion.identity);
					Quaternion explosionRotation = explosionInstance.transform.rotation;
					Vector3 explosionEuler = explosionRotation.eulerAngles;
					explosionEuler.x = 130;
					explosionRotation.eulerAngles = explosionEuler;
					explosionInstance.transform.rotation = explosionRotation;
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
					// Subtracting forward * 0.5 pushes each character half a unit backwards, with
					// argument 0.1. The later move adds the same offset, so if their facing has
					// not changed they end where they started.
					duncanActions.StartCoroutine (duncanActions.MoveCharacterTo (duncanCinematicsInstance.transform.position - duncanCinematicsInstance.transform.forward * 0.5f, 0.1f));
					katyActions.StartCoroutine (katyActions.MoveCharacterTo (katyCinematicsInstance.transform.position - katyCinematicsInstance.transform.forward * 0.5f, 0.1f));
					yield return new WaitForSeconds (0.5f);
					
					// The boss is destroyed before King Moonstar is placed at the explosion point
					// with y rotation 130.
					Destroy (bossCinematicsInstance);
					SetKingMoonstarCinematics (new Vector3 (8, -2, -10), new Vector3 (0, 130, 0));
					yield return new WaitForSeconds (6);
					
					// Play switches to RunLight at once, without the blend CrossFade gives
					// elsewhere.
					katyCinematicsInstance.animation.Play ("RunLight");
					duncanCinematicsInstance.animation.Play ("RunLight");
					duncanActions.StartCoroutine (duncanActions.MoveCharacterTo (duncanCinematicsInstance.transform.position + duncanCinematicsInstance.transform.forward * 0.5f, 0.3f));
					katyActions.StartCoroutine (katyActions.MoveCharacterTo (katyCinematicsInstance.transform.position + katyCinematicsInstance.transform.forward * 0.5f, 0.3f));
					
					yield return new WaitForSeconds (0.6f);
					
					// After the 0.6-second wait, which is longer than the 0.3 move argument,
					// Duncan idles, Katy talks and the dialogue returns.
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					katyCinematicsInstance.animation.CrossFade ("Talk");
					GUIManager.Instance.ShowDialogue ();
				}
				
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					kingMoonstarActions.EnemyBubbleUp (2, 0.1f, 1);
					// The bubble goes over King Moonstar through kingMoonstarActions, and its
					// cinematic flag is set after the EnemyBubbleUp call, as with the other
					// characters.
					kingMoonstarActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (355, 0.2f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (355, 0.3f));
				}
				if (dialogueLine == 5 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanActions.rotating = false;
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (324, 0.2f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (305, 0.3f));
					// King Moonstar's clips are named "walk" and "tpose" in lower case. Clip names
					// are looked up by exact string, so each model keeps its own spelling. His
					// clip alternates with the dialogue lines up to 12.
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
				}
				
				if (dialogueLine == 6 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanActions.rotating = false;
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
					katyCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 7 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
				}
				if (dialogueLine == 8 && lastDialogueLine != dialogueLine) {
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanActions.enemyBubbleInstance.GetComponent<EnemyBubble> ().cinematic = true;
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 9 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
				}
				if (dialogueLine == 10 && lastDialogueLine != dialogueLine) {
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (355, 0.2f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (355, 0.3f));
				}
				if (dialogueLine == 11 && lastDialogueLine != dialogueLine) {
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
					katyActions.rotating = false;
					duncanActions.rotating = false;
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (324, 0.2f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (305, 0.3f));
				}
				if (dialogueLine == 12 && lastDialogueLine != dialogueLine) {
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
					katyActions.rotating = false;
					duncanActions.rotating = false;
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (324, 0.2f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (305, 0.3f));
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
				}
				if (dialogueLine == 13 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanActions.rotating = false;
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (355, 0.2f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (355, 0.3f));
					katyCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 14 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
					katyActions.rotating = false;
					duncanActions.rotating = false;
				}
				if (dialogueLine == 15 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 16 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
			}
		}
		
		if (stage == 4) {
			if (currentCinematic == 0) {
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					// King Moonstar has a rotating flag and ApplyStaticRotation2 on
					// kingMoonstarActions, handled the same way as the two characters: turn to 133
					// here, flag cleared on the next line, then a turn to 64.
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					kingMoonstarActions.StartCoroutine (kingMoonstarActions.ApplyStaticRotation2 (133, 0.3f));
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					kingMoonstarActions.rotating = false;
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (87, 0.2f));
					kingMoonstarActions.StartCoroutine (kingMoonstarActions.ApplyStaticRotation2 (64, 0.3f));
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					// The dialogue is hidden for the 1-second wait while the UFO descends and the
					// camera moves.
					GUIManager.Instance.HideDialogue ();
					kingMoonstarActions.rotating = false;
					duncanActions.rotating = false;
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
					SetUfoCinematics (new Vector3 (0.5f, 3, 5), new Vector3 (0, 180, 0));
					// The UFO is placed at (0.5, 3, 5). MovePlane2 takes it to (0.5, 1.2, 5) with
					// the same (0, 180, 0) rotation, argument 0.5.
					ufoActions.StartCoroutine (ufoActions.MovePlane2 (new Vector3 (0.5f, 1.2f, 5), new Vector3 (0, 180, 0), 0.5f));
					// A CinematicActions component is added to the camera before the GetComponent
					// on the next line reads it. Every other camera move in this method only
					// fetches it.
					cinematicCamera.AddComponent (typeof(CinematicActions));
					cinematicCamera.GetComponent<CinematicActions> ().StartCoroutine (cinematicCamera.GetComponent<CinematicActions> ().MoveCamera (new Vector3 (0.5f, 2.05f, -0.37f), new Vector3 (26, 0, 0), 1));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (22, 0.2f));
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (327, 0.2f));
					avionProfesorActions.StartCoroutine (avionProfesorActions.ApplyStaticRotation2 (301, 0.2f));
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					yield return new WaitForSeconds (1);
					
					GUIManager.Instance.ShowDialogue ();
					ufoCinematicsInstance.animation.CrossFade ("talk");
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanActions.rotating = false;
					avionProfesorActions.rotating = false;
					ufoCinematicsInstance.animation.CrossFade ("tpose");
					katyCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 5 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 6 && lastDialogueLine != dialogueLine) {
					ufoCinematicsInstance.animation.CrossFade ("talk");
				}
				if (dialogueLine == 7 && lastDialogueLine != dialogueLine) {
					ufoCinematicsInstance.animation.CrossFade ("tpose");
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 8 && lastDialogueLine != dialogueLine) {
					ufoCinematicsInstance.animation.CrossFade ("talk");
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
			}
			
			if (currentCinematic == 1) {
				if (dialogueLine == 1 && lastDialogueLine != dialogueLine) {
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
					// King Moonstar steps half a unit along his own facing, argument 0.3, while
					// Katy and Duncan turn toward 340 and 30.
					kingMoonstarActions.StartCoroutine (kingMoonstarActions.MoveCharacterTo (kingMoonstarCinematicsInstance.transform.position + kingMoonstarCinematicsInstance.transform.forward * 0.5f, 0.3f));
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (30, 0.2f));
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (340, 0.2f));
				}
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					// The dialogue is hidden for 4 seconds, the same value passed to the boss
					// move, the camera move and both door moves.
					GUIManager.Instance.HideDialogue ();
					katyActions.rotating = false;
					duncanActions.rotating = false;
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
					duncanActions.EnemyBubbleUp (2, 0.1f, 1);
					katyActions.EnemyBubbleUp (2, 0.1f, 1);
					// Every actor here is turned to 360 with argument 0.2. The earlier flags of
					// Katy and Duncan were cleared just above.
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (360, 0.2f));
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (360, 0.2f));
					avionProfesorActions.StartCoroutine (avionProfesorActions.ApplyStaticRotation2 (360, 0.2f));
					kingMoonstarActions.StartCoroutine (kingMoonstarActions.ApplyStaticRotation2 (360, 0.2f));
					
					// The boss is placed at z 10. Subtracting Vector3.forward * 3 uses the world z
					// axis, not the boss's facing, so the target is z 7.
					SetBossCinematics (new Vector3 (0.5f, 0.085f, 10), new Vector3 (0, 180, 0));
					bossActions.StartCoroutine (bossActions.MoveCharacterTo2 (bossCinematicsInstance.transform.position - Vector3.forward * 3, 4));
					// Indexing the Animation by clip name gives that clip's AnimationState, so the
					// boss's idle plays at a third of normal speed.
					bossCinematicsInstance.animation ["idle"].speed = 0.33f;
					cinematicCamera.GetComponent<CinematicActions> ().StartCoroutine (cinematicCamera.GetComponent<CinematicActions> ().MoveCamera (new Vector3 (0.5f, 1.4f, 2.3f), new Vector3 (0.5f, 0, 0), 4));
					// GameObject.Find searches active scene objects by name and returns null when
					// none matches, in which case reading .transform throws. Each door then moves
					// 5 units along its own forward axis with argument 4.
					GameObject headDoor1Gameobject = GameObject.Find ("headDoor1");
					Transform headDoor1Transform = headDoor1Gameobject.transform;
					CinematicActions headDoor1Actions = (CinematicActions)headDoor1Gameobject.GetComponent (typeof(CinematicActions));
					headDoor1Actions.StartCoroutine (headDoor1Actions.MoveCharacterTo (headDoor1Transform.position + headDoor1Transform.forward * 5, 4));
					GameObject headDoor2Gameobject = GameObject.Find ("headDoor2");
					Transform headDoor2Transform = headDoor2Gameobject.transform;
					CinematicActions headDoor2Actions = (CinematicActions)headDoor2Gameobject.GetComponent (typeof(CinematicActions));
					headDoor2Actions.StartCoroutine (headDoor2Actions.MoveCharacterTo (headDoor2Transform.position + headDoor2Transform.forward * 5, 4));
					yield return new WaitForSeconds (4);
					
					GUIManager.Instance.ShowDialogue ();
				}
			}
			if (currentCinematic == 2) {
				if (dialogueLine == 2 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("Talk");
					duncanActions.StartCoroutine (duncanActions.ApplyStaticRotation2 (220, 0.3f));
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (120, 0.4f));
				}
				if (dialogueLine == 3 && lastDialogueLine != dialogueLine) {
					GUIManager.Instance.HideDialogue ();
					katyActions.rotating = false;
					duncanActions.rotating = false;
					// Duncan's cinematic object is destroyed and the camera is reset to field of
					// view argument 60. The dialogue stays hidden for the 5-second wait.
					Destroy (duncanCinematicsInstance);
					SetKingMoonstarCinematics (new Vector3 (2.2f, 0, 3), new Vector3 (0, 245, 0));
					SetCinematicCamera (new Vector3 (-0.5f, 1, 2.4f), new Vector3 (24.6f, 43.5f, 0), 60);
					// Unity's == reports a destroyed object as null, so the princess is created
					// here only when no instance is present.
					if (princessCinematicsInstance == null)
						SetPrincessCinematics (new Vector3 (0.5f, 0, 5.5f), new Vector3 (0, 180, 0));
					// ChangeFace(1) is called before the goingOut clip starts.
					princessActions.ChangeFace (1);
					princessCinematicsInstance.animation.CrossFade ("goingOut");
					
					yield return new WaitForSeconds (5);
					
					GUIManager.Instance.ShowDialogue ();
					kingMoonstarActions.StartCoroutine (kingMoonstarActions.ApplyStaticRotation2 (315, 0.1f));
				}
				if (dialogueLine == 4 && lastDialogueLine != dialogueLine) {
					// Destroy removes objects at the end of the frame. The old Katy, Duncan, plane
					// and princess are therefore still present while the Set calls below run, and
					// the camera is reset with argument 50.
					Destroy (katyCinematicsInstance);
					Destroy (duncanCinematicsInstance);
					Destroy (avionProfesorCinematicsInstance);
					Destroy (princessCinematicsInstance);
					SetCinematicCamera (new Vector3 (0.5f, 2.08f, -0.37f), new Vector3 (33, 0, 0), 50);
					SetAvionProfesorCinematics (new Vector3 (-1, 0, 3.8f), new Vector3 (0, -247, 0));
					SetKatyCinematics (new Vector3 (-1, 0, 2.7f), new Vector3 (0, 86, 0));
					SetDuncanCinematics (new Vector3 (-0.28f, 0, 4.2f), new Vector3 (0, -231, 0));
					SetPrincessCinematics (new Vector3 (1.5f, 0, 4), new Vector3 (0, -150, 0));
					// Play starts the princess's idle at once, with no blend from the goingOut
					// clip.
					princessCinematicsInstance.animation.Play ("idle");
					kingMoonstarActions.StartCoroutine (kingMoonstarActions.MoveCharacterTo (kingMoonstarCinematicsInstance.transform.position + kingMoonstarCinematicsInstance.transform.forward * 0.5f, 0.3f));
					kingMoonstarCinematicsInstance.animation.Play ("walk");
				}
				if (dialogueLine == 5 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanActions.rotating = false;
					katyActions.StartCoroutine (katyActions.ApplyStaticRotation2 (58, 0.3f));
					princessCinematicsInstance.animation ["talk"].speed = 0.5f;
					princessCinematicsInstance.animation.Play ("talk");
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
				}
				if (dialogueLine == 6 && lastDialogueLine != dialogueLine) {
					katyActions.rotating = false;
					duncanActions.rotating = false;
					kingMoonstarCinematicsInstance.animation.CrossFade ("walk");
					princessCinematicsInstance.animation.Play ("idle");
					// King Moonstar turns to 260 and his flag is cleared on the next line, when
					// the princess turns to 250.
					kingMoonstarActions.StartCoroutine (kingMoonstarActions.ApplyStaticRotation2 (260, 0.4f));
				}
				if (dialogueLine == 7 && lastDialogueLine != dialogueLine) {
					kingMoonstarActions.rotating = false;
					princessActions.StartCoroutine (princessActions.ApplyStaticRotation2 (250, 0.4f));
					princessCinematicsInstance.animation.Play ("talk");
					kingMoonstarCinematicsInstance.animation.CrossFade ("tpose");
				}
				if (dialogueLine == 8 && lastDialogueLine != dialogueLine) {
					princessCinematicsInstance.animation.Play ("idle");
					duncanCinematicsInstance.animation.CrossFade ("Talk");
				}
				if (dialogueLine == 9 && lastDialogueLine != dialogueLine) {
					duncanCinematicsInstance.animation.CrossFade ("IdleLight");
				}
				if (dialogueLine == 10 && lastDialogueLine != dialogueLine) {
					katyCinematicsInstance.animation.CrossFade ("Talk");
				}
			}
		}
		// Recorded only after the chosen branch has finished all its waits. From then on, a call
		// with the same value skips its block.
		lastDialogueLine = dialogueLine;
		// A final one-frame yield, so even when no branch matched, the coroutine finishes on the
		// frame after it starts.
		yield return null;
	}
}
