using UnityEngine;

public class showOnce : MonoBehaviour {
	public string save_key;
	
	// Use this for initialization
	void Start () {
	
	}

	public void OnEnable(){
		// The first enable stores 1 under this save's key, so every later enable hides the object.
		if (PlayerPrefs.GetInt(GameVars.instance.saveFileName+save_key) == 1){
			this.gameObject.SetActive(false);
		}else{
			PlayerPrefs.SetInt(GameVars.instance.saveFileName+save_key, 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
