/*
 * Launches a dropped police shield with random force and spin, then returns it to the pool. It
 * passes through other colliders at first and becomes solid after a short delay. Both timers are
 * shorter at station 14 while the train is stopped. OnDisable cancels them so a reused shield
 * starts fresh.
 */
using UnityEngine;

public class policeShield : MonoBehaviour {

	private Rigidbody2D rigidBody;
	private Transform myTransform;
	
	void  OnEnable (){
		rigidBody=GetComponent<Rigidbody2D>();
		myTransform=transform;
		GetComponent<BoxCollider2D>().isTrigger=false;
		//------------------------------------
		transform.rotation = Quaternion.Euler(Vector2.zero);
		rigidBody.velocity=new Vector2(0, 0);
		// Pushes up by 55–200 and right by 15–400. The torque is always negative, so the spin
		// direction never changes.
		rigidBody.AddForce(Vector2.up*lorravelTools.randomDecimal(55, 200));
		rigidBody.AddForce(Vector2.right*lorravelTools.randomDecimal(15, 400));
		rigidBody.AddTorque(lorravelTools.randomDecimal(-100, -50));

		// With the train stopped at station 14, it turns solid at 0.33 s and is pooled at 0.55 s.
		// Otherwise the times are 0.48 s and 1.55 s.
		if(Station.instance.CURRENT_STATION_NUM == 14 && Station.instance.trainIsOnStop){
			Invoke("poolMe", 0.55f);
			Invoke("OnTheT", 0.33f);
		}else{
			Invoke("poolMe", 1.55f);
			Invoke("OnTheT", 0.48f);
		}
		//-------------------------------------
		GetComponent<BoxCollider2D>().isTrigger=true;
	}
	private void OnTheT(){
		GetComponent<BoxCollider2D>().isTrigger=false;
	}
	private void OnDisable(){
		CancelInvoke("poolMe");
		CancelInvoke("OnTheT");
	}

	private void poolMe(){
		ObjectPool.instance.PoolObject(gameObject);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
