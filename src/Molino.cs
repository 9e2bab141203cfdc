/*
 * Spins a windmill rotor at a speed that keeps drifting between random targets, each approached
 * smoothly over a random time, forever.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Molino : MonoBehaviour 
{
	public Transform brazosVeleta;
	
	public float maxRotationSpeed = 900;
	public float minVariationTime = 1;
	public float maxVariationTime = 10;
    // Use this for initialization
    public virtual void  Awake()
	{
		brazosVeleta = transform.FindChild("millRotor");
	}
	
	// Use this for initialization
    public virtual void Start()
    {
		StartCoroutine(RotationChange(30, Random.Range(0, maxRotationSpeed), Random.Range(minVariationTime, maxVariationTime)));
	}
    public virtual IEnumerator RotationChange(float currentSpeed, float targetSpeed, float variationTime)
    {
		var rotationSpeed = currentSpeed;
		var vspeed = 0f;

		// Ends once the speed is within 1 of the target, since SmoothDamp only nears it and may
		// never reach it exactly.
		while(!Approximately(rotationSpeed, targetSpeed))
		{
			rotationSpeed = Mathf.SmoothDamp(rotationSpeed, targetSpeed, ref vspeed, variationTime);
			// Speed is in degrees per second about the rotor's local up axis, scaled by frame
			// time.
			brazosVeleta.transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);	
			yield return typeof(WaitForFixedUpdate);	
		}
		// Chains a new change from the reached speed, so the rotor never settles on one value.
		StartCoroutine(RotationChange(rotationSpeed, Random.Range(0, maxRotationSpeed), Random.Range(minVariationTime, maxVariationTime)));
	}

    public virtual bool Approximately(float x, float y)
    {
        var difference = 0f;

		if(x <=y)
			difference = y-x;
		else
			difference = x-y;
		
		// Absolute difference under 1, e.g. 899.5 and 900 match, 898 and 900 do not.
		return difference < 1;
	}
}
