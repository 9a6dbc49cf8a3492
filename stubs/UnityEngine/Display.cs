// Plain stand-in for the Unity engine, not the engine itself: what shows and sounds. Each keeps its state for the host to print; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material instance;

		public bool enabled = true;

		public Material material
		{
			get { return instance ?? (instance = new Material()); }
			set { instance = value; }
		}

		/// <summary>A text's bounds grow with it; other meshes have none.</summary>
		public Bounds bounds
		{
			get
			{
				TextMesh text = GetComponent<TextMesh>();
				Vector3 size = text == null ? Vector3.zero : text.Size();
				return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>A character is fontSize / 40 units wide and a line fontSize / 20 units high, before scaling.</summary>
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public Color color = new Color(1, 1, 1);

		internal Vector3 Size()
		{
			string[] lines = (text ?? "").Split('\n');
			return new Vector3(lines.Max(l => l.Length) * fontSize / 40f, lines.Length * fontSize / 20f, 0);
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Texture mainTexture;

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : new Vector2(0, 0);
		}
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; a clip stops when its length has played.</summary>
		public float length;
	}

	/// <summary>Play after Pause goes on from the place it paused at.</summary>
	public class AudioSource : Behaviour
	{
		bool paused;

		public AudioClip clip;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (!paused)
				time = 0;
			paused = false;
			isPlaying = true;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		internal void Advance(float deltaTime)
		{
			if (!isPlaying)
				return;
			time += deltaTime;
			if (clip != null && time >= clip.length)
			{
				isPlaying = false;
				time = 0;
			}
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public bool Play()
		{
			isPlaying = true;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
