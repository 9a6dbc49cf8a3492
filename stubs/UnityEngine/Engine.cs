// Plain stand-in for the Unity engine, not the engine itself: the scene table and the frame loop that the host drives (the stand-in's own, not Unity's API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Builds each scene by name, as Application.LoadLevel finds it.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> pending = new List<Pending>();
		internal static string nextScene;
		static bool loading;

		internal class Pending
		{
			public float due;
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public Object target;
		}

		/// <summary>The objects of the loaded scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> sceneObjects { get { return objects; } }

		/// <summary>Replaces the scene; its objects wake once it is whole.</summary>
		public static void LoadScene(string name)
		{
			objects.Clear();
			pending.Clear();
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
				AwakeTree(g);
		}

		/// <summary>Takes an object and its children out of the scene, to be copied with Instantiate.</summary>
		public static GameObject Prefab(GameObject original)
		{
			objects.Remove(original);
			for (int i = 0; i < original.transform.childCount; i++)
				Prefab(original.transform.GetChild(i).gameObject);
			return original;
		}

		/// <summary>
		/// One frame: Start for behaviours new to it, Update for all enabled on active objects, then the
		/// invokes and coroutines that are due, sounds, destruction and the scene change.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				if (Live(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour) && behaviour.started)
					Call(behaviour, "Update");
			}
			for (Pending next; (next = pending.Where(p => p.target == null && p.due <= Time.time).OrderBy(p => p.due).FirstOrDefault()) != null; )
			{
				pending.Remove(next);
				if (next.owner.destroyed)
					continue;
				if (next.routine != null)
					Step(next.owner, next.routine);
				else
					Call(next.owner, next.method);
			}
			foreach (AudioSource source in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<AudioSource>()))
				source.Advance(deltaTime);
			foreach (Pending death in pending.Where(p => p.target != null && p.due <= Time.time).ToList())
			{
				pending.Remove(death);
				Kill(death.target);
			}
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				LoadScene(name);
			}
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>Awake, once, for each behaviour on this active object and its active children.</summary>
		internal static void AwakeTree(GameObject g)
		{
			if (loading || !g.activeInHierarchy || !objects.Contains(g))
				return;
			foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (!behaviour.awoken && g.activeInHierarchy)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
			for (int i = 0; i < g.transform.childCount; i++)
				AwakeTree(g.transform.GetChild(i).gameObject);
		}

		internal static void Destroy(Object target, float delay)
		{
			pending.Add(new Pending { target = target, due = Time.time + delay });
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				pending.Add(new Pending { owner = owner, routine = routine, due = Time.time + (wait == null ? 0 : wait.seconds) });
			}
		}

		static void Kill(Object target)
		{
			target.destroyed = true;
			Component component = target as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject g = (GameObject)target;
			g.transform.Attach(null);
			objects.Remove(g);
			foreach (Component part in g.components)
				part.destroyed = true;
			while (g.transform.childCount > 0)
				Kill(g.transform.GetChild(0).gameObject);
		}

		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

		/// <summary>Calls the named method of the script's class or a base class, public or private, if it has one.</summary>
		internal static object Call(MonoBehaviour target, string name, params object[] arguments)
		{
			Tuple<Type, string, int> key = Tuple.Create(target.GetType(), name, arguments.Length);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = target.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments.Length);
				methods[key] = method;
			}
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
