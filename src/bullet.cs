/*
 * Ejects a pooled object with a random up and left impulse scaled by blowBackBulletStrength. It
 * plays one of three shell sounds on its first collision, drifts left each physics step unless
 * ground speed is stopped, and returns to the pool after 3.3 s.
 */
using UnityEngine;

public class bullet : MonoBehaviour {

	Rigidbody2D rigidBody;

	Transform myTransform;

	bool isDone;

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable(){

		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = this.transform;

		// E.g. a strength of 2 gives an upward force between 200 and 1000.
		rigidBody.AddForce(Vector2.up * (lorravelTools.randomDecimal(100, 500) * GameVars.instance.blowBackBulletStrength));
		rigidBody.AddForce(Vector2.left * (lorravelTools.randomDecimal(25, 150) * GameVars.instance.blowBackBulletStrength));

		isDone = false;

		this.Invoke("balikSaPool", 3.3f);
	}

	public void OnDisable(){
		// Cancels the pending return so it cannot fire after the object has already gone back to
		// the pool.
		this.CancelInvoke("balikSaPool");
	}

	void OnCollisionEnter2D(Collision2D collision){

		// isDone limits the sound to the first collision in each use.
		if (!isDone){
			switch (lorravelTools.randomInt(1,3)){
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

	public void balikSaPool(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}

	void FixedUpdate(){

		if (GameVars.instance.stopGroundSpeed){
			return;
		}

		GameVars.instance.globalMoveX(myTransform, -0.33f);
	}
}
