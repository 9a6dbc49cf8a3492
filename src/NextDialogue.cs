/*
 * When used, plays this object's sound and moves the DialogueInterface, found by its tag, to the
 * next dialogue frame.
 */
using UnityEngine;

public class NextDialogue : MonoBehaviour 
{
	#region Private vars
	DialogueInterface dialogueInterface;
	#endregion /Private vars

	#region Unity functions
	void Start () 
	{
		dialogueInterface = GameObject.FindWithTag("DialogueInterface").GetComponent<DialogueInterface>();
	}
	#endregion

	#region Public functions
	public void Use()
	{
		audio.Play();

		dialogueInterface.ShowNextDialogue();
	}
	#endregion /Public functions
}
