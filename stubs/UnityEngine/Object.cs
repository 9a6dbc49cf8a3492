// Plain stand-in for the Unity engine, not the engine itself: Object, the base of every engine object, and HideInInspector.
using System;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		/// <summary>The object leaves at the end of the frame in which the delay runs out.</summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.Destroy(obj, t);
		}

		/// <summary>Copies a GameObject with its components and children as "Name(Clone)".</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.AwakeTree(copy);
			return copy;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
