using UnityEngine;

/// <summary>
/// This class inherits from Person, and is responsible for police
/// specific stuff.
/// </summary>
public class Police : Person {
    /// <summary>
    /// Number passed to OpenPolice as the count the police dialogue requires; its meaning is set by
    /// DialogueInterface.
    /// </summary>
    public int requiredForCount = 10;

    public override void StartTalking() {
        // Find the player if not assigned
        if(player == null) {
            // Looked up once and cached; later calls reuse the stored player.
            player = GameObject.FindWithTag("Player");
        }
        // Unlock the cursor.
        Screen.lockCursor = false;
        Screen.showCursor = true;
        
        // Set the dialogue camera's position to the player's camera position.
        dialogueCamera.transform.position = player.GetComponentInChildren<Camera>().transform.position;
        // Copy the pose before deactivating the player, because its camera is a child and goes
        // inactive with it.
        dialogueCamera.transform.rotation = player.GetComponentInChildren<Camera>().transform.rotation;
        // Switch cameras.
        player.SetActive(false);
        dialogueCamera.SetActive(true);
        
        // Open the police dialogue.
        dialogueInterface.OpenPolice(this, requiredForCount);
    }
}
