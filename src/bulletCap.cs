/*
 * Launches a pooled casing with a large random upward force and a sideways force that can point
 * either way, and plays a shell sound on its first collision. It normally returns to the pool
 * after 12 s, but while notOnMainMenu is set the timed return is skipped and any collision pools
 * it at once.
 */
using UnityEngine;

public class bulletCap : MonoBehaviour {

	Rigidbody2D rigidBody;

	Transform myTransform;

	bool isDone;

	// Use this for initialization
	void OnEnable () {

		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = this.transform;

		rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(1200, 2500));
		// The range -1200 to 1200, applied along Vector2.left, lets the push go left or right.
		rigidBody.AddForce(Vector2.left * lorravelTools.randomDecimal(-1200, 1200));

		this.Invoke("balikSaPool", 12);

		isDone = false;

	}

	public void balikSaPool(){
		if (GameVars.instance.notOnMainMenu){ return; }
		ObjectPool.instance.PoolObject(this.gameObject);
	}

	void OnCollisionEnter2D(Collision2D collision){

		// Pooling does not end this call, so the sound below can still play on that same
		// collision.
		if (GameVars.instance.notOnMainMenu){ ObjectPool.instance.PoolObject(this.gameObject); }

		if (!isDone){
			switch (lorravelTools.randomInt(1,5)){
				case 1:
					SoundSystem.instance.playAudioClip(SoundSystem.instance.bulletShell1, 1, false);
					break;
				case 2:
					SoundSystem.instance.playAudioClip(SoundSystem.instance.bulletShell2, 1, false);
					break;
				case 3:
					SoundSystem.instance.playAudioClip(SoundSystem.instance.bulletShell3, 1, false);
					break;
			}

			isDone = true;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
