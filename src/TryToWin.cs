/*
 * Use stores id under the Win preference, then loads EndScreen.
 */
using UnityEngine;

public class TryToWin : MonoBehaviour {
    public int id;
	
	public void Use () {
        PlayerPrefs.SetInt("Win", this.id);
        Application.LoadLevel("EndScreen");
	}
}
