/*
 * Mouse-look control. It adds mouse movement to yaw and pitch angles and clamps them. Yaw is
 * applied to the body (the parent when isBodyAttached is true) and pitch to this transform, both
 * relative to the starting local rotation.
 */
using UnityEngine;

public class Head : MonoBehaviour 
{
	#region Public vars
	public bool isBodyAttached = true;
	public bool isLockMouse = true;
	#endregion /Public vars

	#region Private vars
	Transform body;
	Quaternion originalRotation;
	float rotationX = 0F;
	float rotationY = 0F;

	float sensitivityX = 5.0f;
	float sensitivityY = 5.0f;
	
	float minimumX = -360F;
	float maximumX = 360F;
	
	float minimumY = -85F;
	float maximumY = 85F;
	#endregion /Private vars

	#region Unity functions
	void Start () 
	{
		if(isBodyAttached)
			body = transform.parent;
		else
			body = transform;

		originalRotation = transform.localRotation;
	}
	
	void Update () 
	{
		if(isLockMouse)
		{
			Screen.lockCursor = true;
			Screen.showCursor = false;
		}

		rotationX += Input.GetAxis("Mouse X") * sensitivityX;
		rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		
		rotationX = ClampAngle (rotationX, minimumX, maximumX);
		rotationY = ClampAngle (rotationY, minimumY, maximumY);
		
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
		
		body.localRotation = originalRotation * xQuaternion;
		// When this transform is also the body, pitch is added on top of the yaw just set;
		// otherwise the parent already carries the yaw, and the head only adds pitch to its
		// original rotation.
		transform.localRotation = (body == transform ? body.localRotation : originalRotation) * yQuaternion;
	}
	#endregion /Unity functions

	#region Public functions
	public static float ClampAngle (float angle, float min, float max) 
	{
		// Wraps by only one turn before clamping. Example: a pitch of 370 becomes 10, which lies
		// within ±85 and is kept.
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		
		return Mathf.Clamp (angle, min, max);
	}
	#endregion /Public functions
}
