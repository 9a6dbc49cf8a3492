// Plain stand-in for the Unity engine, not the engine itself: GameObject, a named, tagged holder of components in the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		/// <summary>
		/// This stub accepts any string as a tag, whereas Unity throws when the tag is not defined
		/// in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>Activating an object wakes the behaviours beneath it that have not woken yet.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.AwakeTree(this);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>Searches this object and its children, depth first, on active objects only.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		public Component AddComponent(string className)
		{
			return AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + className));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>A TextMesh brings the MeshRenderer it draws with.</summary>
		public Component AddComponent(Type type)
		{
			if (type == typeof(TextMesh) && GetComponent<MeshRenderer>() == null)
				AddComponent(typeof(MeshRenderer));
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.AwakeTree(this);
			return component;
		}

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(behaviour, methodName);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			copy.transform.Attach(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				// This is a shallow copy: fields of the copied component still point at the
				// original's objects. Unity's Instantiate instead points references inside the
				// copied hierarchy at the copies.
				Component twin = (Component)component.Copy();
				twin.gameObject = copy;
				if (twin is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.components.Add(twin);
			}
			for (int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).gameObject.Clone(copy.transform);
			return copy;
		}
	}
}
