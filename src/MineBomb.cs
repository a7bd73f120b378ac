/*
 * Drops a pooled mine. On enable it is launched up and right, using a base X force from
 * Duterte.mineBombX at mineBombCounter plus a random offset, with colliders off for 0.5 s. Update
 * freezes it once it falls to y -2.46 and pools it if it leaves the X range -9.5 to 10.
 * genExplotion only acts once it has landed.
 */
using UnityEngine;

public class MineBomb : MonoBehaviour {

	Rigidbody2D rigidBody;

	Transform myTransform;

	bool isDone;

	bool isOnTheGroundNa;

	// Use this for initialization
	void OnEnable () {
		
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = this.transform;

		// Resets physics state left from the last use, since the mine is made kinematic when it
		// lands.
		rigidBody.isKinematic = false;
		rigidBody.velocity = new Vector2(0,0);
		
		rigidBody.AddForce(Vector2.up * 150);
		float baseForceX =  Duterte.instance.mineBombX[ Duterte.instance.mineBombCounter ];
		// E.g. a base of 200 with offset 10 gives (200 + 10) * 1.77 = 371.7.
		rigidBody.AddForce(Vector2.right * (baseForceX + lorravelTools.randomInt(-10, 33) )  * 1.77f );

		isDone = false;

		isOnTheGroundNa = false;

		// Colliders stay off until klengkleng runs 0.5 s later; OnDisable cancels that call if the
		// mine is pooled first.
		lorravelTools.disableEnableColliders2D(false, this.gameObject);
		this.Invoke("klengkleng", 0.5f);

	}

	void OnDisable(){
		this.CancelInvoke("klengkleng");
	}


	void klengkleng(){
		lorravelTools.disableEnableColliders2D(true, this.gameObject);
	}

	public void genExplotion(){

		// Calls made before landing are ignored, so a mine still in the air does not explode.
		if (!isOnTheGroundNa){ return; }

		if (SoundZombyManager.instance.nagsasalitaAngGirlStation){
			SoundSystem.instance.playAudioClip(SoundSystem.instance.soundExplode1, 0.2f, false);
		}else{
			SoundSystem.instance.playAudioClip(SoundSystem.instance.soundExplode1, 1f, false);
		}

		ObjectPool.instance.GetObjectForType("explotion", true,
					   new Vector2(	myTransform.position.x,		myTransform.position.y + 1.33f ),
					   1,		false,		false,		false);
		ObjectPool.instance.PoolObject(this.gameObject);

		SubwayManager.instance.explostionLightVisible();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (!isOnTheGroundNa){
			// Ground height: the mine stops here, turns kinematic and keeps its place.
			if (this.transform.position.y <= -2.46f){
				isOnTheGroundNa = true;
				rigidBody.isKinematic = true;
				rigidBody.velocity = new Vector2(0,0);
			}
		}

		if (this.transform.position.x <= -9.5f){
			ObjectPool.instance.PoolObject(this.gameObject);
		}

		if (this.transform.position.x >= 10){
			ObjectPool.instance.PoolObject(this.gameObject);
		}

	}
}
