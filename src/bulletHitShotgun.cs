/*
 * Moves a shotgun pellet 0.88 right each physics step. bulletKind picks its Y drift: -0.15 for 1,
 * none for 2, +0.15 for 3. The pellet returns to the pool when it hits an enemy-tagged object or x
 * reaches 8.4.
 */
using UnityEngine;

public class bulletHitShotgun : MonoBehaviour {
	
	Transform myTransform;
	public int bulletKind;
	
	// Use this for initialization
	void Start () {
		myTransform = this.transform;
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "enemy"){
			Enemy script = collision.gameObject.GetComponent("Enemy") as Enemy;
			script.minusLife(true, this.gameObject);
			balikSaPool();
		}
	}

	void FixedUpdate(){
		
		lorravelTools.moveGameObjectX(this.gameObject, .88f);
		
		// Any other bulletKind value also moves straight.
		switch (bulletKind){
		case 1:
			lorravelTools.moveGameObjectY(this.gameObject, -.15f);
			break;
		case 2:
			break;
		case 3:
			lorravelTools.moveGameObjectY(this.gameObject, .15f);
			break;
		}
		
		if (this.transform.position.x >= 8.4f){
			balikSaPool();
		}
	}
	
	public void balikSaPool(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}
}
