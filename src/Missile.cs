/*
 * Guides a fired missile toward the UFO's "eyesPosition" point and handles its impact. Fire
 * detaches the missile from its parent, sizes its collision ray and starts the Flight coroutine.
 * Flight adds and configures a trail, then each frame updates speed and turn rate, raycasts just
 * behind the missile's current position, and, unless the game is paused, turns and moves the
 * missile. A ray hit on the "Ufo" layer leads to HitOnEnemy, which spawns an explosion and smoke
 * on the hit object, registers the hit and destroys the missile.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Missile : MonoBehaviour
{
    Transform target;
    float rayLength, shiftBack = 0.125f;
    public float rayLenghtFactor = 0.04f;

    public bool flight;
    public float speed, acceleration;
    public float rotationSpeed, rotationAccelereation;
    public Vector3 directionToTarget, directionToRotate;
    public float damage, applyForce;

    public GameObject explosionPrefab;
    GameObject explosionInstance;
    public GameObject smokePrefab;
    GameObject smokeInstance;

    public TrailRenderer trail;
    public Material trailMaterial;
    public float trailTime, trailStart, trailEnd;

    public RaycastHit hit;
    public Vector3 pointToPoint;
    public float realLength;

    // Use this for initialization
    public virtual void Start()
    {
    }

    public virtual void Fire(Vector3 targetPosition)
    {
        target = GameObject.Find("ufo").transform.Find("eyesPosition").transform;

        // Ray length grows with speed and the missile's z scale, e.g. speed 50, factor 0.04, scale
        // 1 gives 2 units.
        rayLength = speed * rayLenghtFactor * transform.localScale.z;
        shiftBack *= transform.localScale.z;
        // Unparenting keeps the launcher's movement from carrying the missile along after launch.
        transform.parent = null;

        StartCoroutine(Flight());
    }
    public virtual IEnumerator Flight()
    {
        // A second Fire on a missile already in flight leaves the running loop as the only one.
        if (flight)
            yield break;
        else
        {
            // The trail is added only at launch, so nothing trails while the missile is still
            // held.
            gameObject.AddComponent(typeof(TrailRenderer));
            trail = (TrailRenderer)GetComponent(typeof(TrailRenderer));
            trail.material = trailMaterial;
            trail.time = trailTime;
            trail.startWidth = trailStart;
            trail.endWidth = trailEnd;
            trail.enabled = true;

            // The missile is now "flying"
            flight = true;

            while (flight)
            {
                if (acceleration != 0)
                    speed += acceleration * Time.deltaTime;
                if (rotationSpeed != 0)
                    rotationSpeed += rotationAccelereation * Time.deltaTime;

                // Recomputed every frame because acceleration changes speed, so a faster missile
                // checks a longer stretch.
                rayLength = speed * rayLenghtFactor * transform.localScale.z;
                
                // With zero or negative speed the ray would be empty, so a small length is kept to
                // still detect contact.
                if (rayLength <= 0)
                    rayLength = 0.05f;

                // if your next position is going to meet something
                if (Physics.Raycast(transform.position - transform.forward * rayLength, transform.forward, out hit, rayLength))
                {
                    if (hit.collider.gameObject.layer == LayerMask.NameToLayer("Ufo"))
                    {
                        HitOnEnemy();
                        // Leaves the loop at once because HitOnEnemy has already destroyed this
                        // object.
                        break;
                    }
                }

                if (!GameManager.Instance.pause)
                {
                    directionToTarget = target.position - transform.position;
                    // Smoothly rotate towards the target point.
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(directionToTarget), rotationSpeed * Time.deltaTime / Time.timeScale);

                    // Move missile forward in world space
                    transform.Translate(transform.forward * speed * Time.deltaTime / Time.timeScale, Space.World);
                }

                yield return null;
            }
        }
    }

    // Missile hits something without any script attached by mistake
    public virtual void HitOnNonEnemy()
    {
        explosionInstance = (GameObject)Instantiate(explosionPrefab, transform.position, transform.rotation);

        ((Explosion)explosionInstance.GetComponent(typeof(Explosion))).StartCoroutine(((Explosion)explosionInstance.GetComponent(typeof(Explosion))).Explode(damage, damage / 40));

        // Started on the camera so it survives the Destroy below.
        TCR_Camera.Instance.StartCoroutine(TCR_Camera.Instance.DisableUfoView(1f));

        Destroy(gameObject);
    }

    // Missile hits the ufo, so it will do damage
    public virtual void HitOnEnemy()
    {
        explosionInstance = (GameObject)Instantiate(explosionPrefab, transform.position, transform.rotation);
        // Parenting to the hit object makes the explosion and smoke follow the UFO as it moves.
        explosionInstance.transform.parent = hit.transform;

        ((Explosion)explosionInstance.GetComponent(typeof(Explosion))).StartCoroutine(((Explosion)explosionInstance.GetComponent(typeof(Explosion))).Explode(damage, damage / 40));

        smokeInstance = (GameObject)Instantiate(smokePrefab, hit.point, Quaternion.identity);
        smokeInstance.transform.parent = hit.transform;

        // "Hit" the enemy
        StageManager.Instance.Hit();
        Ufo.Instance.Hit();

        TCR_Camera.Instance.StartCoroutine(TCR_Camera.Instance.DisableUfoView(1f));

        // Destroy this missile object too
        Destroy(gameObject);
    }
}
