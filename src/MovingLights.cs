/*
 * Moves this object along x at speed units per second. Once it passes startingPosition plus
 * distance, it jumps back to the start and goes round again.
 */
using UnityEngine;

//<summary>
//This script is used to move background lights over the game window.
//</summary>

public class MovingLights : MonoBehaviour 
{
	#region Public vars
	public bool isReversed;
	public float distance;
	public float speed = 100.0f;
	#endregion /Public vars
	
	#region Private vars
	float startingPosition;
	float currentPosition;
	float endingPosition;
	#endregion /Private vars
	
	#region Unity functions
	void Start () 
	{
		startingPosition = transform.position.x;
		currentPosition = startingPosition;
		endingPosition = startingPosition + distance;
	}
	
	void Update () 
	{
		currentPosition += speed * Time.deltaTime;
		
		if(isReversed)
		{
			// The reversed case wraps when x drops below the end, which fits a negative speed and
			// distance. Example: start 0, distance -10 and speed -100 wrap once x goes below -10.
			if(currentPosition < endingPosition)
				currentPosition = startingPosition;
		}
		else
		{
			if(currentPosition > endingPosition)
				currentPosition = startingPosition;
		}
		
		transform.position = new Vector3(currentPosition, transform.position.y, transform.position.z);
	}
	#endregion /Unity functions
}
