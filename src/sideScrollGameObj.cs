/*
 * Scrolls an object along X each physics step and jumps it to goBacktoX once it passes maximumX.
 */
using UnityEngine;

public class sideScrollGameObj : MonoBehaviour {

	public float maximumX;
	public float goBacktoX;
	public float mainSpeed;

	public bool notIncludedOnGameplay;
	Transform myTransform;

	public bool affectedByStop;

	public bool isReverse;

	// Use this for initialization
	void Start () {
		myTransform = this.transform;
	}
	
	void FixedUpdate () {

		// notIncludedOnGameplay keeps it moving while the game is paused; affectedByStop makes it
		// obey stopGroundSpeed.
		if (Manager.instance.gameIsPaused && !notIncludedOnGameplay){ return; }
		if (affectedByStop && GameVars.instance.stopGroundSpeed){ return; }

		GameVars.instance.globalMoveX(myTransform, mainSpeed);

		// isReverse flips the test for rightward motion, e.g. maximumX 10 and goBacktoX -10 wrap
		// at x > 10.
		if (isReverse){
			if (myTransform.position.x > maximumX){
				lorravelTools.setGameObjectX(this.gameObject, goBacktoX, false);
			}
		}else{
			if (myTransform.position.x < maximumX){
				lorravelTools.setGameObjectX(this.gameObject, goBacktoX, false);
			}
		}
	}
}
