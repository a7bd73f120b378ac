using UnityEngine;

/// <summary>
/// Deactivates its object sec seconds after Start and/or after each enable.
/// </summary>
public class DisableOnSeconds : MonoBehaviour {
	public float sec;
	public bool onStart;
	public bool onEnableGameObject=true;
	// Use this for initialization
	void Start () {
		if(onStart){
			Invoke("disableMe", sec);
		}
	}
	void OnEnable(){
		if(onEnableGameObject){
			Invoke("disableMe", sec);
		}
	}
	private void disableMe(){
		// With both flags set, the first activation schedules two calls. This guard makes the
		// later one return.
		if(!gameObject.activeSelf){
			return;
		}
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
