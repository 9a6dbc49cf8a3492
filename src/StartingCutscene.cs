using UnityEngine;
using System.Collections;

/// <summary>
/// This class is responsible for controlling events that occur at the very beginning
/// of the game. The flickering lights, the activation of the other spotlights, and
/// the activation of the music.
/// </summary>
public class StartingCutscene : MonoBehaviour {
    public GameObject player;
    public Transform spawn;
    public GameObject cutSceneCamera;
    public GameObject victimAlive;
    public GameObject victimDead;
    public GameObject[] lights;

    private GameObject title;
    private bool isLightsOn = true;
    private bool isUsable = true;
    private AudioSource lightAudio;
    private AudioSource clunckAudio;


    void Start() {
        // Load and hide the title.
        this.title = this.transform.FindChild("Title").gameObject;
        this.title.SetActive(false);

        // Load our audio sources.
        this.lightAudio = this.transform.FindChild("LightAudio").audio;
        this.clunckAudio = this.transform.FindChild("ClunckAudio").audio;

        // Initially disable the victimDead.
        this.victimDead.SetActive(false);
        this.victimAlive.SetActive(true);

        // Toggle lights after two seconds.
        Invoke("ToggleLights", 2);

        // Kill the victim after 5 seconds.
        Invoke("KillVictim", 5);
        
        // Turn the lights back on after 6.
        Invoke("ToggleLights", 6);

        // Start the background music after 8.5
        Invoke("StartMusic", 8.5f);

        // Spawn the player after 14 seconds.
        Invoke("SpawnPlayer", 14);
    }

    private void KillVictim() {
        this.victimDead.SetActive(true);
        this.victimAlive.SetActive(false);
    }

    private void SpawnPlayer() {
        // Inactivate the camera and spawn the player.
        this.cutSceneCamera.SetActive(false);
        // Player is instantiated from the prefab reference, not activated, so the scene must not
        // already contain one.
        GameObject.Instantiate(this.player, this.spawn.position, this.spawn.rotation);
    }

    private void StartMusic() {
        // Play the music.
        this.audio.Play();

        // Show the title and schedule it for deletion.
        this.title.SetActive(true);
        // Title is destroyed 5.5 seconds after it appears, 14 seconds into the scene.
        Destroy(this.title, 5.5f);
    }

    public void ToggleLights() {
        Debug.Log("Lights usable: " + isUsable);

        // Play the clunk.
        this.clunckAudio.Play();

        // Only allow the lights to open once at a time.
        if (this.isUsable) {
            // Close/open the lights.
            this.isLightsOn = !this.isLightsOn;

            // Only allow the lights to be used once.
            this.isUsable = false;
            // Lockout is slightly longer than the largest random coroutine delay of 2 seconds, so
            // every lamp finishes before another toggle.
            Invoke("EnableUsage", 2.1f);

            // If we should close/open the lights...
            if (isLightsOn) {
                Debug.Log("Opening lights");
            
                for (int i = 0; i < this.lights.Length; i++) {
                    // String-started coroutines can be stopped by name, and each lamp gets its own
                    // random delay to stagger the flicker.
                    StartCoroutine("OpenLight", this.lights[i].light);
                }
            }
            else {
                Debug.Log("Closing lights");

                for (int i = 0; i < this.lights.Length; i++) {
                    StartCoroutine("CloseLight", this.lights[i].light);
                }
            }
        }
    }

    private void EnableUsage() {
        this.isUsable = true;
    }

    IEnumerator OpenLight(Light lamp) {
        yield return new WaitForSeconds(Random.Range(0f, 2f));
        
        lamp.enabled = true;

        // Only lamps parented under an object named "Lamp" also hide their mesh; every light needs
        // a parent or this throws.
        if (lamp.transform.parent.name == "Lamp") {
            lamp.transform.parent.renderer.enabled = true;
        }

        this.lightAudio.Play();
    }

    IEnumerator CloseLight(Light lamp) {
        yield return new WaitForSeconds(Random.Range(0f, 2f));

        lamp.enabled = false;

        if (lamp.transform.parent.name == "Lamp") {
            lamp.transform.parent.renderer.enabled = false;
        }

        this.lightAudio.Play();
    }
}
