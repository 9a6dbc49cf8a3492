using UnityEngine;

/// <summary>
/// This class is responsible for controlling what the player sees when the mouse
/// hovers over an object with the correct tag. It also defined the distance the
/// player can reach objects, an behavior of the cursor.
/// </summary>
public class UseRay : MonoBehaviour {
	public bool isFreeCursor;
    public bool isChangeCursor;
	public float useDistance = 3;
    private Cursor cursor;
	
	void Start () {
        cursor = GameObject.FindWithTag("Cursor").GetComponent<Cursor>();
	}
	
	void Update () {
        Ray ray = new Ray(transform.position, transform.forward);

        // Use the mouse position instead of the camera position to shoot rays.
        if (isFreeCursor) {
            // Free-cursor mode needs a Camera on this object.
            ray = camera.ScreenPointToRay(Input.mousePosition);
        }
		
		RaycastHit hitInfo = new RaycastHit();
		
		if (Physics.Raycast(ray, out hitInfo, useDistance)) {

            // Only objects tagged "Usable" receive Use, and only on the frame the button goes
            // down.
            if (Input.GetButtonDown("Use") && hitInfo.transform.tag == "Usable") {
                hitInfo.transform.SendMessage("Use");
            }

            // Matches the default clone name of the instantiated word prefab.
            if (hitInfo.transform.name == "Word(Clone)") {
                Debug.Log("Hovering.");
                hitInfo.transform.SendMessage("Hover");
            }

            // Only change the cursor for world objects.
            if (isChangeCursor) {
                // The player can pick this clue up.
                if (hitInfo.transform.name == "Clue") {
                    // Assumes every object named "Clue" has a Clue component.
                    if (hitInfo.transform.GetComponent<Clue>().CanPickUp()) {
                        cursor.ChangeCursor(Cursor.eCursorType.investigate);
                    }
                    // The player already has this clue.
                    else {
                        cursor.ChangeCursor(Cursor.eCursorType.unknown);
                    }
                }
                // Radio
                else if (hitInfo.transform.name == "Radio") {
                    cursor.ChangeCursor(Cursor.eCursorType.investigate);
                }
                // Person
                else if (hitInfo.transform.name == "Person" || hitInfo.transform.name == "Police") {
                    cursor.ChangeCursor(Cursor.eCursorType.speak);
                }
                // Do not change
                else {
                    cursor.ChangeCursor(Cursor.eCursorType.dot);
                }
            }
		}
        // The player is not hovering over any objects.
        else {
            // Cursor resets on a miss even when isChangeCursor is false.
            cursor.ChangeCursor(Cursor.eCursorType.dot);
        }

        Debug.DrawLine(ray.origin, ray.origin + ray.direction * this.useDistance, Color.red);
	}
}
