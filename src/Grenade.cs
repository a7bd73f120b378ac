/*
 * Throws a pooled grenade with a random up and right impulse on each enable. On the first
 * collision it schedules an explosion 0.72 s later, which spawns a pooled explosion, returns the
 * grenade to ObjectPool and shows the subway explosion light.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

	Rigidbody2D rigidBody;

	Transform myTransform;

	bool isDone;

	// Use this for initialization
	void OnEnable () {
	
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = this.transform;

		rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(380, 420));
		rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(280, 330));

		isDone = false;
	}

	public void genExplotion(){
		// Explosion volume drops to 0.2 while nagsasalitaAngGirlStation is set.
		if (SoundZombyManager.instance.nagsasalitaAngGirlStation){
			SoundSystem.instance.playAudioClip(SoundSystem.instance.soundExplode1, 0.2f, false);
		}else{
			SoundSystem.instance.playAudioClip(SoundSystem.instance.soundExplode1, 1f, false);
		}

		// The explosion spawns 1.33 units above the grenade.
		ObjectPool.instance.GetObjectForType("explotion", true,
					   new Vector2(	myTransform.position.x,		myTransform.position.y + 1.33f ),
					   1,		false,		false,		false);
		ObjectPool.instance.PoolObject(this.gameObject);

		SubwayManager.instance.explostionLightVisible();
	}

	void OnCollisionEnter2D(Collision2D collision){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.bounceGrenade, 1f, false);
		// Every bounce plays a sound, but isDone lets only the first collision schedule
		// genExplotion; OnEnable resets it when the grenade is reused from the pool.
		if (!isDone){
			this.Invoke("genExplotion", 0.72f);
			isDone = true;
		}
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
