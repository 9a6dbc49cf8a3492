/*
 * Runs the conversation UI. Awake finds the child panels and closes them all; Open or OpenPolice
 * shows panels for a Person; Close hides them and tells that Person to stop talking.
 * ShowDialogueForWord replaces the current frames with the inactive frames from
 * DialogueReader.GetText and shows the first one. ShowNextDialogue then steps through them, and
 * Dots stays visible while more frames remain. Notice text goes in its own TextMesh, which a
 * delayed Invoke clears.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogueInterface : MonoBehaviour 
{
	#region Public things
	[HideInInspector]
	public Person activePerson;
	[HideInInspector]
	public List<usedWord> usedWords = new List<usedWord>();
	#endregion /Public things

	#region Private things
	DialogueReader dialogueReader;
	GameObject dialogueSystem;
	GameObject wordList;
	GameObject suspectList;
	GameObject closeButton;
	GameObject cursorObject;
	GameObject dots;
	GameObject[] dialogues;

	int currentDialogue;
	TextMesh noticeTextMesh;
	#endregion /Private things

	#region Structs
	/// <summary>
	/// Struct equality compares field values, so usedWords.Contains finds an entry with the same
	/// user, word and used flag, and each pair is recorded once.
	/// </summary>
	public struct usedWord
	{
		public string user;
		public string word;
		public bool used;
	}
	#endregion /Structs

	#region Monobehaviour functions
	void Awake() 
	{
		Screen.lockCursor = true;
		Screen.showCursor = false;

		dialogueReader = GetComponent<DialogueReader>();
		dialogueSystem = transform.FindChild("DialogueSystem").gameObject;
		wordList = transform.FindChild("WordList").gameObject;
		suspectList = transform.FindChild("SuspectList").gameObject;
		closeButton = transform.FindChild("Close").gameObject;
		cursorObject = transform.FindChild("Cursor").gameObject;
		noticeTextMesh = transform.FindChild("NoticeText").GetComponent<TextMesh>();
		dots = dialogueSystem.transform.FindChild("Dots").gameObject;

		// Here Close runs with no active person, so it only hides the panels and shows the
		// in-scene cursor object.
		Close();
	}
	#endregion /Monobehaviour functions

	#region Public functions
	public void ChangeName(string newName)
	{
		dialogueSystem.transform.FindChild("Name").GetComponent<TextMesh>().text = newName;
	}

	public void Open(Person newActivePerson)
	{
		Debug.Log("Opening dialogue interface");

		HideNoticeText();

		dialogueSystem.SetActive(true);
		wordList.SetActive(true);
		closeButton.SetActive(true);

		activePerson = newActivePerson;

		cursorObject.SetActive(false);

		// Person.StopTalking clears isFirstTime, so later conversations with the same person open
		// on "Default2".
		if( activePerson.isFirstTime )
			ShowDialogueForWord("Default");
		else
			ShowDialogueForWord("Default2");
	}

	public void OpenPolice(Person newActivePerson, int requiredWordCount)
	{
		Debug.Log("Opening police dialogue interface");

		HideNoticeText();

		suspectList.SetActive(true);

		int trueCount = 0;

		// Counts the unlocked words. Words read from the dialogue file start false and become true
		// through clues or through bracketed words in frames that have been built.
		foreach(KeyValuePair<string, bool> pair in dialogueReader.wordList)
		{
			if(pair.Value)
				trueCount++;
		}

		CancelInvoke("HideNoticeText");

		// Example: with 6 true words and requiredWordCount 5 the suspect list opens; with 4, only
		// the hint is shown.
		if(trueCount>=requiredWordCount)
		{
			string[] text = new string[4];
			text[0] = "Are you sure ";
			text[1] = "about the suspect?";
			text[2] = "The Siberian gulag is";
			text[3] = "cold this time of year.";

			ShowNoticeText(text, 10);

			suspectList.GetComponent<SuspectList>().Open();
		}
		else
		{
			string[] text = new string[2];
			text[0] = "I think you should investigate some more,";
			text[1] = "for me to arrest someone.";

			ShowNoticeText(text, 10);
		}

		closeButton.SetActive(true);

		activePerson = newActivePerson;

		cursorObject.SetActive(false);
	}

	public void Close()
	{
		Debug.Log("Closing dialogue interface");

		if(activePerson!=null)
			activePerson.StopTalking();

		HideNoticeText();

		wordList.transform.FindChild("Handle").GetComponent<WordList>().Close();
		wordList.SetActive(false);

		suspectList.GetComponent<SuspectList>().ResetPosition();
		suspectList.SetActive(false);

		closeButton.SetActive(false);

		cursorObject.SetActive(true);

		DestroyDialogue();

		dialogueSystem.SetActive(false);
	}

	void DestroyDialogue()
	{
		if(dialogues!=null)
		{
			for(int i=0; i<dialogues.Length; i++)
				Destroy(dialogues[i].gameObject);
		}
	}

	public void ShowDialogueForWord(string word)
	{
		DestroyDialogue();

		// Precondition: the active person's name and this word must both be in the dialogue file,
		// because GetText returns null otherwise.
		dialogues = dialogueReader.GetText(activePerson.displayName, word);

		for(int i=0; i<dialogues.Length; i++)
		{
			// Frames are placed at the DialogueText anchor in world space, and each piece keeps
			// its offset inside the frame.
			dialogues[i].transform.position = dialogueSystem.transform.FindChild("DialogueText").position;
			dialogues[i].transform.rotation = dialogueSystem.transform.FindChild("DialogueText").rotation;
		}

		Debug.Log("Showing dialogue for word: " + word);

		currentDialogue = 0;

		usedWord usedWord = new usedWord();
		usedWord.user = activePerson.displayName;
		usedWord.word = word;
		usedWord.used = true;

		if( !usedWords.Contains(usedWord) )
			usedWords.Add(usedWord);

		Debug.Log("Used words count: " + usedWords.Count);

		// Only the first frame is switched on here, because GetText creates every frame inactive.
		dialogues[currentDialogue].gameObject.SetActive(true);

		if(dialogues.Length>1)
			dots.SetActive(true);
		else
			dots.SetActive(false);
	}

	public void ShowNextDialogue()
	{
		Debug.Log("Show next dialogue");

		dialogues[currentDialogue].gameObject.SetActive(false);

		currentDialogue++;

		// Past the last frame the index steps back, so repeated calls keep showing the final
		// frame. Example: with 3 frames, index 2 becomes 3, returns to 2, and frame 2 is shown
		// again.
		if(currentDialogue>=dialogues.Length)
		{
			dots.SetActive(false);
			currentDialogue--;
		}

		if(currentDialogue==dialogues.Length-1)
			dots.SetActive(false);

		dialogues[currentDialogue].gameObject.SetActive(true);
	}

	public void ShowNoticeText(string[] noticeText,float time)
	{
		HideNoticeText();
		// Cancelling the pending hide stops an earlier timer from clearing this newer text too
		// soon.
		CancelInvoke("HideNoticeText");

		for(int i=0; i<noticeText.Length; i++)
		{
			noticeTextMesh.text += noticeText[i] + "\n";
		}

		Invoke("HideNoticeText",time);
	}

	public void HideNoticeText()
	{
		noticeTextMesh.text = string.Empty;
	}
	#endregion /Public functions
}
