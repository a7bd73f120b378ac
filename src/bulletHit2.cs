/*
 * Moves a shot right each physics step through lorravelTools.moveGameObjectX. It damages objects
 * tagged enemy on contact without being pooled, and returns to the pool once x reaches 8.4.
 */
using UnityEngine;

public class bulletHit2 : MonoBehaviour {

	Transform myTransform;

	// Use this for initialization
	void Start () {
		myTransform = this.transform;
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "enemy"){
			Enemy script = collision.gameObject.GetComponent("Enemy") as Enemy;
			script.minusLife(true, this.gameObject);
		}
	}

	void FixedUpdate(){

		lorravelTools.moveGameObjectX(this.gameObject, 1);

		if (this.transform.position.x >= 8.4f){
			balikSaPool();
		}
	}

	public void balikSaPool(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}
}
