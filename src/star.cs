/*
 * Moves a collectible badge star with the ground scroll and handles its pickup. Boss stars are
 * launched upward by physics and stop when they hit "land". getIt plays a sound and counts the
 * badge. The star then rises for 1.55 s before returning to the pool, and OnDisable cancels that
 * timer on early pooling.
 */
using UnityEngine;

public class star : MonoBehaviour {

	private Transform myTransform;
	//----------------------------------
	public bool isGeted;
	public bool isBossStar;
	
	private Rigidbody2D rigidBody;
	public GameObject liwanag;
	void Start () {
		myTransform=transform;
	}
	
	void FixedUpdate () {
		if(isGeted){
			// A collected star rises 1.25 per physics step, and unless stopGroundSpeed is set it
			// still scrolls left.
			lorravelTools.moveTransformY(myTransform, 1.25f);
		}
		//-------------------
		if(GameVars.instance.stopGroundSpeed){
			return;
		}
		//-------------------
		GameVars.instance.globalMoveX(myTransform, -0.41250002f);
	}

	public void OnEnable(){
		isGeted=false;
		liwanag.SetActive(false);
		if(isBossStar){
			liwanag.SetActive(false);
			rigidBody=GetComponent<Rigidbody2D>();
			rigidBody.isKinematic=false;
			rigidBody.velocity=new Vector2(0, 0);
			// Launch force has x from -120 to 233 and y from 500 to 700. It lands when it collides
			// with an object tagged "land".
			rigidBody.AddForce(new Vector2(lorravelTools.randomDecimal(-120, 233), lorravelTools.randomDecimal(500, 700)));
		}
	}
	private void OnDisable(){
		CancelInvoke("poolIt");
	}
	void  OnCollisionEnter2D (Collision2D collision){
		if (collision.gameObject.tag == "land"){
			// Making it kinematic on landing keeps it still apart from the scroll in FixedUpdate.
			rigidBody.isKinematic=true;
			rigidBody.velocity=new Vector2(0, 0);
		}
	}
	
	public void getIt(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBadge, 1.0f, false);
		GameVars.instance.st_badges++;
		isGeted=true;
		Invoke("poolIt", 1.55f);
	}

	public void poolIt(){
		ObjectPool.instance.PoolObject(gameObject);
	}
}
