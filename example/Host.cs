/*
 * Drives the game from standard input. It registers the two scene builders, loads Train, then
 * reads one command per line, echoes it and carries it out. Commands that take time become whole
 * frames of the fixed step. Before each frame the chosen input is set, and after it the input is
 * cleared, so axes and button presses last exactly one frame unless set again. The screen command
 * runs no frame and prints what the active objects show and play. An exception from a command is
 * printed, and reading goes on with the next line.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part of the engine: registers the scenes, starts in Train, runs frames at a fixed step with
/// the input typed on standard input, and prints what the player sees and hears.
/// </summary>
public static class Host
{
	/// <summary>
	/// Length of every frame in seconds. A command's duration becomes seconds / step frames, so
	/// wait 1 runs 20 frames.
	/// </summary>
	public const float step = 0.05f;
	const string usage = "commands: wait S | mouse DX DY | walk H V S | point X Y | click | press NAME | screen";

	public static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Console.WriteLine("> " + line);
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}
	}

	public static void Start()
	{
		Engine.scenes["Train"] = Scenes.Train;
		Engine.scenes["EndScreen"] = Scenes.EndScreen;
		Engine.LoadScene("Train");
	}

	/// <summary>Carries out one command line.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// An argument that is not a number becomes NaN, which makes numbers false, so the guarded
		// cases below fall through to the usage text; walk 0 1 x, for example, prints usage.
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		bool numbers = !n.Any(float.IsNaN);
		switch (words.FirstOrDefault())
		{
			case "wait" when numbers && n.Length == 1:
				Frames(n[0], () => { });
				break;
			case "mouse" when numbers && n.Length == 2:
				Frames(step, () => { Input.axes["Mouse X"] = n[0]; Input.axes["Mouse Y"] = n[1]; });
				break;
			case "walk" when numbers && n.Length == 3:
				Frames(n[2], () => { Input.axes["Horizontal"] = n[0]; Input.axes["Vertical"] = n[1]; });
				break;
			case "point" when numbers && n.Length == 2:
				// Frames never clears the pointer position, so it holds for later commands until
				// the next point.
				Input.mousePosition = new Vector3(n[0], n[1], 0);
				Frames(step, () => { });
				break;
			case "click" when n.Length == 0:
				Frames(step, () => { Input.buttonsDown.Add("mouse 0"); Input.buttonsDown.Add("Use"); });
				break;
			case "press" when n.Length > 0:
				// Any arguments, numeric or not, form the button name, joined by single spaces:
				// press mouse 1 presses the button "mouse 1".
				Frames(step, () => Input.buttonsDown.Add(string.Join(" ", words.Skip(1))));
				break;
			case "screen" when n.Length == 0:
				Describe();
				break;
			default:
				Console.WriteLine(usage);
				break;
		}
	}

	/// <summary>Runs the frames that fill the time, setting the input before each.</summary>
	static void Frames(float seconds, Action input)
	{
		// At least one frame runs, so wait 0 or a negative time still advances one step.
		for (int i = Math.Max(1, (int)Math.Round(seconds / step)); i > 0; i--)
		{
			input();
			Engine.Frame(step);
			Input.buttonsDown.Clear();
			Input.axes.Clear();
		}
	}

	static void Describe()
	{
		Console.WriteLine("-- at " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject g in Engine.sceneObjects.Where(g => g.activeInHierarchy).ToList())
		{
			string place = " on " + g.name + " at " + g.transform.position + " scale " + g.transform.lossyScale;
			TextMesh text = g.GetComponent<TextMesh>();
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			Renderer mesh = g.renderer;
			if (g.camera != null)
				Console.WriteLine("view" + place + " facing " + g.transform.forward);
			// mesh needs no null check here because adding a TextMesh also adds a MeshRenderer to
			// the object.
			if (text != null && mesh.enabled && text.text != "")
				Console.WriteLine("text \"" + text.text.TrimEnd('\n').Replace("\n", " / ") + "\" size " + text.fontSize + " " + text.color + place);
			if (sprite != null && sprite.enabled && sprite.sprite != null)
				Console.WriteLine("sprite " + sprite.sprite.name + place);
			// Objects with a text or a sprite are left out, so their renderers are not reported a
			// second time as textures.
			if (text == null && sprite == null && mesh != null && mesh.enabled && mesh.material.mainTexture != null)
				Console.WriteLine("texture " + mesh.material.mainTexture.name + " offset " + mesh.material.GetTextureOffset("_MainTex") + place);
			if (g.light != null)
				Console.WriteLine("light " + (g.light.enabled ? "on" : "off") + " intensity " + g.light.intensity.ToString("F2", CultureInfo.InvariantCulture) + place);
			if (g.audio != null && g.audio.isPlaying)
				Console.WriteLine("sound " + g.audio.clip.name + " at " + g.audio.time.ToString("F2", CultureInfo.InvariantCulture) + " s" + place);
			if (g.animation != null && g.animation.isPlaying)
				Console.WriteLine("animation" + place);
		}
		Console.WriteLine("pointer " + (Screen.showCursor ? "shown" : "hidden") + (Screen.lockCursor ? " and locked" : "") + " at " + Input.mousePosition);
	}
}
