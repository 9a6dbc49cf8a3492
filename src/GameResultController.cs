/*
 * Runs the end screen as a timed, click-driven sequence: suspect reveal, win or lose verdict,
 * credits, then the "Train" level. Start reads the suspect from PlayerPrefs and finds the three
 * components by object name. Update moves a step counter forward, and each click resets the timer.
 */
using UnityEngine;

public class GameResultController : MonoBehaviour {
	
	/// <summary>
	/// Declaration order sets the int values read from PlayerPrefs, so a stored 1 casts to Alexei.
	/// </summary>
	public enum eSuspect : int {
		Igor,
		Alexei,
		Natalia,
		Suicide,
		Me
	};
	eSuspect chosenSuspect;
	float time;
	int step;
	
	GameResultText resultText;
	GameResultTexture resultTexture;
	GameResultContinue resultContinue;
	
	// Use this for initialization
	void Start () {
		
		// A missing "Win" key gives 0, which is Igor.
		chosenSuspect = (eSuspect)PlayerPrefs.GetInt("Win");
		resultText = GameObject.Find("ResultText").GetComponent<GameResultText>();
		resultTexture = GameObject.Find("ResultTexture").GetComponent<GameResultTexture>();
		resultContinue = GameObject.Find("Continue").GetComponent<GameResultContinue>();
		
		TellSuspect();
	}
	
	void TellSuspect() {
		Debug.Log("Suspect is " + chosenSuspect.ToString());
		resultTexture.TellSuspect(chosenSuspect);
		resultText.TellSuspect(chosenSuspect);
	}
	
	void TellResult() {
		// Only Alexei wins; every other suspect loses.
		if (chosenSuspect == eSuspect.Alexei) {
			resultText.Win();
		} else {
			resultText.Lose();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		time += Time.deltaTime;
		
		switch(step) {
		case 0 : // Suspect reveal
			
			if (time > 4.0f) {
				resultContinue.ContinueText();
				
				if (Input.GetMouseButtonDown(0)) {
					step++;
					// Resetting time makes the next step wait its own four seconds.
					time = 0.0f;
					TellResult();
					resultContinue.Clear();
				}
			}
			
		break;
		case 1 : // Result reveal
			
			if (time > 4.0f) {
				resultContinue.ContinueText();
				
				if (Input.GetMouseButtonDown(0) && time > 4.0f) {
					step++;
					time = 0.0f;
					
					resultText.Clear();
					resultContinue.Clear2();
					resultTexture.Credits();
				}
			}
			
		break;
		case 2 : // Credits
			
			// The prompt shows after two seconds, but clicks only count after four.
			if (time > 2.0f) {
				resultContinue.ContinueText();
				
				if (Input.GetMouseButtonDown(0) && time > 4.0f) {
					step++;
					time = 0.0f;
					Application.LoadLevel("Train");
				}
			}
			
		break;
		}
	}
}
