/*
 * Builds the two scenes in code, object by object, from a handful of helpers. Make places a named
 * object under an optional parent. Usable adds the Usable tag and a box collider so rays can hit
 * the object. Picture, Write and Sound attach a texture, text or clip named after the art they
 * stand for. Train sets up the opening cutscene, the player prefab, the people and clues in a ring
 * around the spawn point and the scenery, and lastly the dialogue interface at y = 100. The scene
 * table calls these methods while loading, so scripts added here wake only once the whole scene is
 * built, which lets their inspector fields be filled in after AddComponent.
 */
using System;
using UnityEngine;

/// <summary>
/// The Train and EndScreen scenes as the engine would load them: every object, tag, child and inspector
/// value the scripts look up, with named placeholders for the art. In Train the player spawns at the origin
/// facing +z, and what can be used stands around that point, 40 degrees apart; the interface stands apart,
/// around (0, 100, 0), seen by an orthographic camera.
/// </summary>
public static class Scenes
{
	public static void Train()
	{
		GameObject cutscene = Make("Cutscene", new Vector3(0, 2, 6));
		Sound(cutscene, "night train theme", 120);
		Write(Make("Title", new Vector3(0, 2.5f, 5), cutscene), "NIGHT TRAIN", 80);
		Sound(Make("LightAudio", new Vector3(0, 2.8f, 0), cutscene), "lamp flicker", 0.5f);
		Sound(Make("ClunckAudio", new Vector3(0, 1.6f, 0), cutscene), "switch clunk", 0.3f);
		StartingCutscene starting = cutscene.AddComponent<StartingCutscene>();
		// The player is taken out of the scene as a prefab, so it is neither listed, woken nor
		// updated until something instantiates it.
		starting.player = Player();
		starting.spawn = Make("Spawn", new Vector3(0, 1, 0)).transform;
		starting.cutSceneCamera = Make("CutsceneCamera", new Vector3(0, 2.5f, -3));
		starting.cutSceneCamera.AddComponent<Camera>();
		// The living and dead pictures share one spot.
		starting.victimAlive = Picture(Make("VictimAlive", new Vector3(1.5f, 1, 5)), "Pavel reading");
		starting.victimDead = Picture(Make("VictimDead", new Vector3(1.5f, 1, 5)), "Pavel dead");
		starting.lights = new GameObject[4];
		// Four lamps hang at z = -3, 0, 3 and 6, each with its light as a child 0.2 below the
		// shade.
		for (int i = 0; i < 4; i++)
		{
			GameObject lamp = Picture(Make("Lamp", new Vector3(0, 2.8f, 3 * i - 3)), "lamp shade");
			starting.lights[i] = Make("Light", new Vector3(0, 2.6f, 3 * i - 3), lamp);
			starting.lights[i].AddComponent<Light>().intensity = 0.4f;
			starting.lights[i].AddComponent<FlickeringLight>();
		}

		// A ring of usables at 40-degree steps from 0 to 320. People stand 2 units out at height
		// 1, clues 2 units out at height 1.6, and the radio 4 units out.
		Person<Person>("Person", "Igor", 0);
		Clue<Clue>(40, "Knife", "", "bloody knife", "A bloody knife under the seat.");
		Person<Person>("Person", "Alexei", 80);
		Clue<Clue>(120, "Gloves", "", "leather gloves", "Leather gloves, wet with blood.");
		Person<Person>("Person", "Natalia", 160);
		Clue<Clue>(200, "Letter", "Debt", "letter", "A letter to Alexei:", "Pay your debt tonight.");
		// An empty unlockable word means no clue-found sound is added.
		LightSwitch lightSwitch = Clue<LightSwitch>(240, "", "", "lamp switch", "The switch for the lamps.");
		lightSwitch.startingCutscene = cutscene;
		// The animated switch is a child at the same point, so it is inactive whenever the light
		// switch is.
		Make("Switch", lightSwitch.transform.position, lightSwitch.gameObject).AddComponent<Animation>();
		Person<Police>("Police", "Police", 280);
		GameObject radio = Usable("Radio", Around(320, 4, 1.6f), new Vector3(0.6f, 0.6f, 0.6f), null);
		Sound(Picture(radio, "radio"), "radio tune", 300);
		radio.AddComponent<Radio>();

		GameObject window = Picture(Make("Window", new Vector3(-3, 1.5f, 0)), "snowy forest");
		window.AddComponent<BoxCollider>().size = new Vector3(0.2f, 2, 4);
		window.AddComponent<ScrollingTexture>();
		GameObject passing = Make("PassingLight", new Vector3(-3.5f, 2, -10));
		passing.AddComponent<Light>();
		MovingLights moving = passing.AddComponent<MovingLights>();
		moving.distance = 20;
		moving.speed = 10;
		GameObject trainSounds = Make("TrainSounds", Vector3.zero);
		trainSounds.AddComponent<AudioSource>();
		trainSounds.AddComponent<RandomSoundPlayer>().randomSounds = new[] { Clip("rail clatter", 2), Clip("whistle", 3), Clip("brakes", 2) };

		Interface();
	}

