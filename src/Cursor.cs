/*
 * Sets the SpriteRenderer sprite on this object to match one of four cursor states, and does
 * nothing when the requested state is already current.
 */
using UnityEngine;

public class Cursor : MonoBehaviour 
{
	#region Public vars
	public enum eCursorType { dot, speak, investigate, unknown }

	public Sprite dotCursor;
	public Sprite speakCursot;
	public Sprite investigateCursor;
	public Sprite unknownCursor;
	#endregion /Public vars

	#region Private vars
	eCursorType currentCursorType;
	#endregion /Private vars

	#region Public functions
	public void ChangeCursor(eCursorType cursorType)
	{
		// currentCursorType starts at the enum default, dot, so a first call with dot leaves the
		// scene's sprite unchanged.
		if(currentCursorType != cursorType)
		{
			currentCursorType = cursorType;

			switch(cursorType)
			{
				case eCursorType.dot:
					GetComponent<SpriteRenderer>().sprite = dotCursor;
					break;

				case eCursorType.speak:
					GetComponent<SpriteRenderer>().sprite = speakCursot;
					break;

				case eCursorType.investigate:
					GetComponent<SpriteRenderer>().sprite = investigateCursor;
					break;

				case eCursorType.unknown:
					GetComponent<SpriteRenderer>().sprite = unknownCursor;
					break;
			}
		}
	}
	#endregion /Public functions
}
