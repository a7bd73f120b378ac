using UnityEngine;

public class moveIfOnStation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void FixedUpdate(){
		if(Manager.instance.gameIsPaused || Duterte.instance.isDead){
			return;
		}
		// Scrolls left 1.5 per step only while the station door is open.
		if(Station.instance.DOOR_IS_OPEN){
			GameVars.instance.globalMoveX(transform, -1.50f);
		}
	}
}
