/*
 * Runs the stage's start-up as a coroutine, chosen by the mode flags. With neither story nor boss
 * play active it begins the stage and then loops for good, watching the UFO. After a death in
 * story or boss play it tells every enemy, waits, closes the shutter, puts the player, aircraft,
 * UFO or boss and hits back at their start positions, waits for the character to report ready and
 * reopens the shutter. In survival it stores the stage's points and returns to the menu.
 */
using UnityEngine;
using System.Collections;

public partial class StageManager : MonoBehaviour
{
    IEnumerator Start()
    {
        // Normal time flow is restored at every start, whatever the previous attempt left.
        GameManager.Instance.timeCompressed = false;
        if (!gameModeStory && !gameModeBoss)
        {
            // The stage's load: the intro in story mode, or straight into play on a continue and
            // in survival. Then, all through the story phase, a UFO that stops on its way to a
            // point is replaced. Its agent must still have a path, as the moving flag is cleared a
            // frame after the arrival; the check runs on the UFO, so it ends with it.
            StartCoroutine(GameManager.Instance.storyMode && !GameManager.Instance.continued ? StartCinematic(0) : SetStoryMode());
            while (true)
                yield return gameModeStory && ufoInstance != null && Ufo.Instance.moving && Ufo.Instance.agent.hasPath ? Ufo.Instance.StartCoroutine(CheckUfo()) : null;
        }
        else if (GameManager.Instance.storyMode && gameModeStory)
        {
            // The UFO's hit count is copied before SetHits runs further down.
            ufoHits = Ufo.Instance.hits;
            var allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
            for (var k = 0; k < allEnemies.Length; k++)
                allEnemies[k].SendMessage("PlayerDead", 0, SendMessageOptions.DontRequireReceiver);

            yield return new WaitForSeconds(deadWaitTime);
            // The shutter is closed before anything moves, so the repositioning below stays out of
            // view.
            yield return StartCoroutine(CloseShutter());

            GUIManager.Instance.ShutterPercentage(0);
            yield return StartCoroutine(ClearToCinematic());

            // Player Position
            StartCoroutine(SetPlayer(storyStartPositions.player));
            Weapon.Instance.ClearSecondaryWeapon();

            // Life Bar reset
            GUIManager.Instance.lifeBar.setPercentage(100);

            // Aircraft Position
            SetAircraft(storyStartPositions.aircraft);

            // Ufo Position
            SetUfo(storyStartPositions.ufo);

            // Hits Reset
            SetHits();

            // CheckPoints
            CalculateRocketBarCheckPoint();

            while (!characterReady) yield return null;
            // Cleared so the next restart waits for a fresh ready signal.
            characterReady = false;
            yield return StartCoroutine(OpenShutter());
        }
        else if (GameManager.Instance.storyMode && gameModeBoss)
        {
            var allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
            for (var k = 0; k < allEnemies.Length; k++)
                allEnemies[k].SendMessage("PlayerDead", 0);

            yield return new WaitForSeconds(deadWaitTime);

            yield return StartCoroutine(CloseShutter());

            GUIManager.Instance.ShutterPercentage(0);
            if (stage == 4 && gameModeBoss)
            {
                // The hands from the previous attempt go before new ones are spawned below, so no
                // duplicates remain.
                Destroy(GameObject.Find("handr(Clone)"));
                Destroy(GameObject.Find("handl(Clone)"));
            }
            yield return StartCoroutine(ClearToCinematic());
            GUIManager.Instance.EnableGamingLayout(1);

            Destroy(BufferCameraInstance);

            // Player Position
            StartCoroutine(SetPlayer(bossStartPositions.player));
            if (stage == 4)
            {
                SetPrincessCinematics(new Vector3(0.5f, 0, 5.5f), new Vector3(0, 180, 0));
                var hand = (GameObject)Instantiate(addToBossMode[0], new Vector3(-7.4f, 0.9f, 6.9f), Quaternion.identity);
                var handRotation = hand.transform.rotation;
                var handAngles = handRotation.eulerAngles;
                handAngles.y = 180;
                // Spawned with no rotation, the hand ends up facing (0, 180, 0).
                handRotation.eulerAngles = handAngles;
                hand.transform.rotation = handRotation;
                var hand1 = (GameObject)Instantiate(addToBossMode[1], new Vector3(8.6f, 0.9f, 6.9f), Quaternion.identity);
                var hand1Rotation = hand1.transform.rotation;
                var hand1Angles = hand1Rotation.eulerAngles;
                hand1Angles.y = 180;
                hand1Rotation.eulerAngles = hand1Angles;
                hand1.transform.rotation = hand1Rotation;
                var hand1Scale = hand1.transform.localScale;
                // Negating x scale mirrors the second hand so it faces the other side.
                hand1Scale.x *= -1;
                hand1.transform.localScale = hand1Scale;
            }

            // Aircraft Position
            SetAircraft(bossStartPositions.aircraft);

            // Hits Reset
            SetHits();

            SetBoss(bossStartPositions.ufo, new Vector3(0, 180, 0));

            while (!characterReady) yield return null;
            characterReady = false;

            // These flags make a later restart take the boss branch again.
            gameModeStory = false;
            gameModeBoss = true;
            yield return StartCoroutine(OpenShutter());
        }
        else if (GameManager.Instance.survivalMode)
        {
            var allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
            for (var k = 0; k < allEnemies.Length; k++)
                allEnemies[k].SendMessage("PlayerDead", 0, SendMessageOptions.DontRequireReceiver);

            yield return new WaitForSeconds(deadWaitTime);

            yield return StartCoroutine(CloseShutter());


            GUIManager.Instance.ShutterPercentage(0);

            // Stage numbers start at 1, so stage 1 writes index 0; the points are truncated, e.g.
            // 12.7 gives 12.
            GameManager.Instance.survivalCurrentPoints[stage-1] = (int)rocketBarPoints;
            // Run on the GameManager so the load continues while this stage is torn down.
            GameManager.Instance.StartCoroutine(GameManager.Instance.LoadMenuState(3));
        }
    }
}
