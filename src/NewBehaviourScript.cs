/*
 * The Start and Update bodies are empty, so adding this to an object has no effect.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour 
{
	#region Unity functions
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	#endregion /Unity functions
}
