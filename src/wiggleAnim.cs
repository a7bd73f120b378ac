/*
 * Pulses an object's scale between its starting size and max_size times that size, stepping both
 * axes by wiggleSpeed each physics step.
 */
using UnityEngine;

public class wiggleAnim : MonoBehaviour {

	float maxSize;
	Vector2 origScale;
	Vector2 changingScale;

	public float wiggleSpeed = 0.0033f;
	public float max_size = 1.2f;

	// Use this for initialization
	void Start () {
		origScale.x = this.gameObject.transform.localScale.x;
		origScale.y = this.gameObject.transform.localScale.y;
		
		changingScale = origScale;
		
		maxSize = origScale.x * max_size;
	}
	
	void OnEnable () {

	}
	
	void FixedUpdate () {
		
		changingScale.x += wiggleSpeed;
		changingScale.y += wiggleSpeed;
		
		// Only X is tested against the bounds, and the direction flips after the add, so the scale
		// can pass either bound by one step.
		if (changingScale.x >= maxSize){
			wiggleSpeed *= -1;
		}
		
		if (changingScale.x < origScale.x){
			wiggleSpeed *= -1;
		}
		
		lorravelTools.setScaleXY(this.gameObject, changingScale.x, changingScale.y);
	}
}
