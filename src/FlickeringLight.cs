/*
 * Changes the attached light's intensity between minIntensity and maxIntensity each frame by
 * sampling Perlin noise along time. Each instance uses a random noise row, so separate lights
 * flicker out of step.
 */
using UnityEngine;

public class FlickeringLight : MonoBehaviour 
{
	#region Public vars
	public float speed = 1;
	public float minIntensity = 0.25f;
	public float maxIntensity = 0.5f;
	#endregion /Public vars

	#region Private vars
	float random;
	#endregion /Private vars

	#region Unity functions
	void Start()
	{
		random = Random.Range(0.0f, 65535.0f);
	}
	
	void Update()
	{
		float noise = Mathf.PerlinNoise(random, Time.time * speed);
		light.intensity = Mathf.Lerp(minIntensity, maxIntensity, noise);
	}
	#endregion /Unity functions
}
