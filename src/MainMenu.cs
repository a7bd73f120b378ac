/*
 * Spawns pooled menu bullets at pointBullet in timed bursts, but only while canGen is true and the
 * main menu is showing.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GameObject pointBullet;
	public GameObject boomCircle;
	private bool canGen;

	// Use this for initialization
	void Start () {
		InvokeRepeating("genBullet", 2, 0.12f);
		Invoke("trueGenBul", 2);
	}
	
	void trueGenBul () {
		canGen = true;
		// canGen is on for 1.2 s and off for 5.55 s, so each burst is about ten shots at 0.12 s
		// apart.
		Invoke("falseGenBul", 1.2f);
	}
	
	void falseGenBul () {
		canGen = false;
		Invoke("trueGenBul", 5.55f);
	}
	
	void genBullet() {
		if(canGen == true && GameVars.instance.notOnMainMenu == false){
			ObjectPool.instance.GetObjectForType("bulletCapMenu", true, pointBullet.transform.position);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
