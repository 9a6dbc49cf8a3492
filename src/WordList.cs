using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class is responsible for displaying the list of words that the
/// player has in their inventory, and actually handling the texts that the
/// words correspond to.
/// </summary>
public class WordList : MonoBehaviour {
    private Transform wordListParent;
    private float targetX;
    private float startingX;
    private float openX;
    private float movementAmount = 2.9f;
    private float movementSmooth = 0.1f;
    private bool isOpen;
    private List<wordEntry> words = new List<wordEntry>();
    public GameObject wordPrefab;
    private Transform wordsParent;
    private TextMesh foundXClues;
    private DialogueInterface dialogueInterface;
    private DialogueReader dialogueReader;
    private float wordOffset = 0.1f;

    void Start() {
        this.wordListParent = this.transform.parent;
        // Closed position is taken from the scene, unlike SuspectList's fixed value.
        this.startingX = wordListParent.position.x;
        this.targetX = this.startingX;
        // Slides 2.9 units left when open.
        this.openX = targetX - movementAmount;
        this.wordsParent = wordListParent.FindChild("WordsParent");
        this.dialogueReader = this.transform.root.GetComponent<DialogueReader>();
        this.dialogueInterface = this.transform.root.GetComponent<DialogueInterface>();
        this.foundXClues = this.wordListParent.FindChild("CluesFound").GetComponent<TextMesh>();
    }

    void Update() {
        // Always interpolate to desired positions.
        float posX = this.wordListParent.position.x;
        // Always eased 10% of the remaining distance per frame, even when closed.
        posX = posX + (this.targetX - posX) * this.movementSmooth;
        Vector3 newPos = new Vector3(posX, this.wordListParent.position.y, this.wordListParent.position.z);
        this.wordListParent.position = newPos;
    }

    /// <summary>
    /// Rebuilt only when the list opens, so words gained while it is open do not appear until it
    /// reopens.
    /// </summary>
    private void UpdateWords() {
        // Clear our words.
        this.words.Clear();

        // For word in the problem words list
        foreach (KeyValuePair<string, bool> entry in this.dialogueReader.wordList) {
            // If we have it in our word list
            if (entry.Value) {

                wordEntry newWord;
                newWord.entry = entry.Key;
                newWord.used = false;

                // iterate through our used words
                for (var i = 0; i < dialogueInterface.usedWords.Count; i++) {
                    // Make sure we are the right Person
                    if (dialogueInterface.usedWords[i].user == dialogueInterface.activePerson.displayName) {
                        if (dialogueInterface.usedWords[i].word == entry.Key) {
                            newWord.used = true;
                        }
                    }
                }

                // Add the word to our list with its used value.
                this.words.Add(newWord);
               
            }
        }

        // destroy words in the parent.
        for (var i = 0; i < this.wordsParent.childCount; i++) {
            // Destroy is deferred to the end of the frame, so childCount stays fixed while
            // looping.
            Destroy(this.wordsParent.GetChild(i).gameObject);
        }

        // We subtract two because clue_0 and clue_1 are "null" clues.
        this.foundXClues.text = "Found: " + this.words.Count + "/" + (this.dialogueReader.wordList.Count - 2);

        // display words.
        for (var i = 0; i < this.words.Count; i++) {
            // Rows are stacked 0.1 units apart downward from the parent.
            GameObject newWord = Instantiate(this.wordPrefab, this.wordsParent.transform.position + Vector3.down * i * wordOffset, Quaternion.identity) as GameObject;
            newWord.transform.parent = this.wordsParent;
            // Nudged slightly toward the camera so text draws in front of the panel.
            newWord.transform.Translate(-Vector3.forward * 0.01f);
            newWord.GetComponent<TextMesh>().text = this.words[i].entry;

            // Change the color of the text if it has been used.
            if (this.words[i].used) {
                newWord.GetComponent<TextMesh>().color = Color.gray;   
            }
        }
    }

    public void Close() {
        if (this.isOpen) {
            this.isOpen = false;
            this.targetX = this.startingX;
            // Close snaps to closed, while Use eases there.
            this.wordListParent.position = new Vector3(this.startingX, this.wordListParent.position.y, this.wordListParent.position.z);
        }
    }

    public void Use() {
        // Click sound plays on both open and close.
        this.audio.Play();
        
        if (!this.isOpen) {
            this.UpdateWords();
            this.targetX = this.openX;
            this.isOpen = true;
        }
        else {
            this.targetX = this.startingX;
            this.isOpen = false;
        }
    }
    
    //this is used instead of having to have individual words be separately added. instead, each word is stored in a word entry structure
    private struct wordEntry {
        public string entry;
        public bool used;

    }
}
