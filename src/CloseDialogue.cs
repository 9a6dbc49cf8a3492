/*
 * Closes the dialogue interface on the root of this object's hierarchy, either when the "Close
 * dialogue" button is pressed or when Use is called.
 */
using UnityEngine;

public class CloseDialogue : MonoBehaviour 
{
	#region Private vars
	DialogueInterface dialogueInterface;
	#endregion /Private vars

	#region Unity functions
	void Start () 
	{
		dialogueInterface = transform.root.GetComponent<DialogueInterface>();
	}
	
	void Update () 
	{
		if(Input.GetButtonDown("Close dialogue"))
		{
			dialogueInterface.Close();
		}
	}
	#endregion /Unity functions

	#region Public functions
	public void Use()
	{
		dialogueInterface.Close();
	}
	#endregion /Public functions
}
