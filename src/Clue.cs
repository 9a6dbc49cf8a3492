/*
 * Makes an object a clue. Using it marks a word as unlocked in the shared DialogueReader word
 * list, plays its sound the first time, and shows its notice text. If requiredWordForUnlocking is
 * set, the clue only works once that word is true; until then a fixed hint is shown.
 */
using UnityEngine;

public class Clue : MonoBehaviour 
{
	#region Public vars
	public string unlockableWord;
	public string requiredWordForUnlocking;
    public string[] onScreenText;
	public float showTime = 3;
	#endregion /Public vars

	#region Private vars
	DialogueInterface dialogueInterface;
	DialogueReader dialogueReader;
	#endregion /Private vars

	#region Unity functions
	public virtual void Start () 
	{
		dialogueInterface = GameObject.FindWithTag("DialogueInterface").GetComponent<DialogueInterface>();
		dialogueReader = dialogueInterface.GetComponent<DialogueReader>();
	}
	#endregion /Unity functions

	#region Public functions
	public virtual bool CanPickUp()
	{
		// The required word must already be a key in wordList, because the dictionary indexer
		// throws for an unknown key.
		if(requiredWordForUnlocking.Length > 0)
		{
			if(dialogueReader.wordList[requiredWordForUnlocking])
				return true;
			else
				return false;
		}

		return true;
	}

	public virtual void UnlockWord()
	{
		if(CanPickUp())
		{
			if(unlockableWord.Length > 0)
			{
                // The sound plays only on the first unlock, because this check runs before the
                // flag is set below.
                if(audio != null && !dialogueReader.wordList[unlockableWord])
                {
                    audio.Play();
                }

				dialogueReader.wordList[unlockableWord] = true;
			}

			dialogueInterface.ShowNoticeText(onScreenText, showTime);
		}
		else
		{
			string[] text = { "I can't figure how this is related yet." };

			dialogueInterface.ShowNoticeText(text, 3);
		}
	}

	public virtual void Use()
	{
		UnlockWord();
	}
	#endregion /Public functions
}
