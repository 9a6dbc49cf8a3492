// Plain stand-in for the Unity engine, not the engine itself: Component, Behaviour and MonoBehaviour, the base of every script.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Light light { get { return gameObject.light; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>Awake, Start, Update and the targets of Invoke and StartCoroutine are found by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.pending.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.pending.RemoveAll(p => p.owner == this && p.method == methodName);
		}

		/// <summary>Runs the routine to its first yield at once; WaitForSeconds resumes it later.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			Engine.Step(this, (IEnumerator)Engine.Call(this, methodName, value));
		}
	}
}