	/// <summary>The player prefab: only in the scene once the cutscene spawns it.</summary>
	static GameObject Player()
	{
		GameObject player = Make("Player", Vector3.zero);
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		Sound(player, "footsteps", 0.6f);
		player.AddComponent<Movement>();
		// The view sits 0.6 above the player's origin, and its UseRay is the one that changes the
		// cursor.
		GameObject eye = Make("Camera", new Vector3(0, 0.6f, 0), player);
		eye.AddComponent<Camera>();
		eye.AddComponent<Head>();
		eye.AddComponent<UseRay>().isChangeCursor = true;
		// Prefab also takes the Camera child out of the scene.
		return Engine.Prefab(player);
	}

	/// <summary>
	/// Places a person 2 units out on the given bearing, with a 0.6 x 2 x 0.6 box and a picture
	/// named after its display name. A child dialogue camera goes 1.2 units out on the same bearing
	/// at height 1.6.
	/// </summary>
	static T Person<T>(string name, string displayName, float degrees) where T : Person
	{
		GameObject person = Picture(Usable(name, Around(degrees, 2, 1), new Vector3(0.6f, 2, 0.6f), null), displayName);
		T component = person.AddComponent<T>();
		component.displayName = displayName;
		GameObject camera = Make("DialogueCamera", Around(degrees, 1.2f, 1.6f), person);
		camera.transform.rotation = Quaternion.AngleAxis(degrees, Vector3.up);
		camera.AddComponent<Camera>();
		return component;
	}

	static T Clue<T>(float degrees, string word, string requiredWord, string art, params string[] text) where T : Clue
	{
		GameObject clue = Picture(Usable("Clue", Around(degrees, 2, 1.6f), new Vector3(0.6f, 0.6f, 0.6f), null), art);
		// Only clues that unlock a word get the found sound.
		if (word != "")
			Sound(clue, "clue found", 1);
		T component = clue.AddComponent<T>();
		component.unlockableWord = word;
		component.requiredWordForUnlocking = requiredWord;
		// Each string is one line of the on-screen text, so the letter has two.
		component.onScreenText = text;
		return component;
	}

	/// <summary>
	/// The dialogue interface, seen by the UI camera at (0, 100, -1): pixel (x, y) is the point
	/// ((x - 400) / 100, 100 + (y - 300) / 100).
	/// </summary>
	static void Interface()
	{
		GameObject ui = Make("DialogueInterface", new Vector3(0, 100, 0));
		ui.tag = "DialogueInterface";
		DialogueReader reader = ui.AddComponent<DialogueReader>();
		reader.normalColor = new Color(1, 1, 1);
		reader.nameColor = new Color(1, 0.8f, 0.2f);
		reader.wordColor = new Color(0.4f, 0.8f, 1);
		reader.fontMaterial = new Material { name = "font" };
		ui.AddComponent<DialogueInterface>();

		GameObject system = Make("DialogueSystem", new Vector3(0, 100, 0), ui);
		Write(Make("Name", new Vector3(-3.5f, 102.6f, 0), system), "", 60);
		Make("DialogueText", new Vector3(-3.5f, 102.2f, 0), system);
		GameObject dots = Usable("Dots", new Vector3(3, 97.6f, 0), new Vector3(0.6f, 0.4f, 0.2f), system);
		// Write adds the TextMesh, and with it a MeshRenderer, before the sound goes on the same
		// object.
		Sound(Write(dots, "...", 60).gameObject, "page turn", 0.3f);
		dots.AddComponent<NextDialogue>();

		GameObject wordList = Make("WordList", new Vector3(5.2f, 100, 0), ui);
		GameObject handle = Usable("Handle", new Vector3(3.6f, 101, 0), new Vector3(0.6f, 0.6f, 0.2f), wordList);
		Sound(Write(handle, "Notebook", 40).gameObject, "notebook", 0.3f);
		// Template for notebook entries. It is made at the origin and then taken out of the scene
		// by Prefab, so rays never hit the template itself, only its copies.
		GameObject word = Usable("Word", Vector3.zero, new Vector3(1.2f, 0.08f, 0.2f), null);
		Write(word, "", 50);
		word.AddComponent<Word>();
		handle.AddComponent<WordList>().wordPrefab = Engine.Prefab(word);
		Make("WordsParent", new Vector3(4.4f, 102.2f, 0), wordList);
		Write(Make("CluesFound", new Vector3(4.4f, 97.6f, 0), wordList), "", 40);

		GameObject suspects = Make("SuspectList", new Vector3(7.8f, 100, 0), ui);
		suspects.AddComponent<SuspectList>();
		// The list index becomes each TryToWin id: Igor is 0 and Me is 4. The entries are stacked
		// 0.5 apart, from y = 101.6 down to 99.6.
		string[] names = { "Igor", "Alexei", "Natalia", "Suicide", "Me" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject suspect = Usable(names[i], new Vector3(7.8f, 101.6f - 0.5f * i, 0), new Vector3(1, 0.4f, 0.2f), suspects);
			Write(suspect, names[i], 50);
			suspect.AddComponent<TryToWin>().id = i;
		}

		GameObject close = Usable("Close", new Vector3(3.6f, 102.6f, 0), new Vector3(0.4f, 0.4f, 0.2f), ui);
		Write(close, "X", 60);
		close.AddComponent<CloseDialogue>();

		GameObject cursorObject = Make("Cursor", new Vector3(0, 100, 0), ui);
		cursorObject.tag = "Cursor";
		Cursor cursor = cursorObject.AddComponent<Cursor>();
		cursor.dotCursor = Art<Sprite>("cursor dot");
		cursor.speakCursot = Art<Sprite>("cursor speak");
		cursor.investigateCursor = Art<Sprite>("cursor investigate");
		cursor.unknownCursor = Art<Sprite>("cursor unknown");
		cursorObject.AddComponent<SpriteRenderer>().sprite = cursor.dotCursor;
		Write(Make("NoticeText", new Vector3(0, 99, 0), ui), "", 40);

		GameObject camera = Make("UICamera", new Vector3(0, 100, -1));
		// A half-height of 3 means the UI camera sees six units vertically, from y = 97 to 103.
		camera.AddComponent<Camera>().orthographicSize = 3;
		camera.AddComponent<UseRay>().isFreeCursor = true;
	}

