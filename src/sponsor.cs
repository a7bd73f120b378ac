/*
 * Opening-screen controller: Start records whether the network is reachable, and gotoGame loads
 * scene index 1. The static isOnGame flag survives scene loads, so the load happens at most once
 * per run. If no connection was found, the no-internet text is shown just before loading.
 */
using UnityEngine;

public class sponsor : MonoBehaviour {
	
	public GameObject spriteBlack;
	public GameObject nagloloadPa;

	public static bool isOnGame;

	public static sponsor instance;
	public static bool hasInternetConnection;
	public GameObject nointernetTXT;
	
	void Start () {
		instance=FindObjectOfType(typeof(sponsor)) as sponsor;
		if(Application.internetReachability != NetworkReachability.NotReachable){
			hasInternetConnection=true;
			Debug.Log("Has Internet Connection...");
		}
	}

	private void loadIntertial(){
		if(hasInternetConnection){
			//do  nothing
		}
	}
	private void litawLod(){
		if(!hasInternetConnection){
			nointernetTXT.SetActive(true);
		}
	}


	public void  gotoGame (){
		// Any pending delayed gotoGame or finalGo calls are cancelled before loading directly, so
		// the load is not repeated.
		CancelInvoke("gotoGame");
		CancelInvoke("finalGo");
		finalGo();
	}
	
	private void finalGo(){
		if(isOnGame){
			return;
		}
		litawLod();
		isOnGame=true;
		Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
