/*
 * Runs a knocked-away enemy body: it is launched with random force and spin, then shrinks away and
 * returns to the pool. Awake stores the prefab scale and tints the sprite grey. OnEnable restores
 * that scale and clears motion on each reuse. Timers then enable the colliders at 0.23 s and start
 * the shrink at 0.77 s. Pooling follows 1.12 s after the shrink starts.
 */
using UnityEngine;

public class bombedZomby : MonoBehaviour {

	//anim1: move to upward
	//anim2: deflate parts
	private Rigidbody2D rigidBody;
	private Vector2 origScale;
	/// <summary>
	/// Makes the collider shutoff in Update happen once per activation. OnEnable resets it.
	/// </summary>
	private bool naDisableUngColliderKasiSubraKanan;
	
	void  Awake (){
		rigidBody=gameObject.GetComponent<Rigidbody2D>();
		origScale.x=transform.localScale.x;
		origScale.y=transform.localScale.y;
		//---------------------
		gameObject.GetComponent<SpriteRenderer>().color=Color.grey;

	}
	

	public void  OnEnable (){
		naDisableUngColliderKasiSubraKanan=false;
		//------------------------------------
		transform.rotation = Quaternion.Euler(Vector2.zero);
		rigidBody.velocity=new Vector2(0, 0);
		lorravelTools.setScaleXY(gameObject, origScale.x, origScale.y);
		// Colliders start off, so the body does not collide at the moment it spawns.
		lorravelTools.disableEnableColliders2D(false, gameObject);
		//-------------------------------------
		lorravelTools.rotate2d(lorravelTools.randomDecimal(-90, 90), gameObject);
		jump();
		Invoke("animateDown", 0.7f+0.07f);
		Invoke("enableCollider", 0.23f);
	}
	public void OnDisable(){
		CancelInvoke("animateDown");
		CancelInvoke("enableCollider");
	}
	
	private void disableCollider(){
		lorravelTools.disableEnableColliders2D(false, gameObject);
	}
	private void enableCollider(){
		lorravelTools.disableEnableColliders2D(true, gameObject);
	}
	
	public void jump (){
		// Applies upward force of 960–1800, sideways force of -600 to 600 and random spin.
		rigidBody.AddForce(Vector2.up*lorravelTools.randomDecimal(640*1.50f, 1200*1.50f));
		rigidBody.AddForce(Vector2.right*lorravelTools.randomDecimal(-600, 600));
		rigidBody.AddTorque(lorravelTools.randomDecimal(-450, 450));
	}
	
	
	private void animateDown(){
		//---------------
		disableCollider();
		//---------------
		lorravelTools.tweenScale(gameObject, 1, 0, 0, 0, "elastic", false);
		Invoke("balikSaPool", 0.7f+0.42f);
	}
	
	public void balikSaPool(){
		ObjectPool.instance.PoolObject(gameObject);
	}
	
	void  OnCollisionEnter2D (Collision2D collision){
		if(collision.gameObject.tag == "wall"){
			SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBounce, 0.55f, false);
		}
	}
	// Update is called once per frame
	void Update () {
		// Once the body is left of x = -0.22, its colliders are switched off.
		if(transform.position.x < -0.22f){
			if(!naDisableUngColliderKasiSubraKanan){
				disableCollider();
				naDisableUngColliderKasiSubraKanan=true;
			}
		}
	}
}
