/*
 * Keeps a prompt for a TextMesh. Start stores the text set in the scene and blanks the mesh,
 * ContinueText shows the stored prompt, and Clear or Clear2 blank the mesh and swap in a different
 * prompt.
 */
using UnityEngine;

public class GameResultContinue : MonoBehaviour 
{
    #region Private vars
	string resultText;
	TextMesh textMesh;
	#endregion /Private vars
	
	#region Public functions
	public void ContinueText()
	{
		textMesh.text = resultText;
	}

    public void Clear()
	{
		textMesh.text = string.Empty;
		resultText = "Click to Show Credits";
	}

    public void Clear2()
	{
		textMesh.text = string.Empty;
		resultText = "Click to Restart Game";
	}
	#endregion /Public functions
	
	
	#region Unity functions
	void Start() 
	{
		textMesh = gameObject.GetComponent<TextMesh>();
		resultText = textMesh.text;
		textMesh.text = string.Empty;
	}

	void Update() 
	{
	
	}
	#endregion /Unity functions
}
