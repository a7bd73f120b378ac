/*
 * Places a survivor figure in the station background and, when told, walks it inside and replaces
 * it with a track Survivor of the same kind. OnEnable parents it under the object tagged
 * "survivorGenPoint" and sets its local position and scale. It then picks a kind from the current
 * station's allowed survivor types. GO_INSIDE starts a timed chain: go after 1.5 s, then genSame
 * 1.12 s later. genSame pools this object and requests a "Survivor" carrying the chosen kind.
 */
using UnityEngine;
using System.Collections.Generic;


public class Survivor2 : MonoBehaviour {

	public Animator mySpriteAnimation;
	public GameObject container;
	public string kind;
	private Transform myTransform;
	public  bool isGeted=false;
	public GameObject shock;
	
	private string fatGuyAnimName="normalModeFat";
	private string girlCallingAnimName="normalModeGirl";
	private string watchManAnimName="normalModeZomby1";


	void  OnEnable (){
		GameObject genPoint=GameObject.FindGameObjectWithTag("survivorGenPoint");
		// Passing false keeps the local position values, so the coordinates set below are relative
		// to the gen point.
		transform.SetParent(genPoint.transform, false);
		mySpriteAnimation.GetComponent<SpriteRenderer>().sortingLayerName="STATION_BG";
		//--------------------
		lorravelTools.setGameObjectXY(gameObject, 1+lorravelTools.randomDecimal(-1.55f, 1.12f), 0.91f, true);
		lorravelTools.setScaleXY(gameObject, 0.84f, 0.84f);
		gameObject.tag="stationSurvivor";

		start_set_kind();

		//--------------------
		isGeted=false;
		shock.gameObject.SetActive(false);
		mySpriteAnimation.Play(kind);
		lorravelTools.resetRotationToZero(gameObject);
		//---------import--
		lorravelTools.disableEnableColliders2D(true, gameObject);
	}
	

	public void start_set_kind(){
		List<int> mlist=new List<int>();

		// Same random choice as the track survivor. If no type is enabled, kind keeps its previous
		// value.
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
	
	public void GO_INSIDE(){
		Invoke("go", 1.5f);
	}
	private void go(){
		mySpriteAnimation.GetComponent<SpriteRenderer>().sortingLayerName="SURVIVOR";
		//---------------MOVE--
		lorravelTools.tweenPosition(gameObject, 1,  gameObject.transform.localPosition.x+lorravelTools.randomDecimal(1.0f, 1.33f), gameObject.transform.localPosition.y-1.75f, 0, "expo", true, false, "none");
		lorravelTools.tweenScale(gameObject, 1, 0.999f, 0.98f, 0, "expo", true);
		//-------------
		Invoke("genSame", 1.12f);
	}
	
	private void genSame(){
		ObjectPool.instance.PoolObject(gameObject);
		// The kind string is handed on so the spawned Survivor can use the same look.
		ObjectPool.instance.GetObjectForTypeSurvivor("Survivor", true, new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y+0.2f), 1, false, kind);
	}
	void  Start (){
		myTransform = transform;
	}	

	public void poolMe(){
		ObjectPool.instance.PoolObject(gameObject);
	}
	
	void  FixedUpdate(){
		
	}
}
