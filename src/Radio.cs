/*
 * Use toggles the attached audio source between paused and playing.
 */
using UnityEngine;

public class Radio : MonoBehaviour {

	public void Use () {
        if (this.audio.isPlaying) {
            this.audio.Pause();
        }
        else {
            this.audio.Play();
        }
	}
	
}
