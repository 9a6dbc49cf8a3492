/*
 * Sets this object's main texture to the picture for the chosen suspect, or to the credits
 * picture, as the result screen moves on.
 */
using UnityEngine;

public class GameResultTexture : MonoBehaviour 
{
    #region Private vars
	Material material;
	#endregion /Private vars
	
	#region Public vars
	public Texture IgorTex;
	public Texture AlexeiTex;
	public Texture NataliaTex;
	public Texture SuicideTex;
	public Texture MeTex;
    public Texture CreditsTex;
	#endregion /Public vars
	
	#region Public functions
	public void TellSuspect(GameResultController.eSuspect suspect)
	{
		// An enum value outside the five cases leaves suspectTex null, which clears the material's
		// texture.
		Texture suspectTex = null;
		switch(suspect)
		{
			case GameResultController.eSuspect.Igor:
				suspectTex = IgorTex;
				break;
			case GameResultController.eSuspect.Alexei:
				suspectTex = AlexeiTex;	
				break;
			case GameResultController.eSuspect.Natalia:
				suspectTex = NataliaTex;	
				break;
			case GameResultController.eSuspect.Suicide:
				suspectTex = SuicideTex;	
				break;
			case GameResultController.eSuspect.Me:
				suspectTex = MeTex;
				break;
		}
		
		// Reading renderer.material gives this renderer its own material instance, so other
		// objects that share the material keep their texture.
		this.renderer.material.mainTexture = suspectTex;
	}

    public void Credits()
    {
        this.renderer.material.mainTexture = CreditsTex;
    }
	#endregion /Public functions
}
