/*
 * Animates the result text. Win or Lose stores the final text and colour, then starts a phase of
 * about three seconds in which the mesh alternates between winText and loseText. After that phase,
 * Update shows the stored result in its colour. TellSuspect moves the text to a fixed position for
 * each suspect.
 */
using UnityEngine;

public class GameResultText : MonoBehaviour 
{
	#region Private vars
	string resultText = string.Empty;
	TextMesh textMesh;
	
	/// <summary>
	/// time counts down the alternating phase. timer rises five times as fast and triggers a swap
	/// when it passes the remaining time, so swaps come more often as time runs out.
	/// </summary>
	float time = 3.0f;
	float timer = 0.0f;
	Color finishColor;
	
	bool isEnding = false;
	bool isSwitch = false;
	#endregion /Private vars

	#region Public vars
	public string winText;
	public Color winTextColor;
	
	public string loseText;
	public Color loseTextColor;
	#endregion /Public vars
	
	#region Public functions
	public void Win()
	{
		resultText = winText;
		finishColor = winTextColor;
		ChangeText();
		isEnding = true;
	}

	public void Lose()
	{
		resultText = loseText;
		finishColor = loseTextColor;
		ChangeText();
		isEnding = true;
	}

	public void Clear()
	{
		textMesh.text = string.Empty;
		resultText = string.Empty;
	}

	public void TellSuspect(GameResultController.eSuspect suspect)
	{
		switch(suspect)
		{
			case GameResultController.eSuspect.Igor:
				transform.position = new Vector3(-7, -4, 0);
				break;
			case GameResultController.eSuspect.Alexei:
				transform.position = new Vector3(4, -2.5f, 0);
				break;
			case GameResultController.eSuspect.Natalia:
				transform.position = new Vector3(-7.5f, -2, 0);
				break;
			case GameResultController.eSuspect.Suicide:
				transform.position = new Vector3(-9, -4, 0);
				break;
			case GameResultController.eSuspect.Me:
				transform.position = new Vector3(2, -4.5f, 0);
				break;
		}
	}
	#endregion /Public functions
	
	#region Private functions
	void FinishText()
	{
		textMesh.text = resultText;
		textMesh.color = finishColor;
	}
	#endregion /Private functions

	#region Unity functions
	void Start () 
	{
		textMesh = gameObject.GetComponent<TextMesh>();
		resultText = textMesh.text;
		textMesh.text = string.Empty;
	}
	
	void Update () 
	{
		if(isEnding)
		{
			time -= Time.deltaTime;
			timer += Time.deltaTime*5;
			
			if(time > 0 )
			{
				if(time > 0 && timer > time)
				{
						timer = 0;
						ChangeText();
				}
			}
			else
			{
				isEnding = false;
			}
		}
		else
		{
			// Once the phase is over, time stays below zero, so the final text and colour are
			// applied again every frame.
			if(time < 0 )
			{
				FinishText();
			}
		}
	}
	#endregion /Unity functions
	
	#region Private functions
	void ChangeText()
	{
		// isSwitch starts false, so the first swap, which Win or Lose makes directly, shows
		// loseText.
		if(isSwitch)
			textMesh.text = winText;
		else
			textMesh.text = loseText;
		
		isSwitch = !isSwitch;
	}
	#endregion /Private functions

}
