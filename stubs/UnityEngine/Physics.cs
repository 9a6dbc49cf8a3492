// Plain stand-in for the Unity engine, not the engine itself: rays against box colliders, the character controller and the camera's rays.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity { get { return new Vector3(0, -9.81f, 0); } }

		/// <summary>
		/// Hits the nearest box (a BoxCollider's size about its object's position) of an active object that the
		/// ray enters within the distance; a box that holds the ray's start is never hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (GameObject g in Engine.objects)
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null || !g.activeInHierarchy)
					continue;
				Vector3 centre = g.transform.position;
				float enter = float.MinValue, exit = float.MaxValue;
				for (int axis = 0; axis < 3; axis++)
				{
					float low = centre[axis] - box.size[axis] / 2, high = centre[axis] + box.size[axis] / 2;
					float origin = ray.origin[axis], direction = ray.direction[axis];
					if (Math.Abs(direction) < 1e-9f)
					{
						if (origin < low || origin > high)
							exit = float.MinValue;
						continue;
					}
					float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo.transform = g.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>Moves by the motion, never below the height it started at.</summary>
	public class CharacterController : Component
	{
		float? floor;

		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position;
			if (floor == null)
				floor = position.y;
			position += motion;
			position.y = Math.Max(position.y, floor.Value);
			transform.position = position;
		}
	}

	/// <summary>
	/// ScreenPointToRay works as an orthographic camera: the screen is 2 * orthographicSize units high, its centre
	/// on the camera, and the ray runs along the camera's forward.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 origin = transform.position
				+ transform.right * ((position.x - Screen.width / 2f) * unit)
				+ transform.up * ((position.y - Screen.height / 2f) * unit);
			return new Ray(origin, transform.forward);
		}
	}
}
