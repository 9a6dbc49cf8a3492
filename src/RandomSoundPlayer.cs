using UnityEngine;

/// <summary>
/// Plays random background sounds.
/// </summary>
public class RandomSoundPlayer : MonoBehaviour {
    /// <summary>
    /// Must hold at least one clip, or indexing throws when the first sound fires.
    /// </summary>
    public AudioClip[] randomSounds;
    public float minRandomTime = 30;
    public float maxRandomTime = 60;


    void Start() {
        ScheduleNextPlay();
    }


    private void PlayRandomSound() {
        // Determine which sound to play.
        int index = Random.Range(0, this.randomSounds.Length);
        this.audio.clip = this.randomSounds[index];

        // Play it.
        this.audio.Play();

        ScheduleNextPlay();
    }

    private void ScheduleNextPlay() {
        // Establish when the next sound should play
        float time = Random.Range(this.minRandomTime, this.maxRandomTime);

        // Each play schedules the next, so the loop keeps running until the component is disabled
        // or destroyed.
        Invoke("PlayRandomSound", time);
    }
}
