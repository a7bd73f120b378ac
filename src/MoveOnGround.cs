/*
 * Each physics step, unless ground movement is stopped or the game is paused, passes this
 * transform to globalMoveX with mainSpeed times 1.55.
 */
using UnityEngine;

public class MoveOnGround : MonoBehaviour {

	public float mainSpeed; 

	// Use this for initialization
	void Start ()
	{
	}

	
	void FixedUpdate ()
	{
		if (GameVars.instance.stopGroundSpeed||Manager.instance.gameIsPaused)
			return;
		GameVars.instance.globalMoveX (transform, mainSpeed* 1.55f);
	}
}
