/*
 * Fires a pooled shot right with a fixed 3300 force and a random vertical force within plus or
 * minus accuracyStrength. It damages objects tagged enemy through Enemy.minusLife, and returns to
 * the pool on a hit when isDestroyedWhenHit is set, or once x reaches 8.4.
 */
using UnityEngine;

public class bulletHit : MonoBehaviour {
	
	Rigidbody2D rigidBody;
	
	Transform myTransform;

	public bool isDestroyedWhenHit = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
		
		myTransform = this.transform;
		
		rigidBody = GetComponent<Rigidbody2D>();
		
		// Rotation and velocity are reset so motion from a previous use does not carry over.
		myTransform.rotation = Quaternion.Euler(new Vector2(0,0));

		rigidBody.velocity = new Vector2(0,0);
		
		rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(-GameVars.instance.accuracyStrength, GameVars.instance.accuracyStrength));
		rigidBody.AddForce(Vector2.right * 3300);
		
	}

	public void balikSaPool(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "enemy"){
			Enemy script = collision.gameObject.GetComponent("Enemy") as Enemy;
			script.minusLife(true, this.gameObject);
		}
	
		// With isDestroyedWhenHit off, the shot stays active after a hit until x reaches 8.4.
		if (isDestroyedWhenHit){
			balikSaPool();
		}

	}

	void FixedUpdate(){
		
		if (this.transform.position.x >= 8.4f){
			balikSaPool();
		}

	}
}
