using UnityEngine;

public class MoveX : MonoBehaviour {
	public float mainSpeed;
	private Transform myTransform;

	// Use this for initialization
	void Start () {
		myTransform = transform;
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Runs once per physics step, so mainSpeed is distance per fixed tick, not per second.
	/// </summary>
	void FixedUpdate(){
		lorravelTools.moveTransformX(myTransform, mainSpeed);
	}
}
