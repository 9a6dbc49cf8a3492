using UnityEngine;

/// <summary>
/// Describes scrolling of a texture.
/// </summary>
public class ScrollingTexture : MonoBehaviour {

	public Vector2 scrollSpeed = new Vector2(0.5f, 0.0f);
	
	void Update () {
        // Offset grows with Time.time without wrapping, relying on the texture repeating.
        Vector2 offset = new Vector2(Time.time * scrollSpeed.x, Time.time * scrollSpeed.y);
        // Accessing renderer.material creates a per-object material instance.
        renderer.material.SetTextureOffset("_MainTex", offset);
	}
}