	/// <summary>
	/// The end scene has a camera ten units back and an object holding textures for the five
	/// outcomes and the credits. It also has a result text with win and lose wording and colours,
	/// and a Click to Continue prompt.
	/// </summary>
	public static void EndScreen()
	{
		Make("Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();
		GameResultTexture pictures = Make("ResultTexture", Vector3.zero).AddComponent<GameResultTexture>();
		// This MeshRenderer has no texture yet, so the screen command lists none for it until one
		// is set.
		pictures.gameObject.AddComponent<MeshRenderer>();
		pictures.IgorTex = Art<Texture>("Igor arrested");
		pictures.AlexeiTex = Art<Texture>("Alexei arrested");
		pictures.NataliaTex = Art<Texture>("Natalia arrested");
		pictures.SuicideTex = Art<Texture>("suicide report");
		pictures.MeTex = Art<Texture>("yourself arrested");
		pictures.CreditsTex = Art<Texture>("credits");
		GameObject text = Make("ResultText", Vector3.zero);
		Write(text, "", 80);
		GameResultText result = text.AddComponent<GameResultText>();
		result.winText = "You caught the killer!";
		result.winTextColor = new Color(0.2f, 1, 0.2f);
		result.loseText = "The killer walks free.";
		result.loseTextColor = Color.red;
		GameObject prompt = Make("Continue", new Vector3(0, -3.5f, 0));
		Write(prompt, "Click to Continue", 50);
		prompt.AddComponent<GameResultContinue>();
		prompt.AddComponent<Scaler>();
		Make("GameResultController", Vector3.zero).AddComponent<GameResultController>();
	}

	static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.position = position;
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	static GameObject Usable(string name, Vector3 position, Vector3 size, GameObject parent)
	{
		GameObject usable = Make(name, position, parent);
		usable.tag = "Usable";
		usable.AddComponent<BoxCollider>().size = size;
		return usable;
	}

	/// <summary>
	/// The bearing runs in degrees from +z toward +x: 0 gives (0, h, d) and 90 gives (d, h, 0). So
	/// Around(40, 2, 1) is about (1.29, 1, 1.53).
	/// </summary>
	static Vector3 Around(float degrees, float distance, float height)
	{
		double radians = degrees * Math.PI / 180;
		return new Vector3((float)(distance * Math.Sin(radians)), height, (float)(distance * Math.Cos(radians)));
	}

	static TextMesh Write(GameObject g, string text, int fontSize)
	{
		TextMesh mesh = g.AddComponent<TextMesh>();
		mesh.text = text;
		mesh.fontSize = fontSize;
		return mesh;
	}

	static GameObject Picture(GameObject g, string texture)
	{
		// Reading material creates the renderer's material, so the texture can be set straight
		// away.
		g.AddComponent<MeshRenderer>().material.mainTexture = Art<Texture>(texture);
		return g;
	}

	static void Sound(GameObject g, string clip, float length)
	{
		g.AddComponent<AudioSource>().clip = Clip(clip, length);
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	static T Art<T>(string name) where T : UnityEngine.Object, new()
	{
		// A placeholder asset that carries only the name of the art.
		return new T { name = name };
	}
}
