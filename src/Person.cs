/*
 * Lets the player talk to a character. StartTalking hides the player object, switches on the
 * character's DialogueCamera at the player's view, unlocks the cursor, and opens the
 * DialogueInterface for this Person. StopTalking, called from DialogueInterface.Close, undoes
 * these steps and marks later talks as not the first. Each frame, the camera eases back toward its
 * stored pose.
 */
using UnityEngine;

public class Person : MonoBehaviour 
{
	#region Public vars
	public string displayName;
	
	[HideInInspector]
	public GameObject player;
	[HideInInspector]
	public GameObject dialogueCamera;
	[HideInInspector]
	public DialogueInterface dialogueInterface;

	[HideInInspector]
	public Vector3 originalCameraPosition;
	[HideInInspector]
	public Quaternion originalCameraRotation;

	[HideInInspector]
	public bool isFirstTime = true;

	[HideInInspector]
	public float smoothMovement = 1;
	[HideInInspector]
	public float smoothRotation = 100;
	#endregion /Public vars

	#region Unity functions
	void Awake()
	{
		isFirstTime = true;

		dialogueCamera = transform.FindChild("DialogueCamera").gameObject;
		dialogueCamera.SetActive(false);

		dialogueInterface = GameObject.FindWithTag("DialogueInterface").GetComponent<DialogueInterface>();
		
		// The camera's scene pose is stored before anything moves it, and MoveCamera always eases
		// toward this pose.
		originalCameraPosition = dialogueCamera.transform.position;
		originalCameraRotation = dialogueCamera.transform.rotation;
	}
	
	void Update () 
	{
		MoveCamera();
	}
	#endregion /Unity functions

	#region Public functions
	void MoveCamera()
	{
		// Each frame covers smoothMovement times deltaTime of the remaining distance. Example: 1 ×
		// 0.02 closes 2% of the gap per frame at 50 fps.
		dialogueCamera.transform.position = Vector3.Lerp(	dialogueCamera.transform.position,
															originalCameraPosition,
															smoothMovement * Time.deltaTime	);
		dialogueCamera.transform.rotation = Quaternion.Slerp(	dialogueCamera.transform.rotation,
																originalCameraRotation,
																smoothRotation * Time.time		);
	}

	public virtual void StartTalking()
	{
		if(player==null)
			player = GameObject.FindWithTag("Player");

		Screen.lockCursor = false;
		Screen.showCursor = true;

		// Copying the player camera's pose first makes the conversation view start where the
		// player was looking.
		dialogueCamera.transform.position = player.GetComponentInChildren<Camera>().transform.position;
		dialogueCamera.transform.rotation = player.GetComponentInChildren<Camera>().transform.rotation;

		player.SetActive(false);
		dialogueCamera.SetActive(true);

		dialogueInterface.Open(this);

		dialogueInterface.ChangeName(displayName);
	}

	public virtual void StopTalking()
	{
		// Cleared here so that DialogueInterface.Open chooses "Default2" next time.
		isFirstTime = false;

		Screen.lockCursor = true;
		Screen.showCursor = false;

		dialogueCamera.SetActive(false);
		player.SetActive(true);
	}

	public void Use()
	{
		StartTalking();
	}
	#endregion /Public functions
}
