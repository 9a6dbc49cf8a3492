/*
 * Slides the suspect list sideways: Open targets x 3.4, Update eases toward it while open, and
 * ResetPosition snaps back to x 7.8 and halts movement.
 */
using UnityEngine;

/// <summary>
/// Describes the activation and deactivation of the suspect list when the
/// notebook is open.
/// </summary>
public class SuspectList : MonoBehaviour {
    private float targetX;
    private float startingX;
    private float openX;
    private bool isOpen;
    private float movementAmount = 4.4f;
    private float movementSmooth = 0.1f;

    void Awake () {
        this.startingX = 7.8f;
        this.targetX = startingX;
        this.openX = this.targetX - this.movementAmount;
        this.ResetPosition();
	}
	
	void Update () {
        if (this.isOpen) {
            float posX = this.transform.position.x;
            // Each frame covers 10% of the remaining gap, so from 4.4 units away it moves 0.44.
            posX = posX + (this.targetX - posX) * this.movementSmooth;
            Vector3 newPos = new Vector3(posX, transform.position.y, transform.position.z);
            this.transform.position = newPos;
        }
	}

    public void Open() {
        // Calls to Open while already open are ignored.
        if (!this.isOpen) {
            this.targetX = openX;
            this.isOpen = true;
        }
    }

    public void ResetPosition() {
        this.isOpen = false;
        // This snap is needed because Update no longer moves the list once isOpen is false.
        Vector3 newPos = new Vector3(this.startingX, transform.position.y, transform.position.z);
        this.transform.position = newPos;
    }
}
