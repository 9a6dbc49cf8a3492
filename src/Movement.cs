/*
 * Moves a CharacterController from the Horizontal and Vertical axes relative to its facing, adds
 * gravity every frame, and plays footstep audio while there is horizontal motion.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
    #region Private vars
	CharacterController characterController;

	float walkSpeed = 2.6f;
	float strafeSpeed = 1.8f;
	#endregion /Private vars

	#region Unity functions
	void Start () 
	{
		characterController = GetComponent<CharacterController>();
	}
	
	void Update () 
	{
		Vector3 moveDirection = Vector3.zero;
		moveDirection += Input.GetAxis("Horizontal") * transform.right * strafeSpeed;
		moveDirection += Input.GetAxis("Vertical") * transform.forward * walkSpeed;
		moveDirection += Physics.gravity;

        // Speed is checked before scaling by deltaTime, on x and z only, so the gravity term in y
        // does not count as walking.
        if(moveDirection.x>0.1f || moveDirection.x<-0.1f || moveDirection.z>0.1f || moveDirection.z<-0.1f)
        {
            if(!audio.isPlaying)
                audio.Play();
        }
        else
            if(audio.isPlaying)
                audio.Pause();

        
		moveDirection *= Time.deltaTime;

		characterController.Move(moveDirection);
	}
	#endregion /Unity functions
}
