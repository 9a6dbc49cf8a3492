/*
 * Pulses the object's uniform scale back and forth between 0.8 and 1.25 times its starting x scale
 * at a fixed rate.
 */
using UnityEngine;

/// <summary>
/// Describes the scaling from 80% to 125% and vice versa that happens on text when it
/// is hovered over.
/// </summary>
public class Scaler : MonoBehaviour {

    private bool isScalingUp = false;
	
	private float minScale = 0.8f;
	private float maxScale = 1.25f;
	private float speed = 3;

    void Start()
    {
        // A starting x scale of 2 gives bounds of 1.6 and 2.5.
        minScale = minScale * this.transform.localScale.x;
        maxScale = maxScale * this.transform.localScale.x;
    }
	
	void Update () {
        if (isScalingUp) {
            float scaleFactor = this.transform.localScale.x + (speed * Time.deltaTime);
            // All axes take the x value, so the scale becomes uniform.
            this.transform.localScale = Vector3.one * scaleFactor;

            // Direction flips only after a bound is overshot.
            if (this.transform.localScale.x > maxScale) {
                isScalingUp = false;
            }
        }
        else {
            float scaleFactor = this.transform.localScale.x - (speed * Time.deltaTime);
            this.transform.localScale = Vector3.one * scaleFactor;

            if (this.transform.localScale.x < minScale) {
                isScalingUp = true;
            }
        }
	}
}
