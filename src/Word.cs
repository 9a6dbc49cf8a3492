/*
 * Word text grows to size 65 on hover and returns to 50 once hovering stops; using a word shows
 * its dialogue and toggles the word list.
 */
using UnityEngine;

public class Word : MonoBehaviour {
    private bool isBig = true;

    public void Use() {
        GameObject.FindWithTag("DialogueInterface").GetComponent<DialogueInterface>().ShowDialogueForWord(this.GetComponent<TextMesh>().text);
        GameObject.FindWithTag("DialogueInterface").transform.FindChild("WordList").transform.FindChild("Handle").GetComponent<WordList>().Use();
    }

    public void Hover() {
        Debug.Log("Hovering accepted.");
        this.isBig = true;
        this.GetComponent<TextMesh>().fontSize = 65;
    }

    void Update() {
        // Reset the hover text if it is no longer being hovered over.
        
        if (this.isBig) {
            // After one frame this clears the flag, so the size falls back to 50 unless Hover is
            // called again.
            if (this.GetComponent<TextMesh>().fontSize > 50) {
                this.isBig = false;
            }
        }
        else {
            Debug.Log("Resetting hover.");
            this.GetComponent<TextMesh>().fontSize = 50;
        }

    }
}
