/*
 * Controls a survivor on the track that the player can collect, or that can turn into an enemy
 * when touched. OnEnable resets its state and picks an animation kind from the current station's
 * allowed survivor types. hitByMommyD collects it: it tweens toward a fixed point and spins, then
 * removeNa counts it and pools it. TURN_TO_ZOMBY instead plays a transform animation. remove then
 * pools it and spawns the matching enemy type. Pending Invoke timers are cancelled in OnDisable so
 * a pooled and reused object does not run stale callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class Survivor : MonoBehaviour{

	public Animator mySpriteAnimation;
	public GameObject container;
	public string kind;
	private Transform myTransform;
	/// <summary>
	/// Set when collected. It blocks a later transform and switches FixedUpdate to spinning.
	/// </summary>
	public  bool isGeted=false;
	public GameObject shock;
	/// <summary>
	/// Set once the transform starts, so repeated touches or a later collect are ignored.
	/// </summary>
	private bool nakagatNa=false;
	/// <summary>
	/// Unique tween name taken from a global counter in Start. removeNa uses it to stop this
	/// object's position tween by name.
	/// </summary>
	public string registerdName;

	private string fatGuyAnimName="normalModeFat";
	private string girlCallingAnimName="normalModeGirl";
	private string watchManAnimName="normalModeZomby1";

	void  OnEnable (){
		// The tag is restored on each reuse because TURN_TO_ZOMBY changes it. That change also
		// keeps a turning survivor out of the "survivor" count.
		gameObject.tag="survivor";
		mySpriteAnimation.GetComponent<SpriteRenderer>().sortingLayerName="SURVIVOR";
		lorravelTools.setScaleXY(gameObject, 1.0f, 1.0f);
		// Colliders are switched on 0.1 s after activation. Scale and rotation are reset again at
		// that moment.
		Invoke("enableMyCollider", 0.1f);
		isGeted=false;
		nakagatNa=false;
		shock.gameObject.SetActive(false);
		start_set_kind();
		mySpriteAnimation.Play(kind);
		mySpriteAnimation.speed=1;
		//---------import--
		lorravelTools.resetRotationToZero(gameObject);
	}
	
	private void enableMyCollider(){
		lorravelTools.setScaleXY(gameObject, 1.0f, 1.0f);
		lorravelTools.disableEnableColliders2D(true, gameObject);
		lorravelTools.resetRotationToZero(gameObject);
	}

	private void OnDisable(){
		CancelInvoke("enableMyCollider");
		CancelInvoke("remove");
		CancelInvoke("biglangZomby");
	}



	public void start_set_kind(){
		List<int> mlist=new List<int>();

		// The allowed types are collected as codes 1–3 and one is drawn at random. Example: girl
		// and watch guy enabled gives [1,3], so the index drawn is 0 or 1. If no type is enabled,
		// kind keeps its previous value.
		if(Station.instance.eachStationProperties[Station.instance.stage_num].SURVIVOR.survivorGirl){
			mlist.Add(1);
		}
		if(Station.instance.eachStationProperties[Station.instance.stage_num].SURVIVOR.survivorFat){
			mlist.Add(2);
		}
		if(Station.instance.eachStationProperties[Station.instance.stage_num].SURVIVOR.survivorWatchGuy){
			mlist.Add(3);
		}

		if(mlist.Count > 0){
			switch(mlist[lorravelTools.randomInt(0, mlist.Count-1)]){
				case 1:
					kind=girlCallingAnimName;
					break;
				case 2:
					kind=fatGuyAnimName;
					break;
				case 3:
					kind=watchManAnimName;
					break;
			}
		}

	}
	
	public void setKind(string mykind){
		// Toggling the sprite object off and on restarts its Animator before the new state is
		// played.
		mySpriteAnimation.gameObject.SetActive(false);
		mySpriteAnimation.gameObject.SetActive(true);
		mySpriteAnimation.Play(mykind);
	}
	
	
	public void TURN_TO_ZOMBY(){
		if(nakagatNa || isGeted){
			return;
		}
		nakagatNa=true;
		//-------------
		gameObject.tag="survivorNakagat";
		//-------------
		shock.gameObject.SetActive(true);

		switch(kind){
			case "normalModeFat":
				lorravelTools.setGameObjectXY(shock, 0.08f, 2.55f, true);
				mySpriteAnimation.Play("zombyFatTransform");
				SoundZombyManager.instance.playTranformFat1Sound();
				break;
			case "normalModeGirl":
				lorravelTools.setGameObjectXY(shock, 0.46f, 2.31f, true);
				mySpriteAnimation.Play("zombyGirlTransform");
				SoundZombyManager.instance.playTranformGirl1Sound();
				break;
			case "normalModeZomby1":
				lorravelTools.setGameObjectXY(shock, 0.31f, 1.8f, true);
				mySpriteAnimation.Play("zomby1Transform");
				SoundZombyManager.instance.playTranformZomby1Sound();
				break;
		}
		
		Invoke("aboveEnemy", 0.33f);
		lorravelTools.disableEnableColliders2D(false, gameObject);

		//--------------------
		GameObject[] enemies=GameObject.FindGameObjectsWithTag("enemy");
		GameObject[] survivors=GameObject.FindGameObjectsWithTag("survivor");
		//--------------------
		if(enemies.Length >= 6 && survivors.Length >= 5){
			Invoke("biglangZomby", 0.33f);
		}else{
			lorravelTools.tweenScale(gameObject, 0.9f, 0.1f, 0.1f, 0, "elastic", false);
			Invoke("remove", 0.923f);
		}
	}
	private void biglangZomby(){
		if(!gameObject.activeSelf){
			CancelInvoke("biglangZomby");
			return;
		}
		lorravelTools.setScaleXY(gameObject, 0.1f, 0.1f);
		remove();
	}
	private void  aboveEnemy (){
		if(!gameObject.activeSelf){
			CancelInvoke("aboveEnemy");
		}
		shock.gameObject.SetActive(false);
		// After the shock effect ends, the sprite is drawn above enemies for the rest of the
		// transform.
		mySpriteAnimation.GetComponent<SpriteRenderer>().sortingLayerName="ABOVE_ENEMY";
	}
	private void remove (){
		ObjectPool.instance.PoolObject(gameObject);
		//--------------------
		Vector2 spawnPos=new Vector2(myTransform.position.x-1.0f, lorravelTools.randomDecimal(1.86f, 1.9f)+0.2f);
		//--------------------
		switch(kind){
			// Each kind maps to one enemy type: fat to enemyKiller, girl to enemyGirl, watch guy
			// to enemyThief.
			case "normalModeFat":
				ObjectPool.instance.GetObjectForType("enemyKiller", true, spawnPos, 1, false, false, true);
				break;
			case "normalModeGirl":
				ObjectPool.instance.GetObjectForType("enemyGirl", true, spawnPos, 1, false, false, true);
				break;
			case "normalModeZomby1":
				ObjectPool.instance.GetObjectForType("enemyThief", true, spawnPos, 1, false, false, true);
				break;
		}
	}
	void  Start (){
		myTransform = transform;
		// Start runs once per object, so the name survives pool reuse. The global index increases
		// by one for each new instance.
		registerdName="survivor_"+GameVars.instance.SURVIVOR_REGISTERED_NAME_INDEX;
		GameVars.instance.SURVIVOR_REGISTERED_NAME_INDEX++;
	}	
	public void hitByMommyD(){
		if(isGeted || nakagatNa || GameVars.instance.isGameOver){
			return;
		}
		isGeted=true;
		lorravelTools.tweenScale(gameObject, 1, 0.33f, 0.33f, 0, "none", true);
		// The position tween is registered under registerdName so removeNa can cancel it early.
		lorravelTools.tweenPosition(gameObject, 1, -7.28f, 3.4f, 0, "none", true, false, registerdName);
		mySpriteAnimation.speed =0;
		SoundSystem.instance.playAudioClip(SoundSystem.instance.getSurvivor, 0.7f, false);

		Invoke("removeNa", 1.12f);
	}
	
	private void removeNa(){
		GameVars.instance.survivorCount++;
		iTween.StopByName(registerdName);
		// Before pooling, the object is parked off to the right, at x between 15 and 19.
		lorravelTools.setGameObjectXY(gameObject, 21+lorravelTools.randomDecimal(-6.0f, -2.0f), -0.55f, false);
		ObjectPool.instance.PoolObject(gameObject);
	}
	void  FixedUpdate(){
		if(isGeted){
			// A collected survivor spins 9 degrees per physics step and no longer scrolls.
			transform.Rotate(Vector3.forward*9f);
			return;
		}
		//-------------------------
		if(GameVars.instance.stopGroundSpeed){
			return;
		}
		//-------------------------
		GameVars.instance.globalMoveX(myTransform, -0.32010000f);
		//-------------------
		if(myTransform.position.x <= -12.4f){
			ObjectPool.instance.PoolObject(gameObject);
		}
	}
}
