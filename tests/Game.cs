using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Plays the example's scenes with typed commands, as the host does, and reads what they hold.</summary>
static class Game
{
	public static void Start(params string[] commands)
	{
		Host.Start();
		Play(commands);
	}

	/// <summary>Starts Train and waits for the player to spawn, facing Igor.</summary>
	public static void Spawned(params string[] commands)
	{
		Start("wait 14.1");
		Play(commands);
	}

	public static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	public static List<GameObject> All(string name)
	{
		return Engine.sceneObjects.Where(g => g.name == name).ToList();
	}

	public static GameObject One(string name)
	{
		return All(name).First();
	}

	public static Dictionary<string, bool> Words
	{
		get { return One("DialogueInterface").GetComponent<DialogueReader>().wordList; }
	}

	public static string Text(string name)
	{
		return One(name).GetComponent<TextMesh>().text;
	}

	/// <summary>The dialogue text that shows: the pieces of the active frame.</summary>
	public static string Shown
	{
		get { return string.Concat(Engine.sceneObjects.Where(g => g.activeInHierarchy && g.name.StartsWith("piece ")).Select(g => g.GetComponent<TextMesh>().text)); }
	}

	public static string Cursor
	{
		get { return One("Cursor").GetComponent<SpriteRenderer>().sprite.name; }
	}

	public static void LearnWords(int count)
	{
		foreach (string word in Words.Keys.Where(w => !w.StartsWith("Default") && !Words[w]).Take(count).ToList())
			Words[word] = true;
	}
}
