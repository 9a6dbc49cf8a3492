/*
 * A clue that, after the normal clue use, toggles the cutscene's lights and plays the animation on
 * its Switch child.
 */
using UnityEngine;

public class LightSwitch : Clue 
{
	#region Public vars
	public GameObject startingCutscene;
	#endregion /Public vars
	#region Public functions
	public override void Use()
	{
		base.Use();

		startingCutscene.transform.GetComponent<StartingCutscene>().ToggleLights();

		transform.FindChild("Switch").animation.Play();
	}
	#endregion /Public functions
}
