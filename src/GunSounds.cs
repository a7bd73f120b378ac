/*
 * Spawns pooled objects at marker positions: a grenade at the grenadePoint, pooled "bullet"
 * objects at the handgun or uzi pin points, and a "bulletHit" at a given object. Throwing a
 * grenade also spends one magazine round unless the magazine is infinite.
 */
using UnityEngine;

public class GunSounds : MonoBehaviour {

	public GameObject handgunPoint;

	//uzi points
	public GameObject uziPoint;

	//rifle points
	public GameObject riflePoint;

	// Use this for initialization
	void Start () {
	
	}

	public void throwGrenade(){

		// The marker is looked up by tag on every throw; FindGameObjectWithTag returns null when
		// no active object has the tag, so the scene must contain one.
		GameObject grenadePoint = GameObject.FindGameObjectWithTag("grenadePoint");

		ObjectPool.instance.GetObjectForType("grenade", true,
					   new Vector2(	grenadePoint.transform.position.x, grenadePoint.transform.position.y	),
					   1,		false,		false,		false);

		minusMagazine();

	}

	public void minusMagazine(){
		// With isInfiniteMagazine set, the count is left unchanged.
		if (!GameVars.instance.isInfiniteMagazine){
			GameVars.instance.magazine--;
		}
	}

	public void setWalkTrue(){
		GameVars.instance.duterte.isWalking = true;
	}

	public void genBulletCup(){
		GameObject pinPoint = GameObject.FindGameObjectWithTag("bulletPinPoint");

		ObjectPool.instance.GetObjectForType("bullet", true,
					   new Vector2(	pinPoint.transform.position.x, pinPoint.transform.position.y	),
					   1,		false,		false,		false);
	}

	public void genBulletCupUzi(){
		// Differs from genBulletCup only in which tagged pin point it spawns from.
		GameObject pinPoint = GameObject.FindGameObjectWithTag("bulletPinPointUzi");

		ObjectPool.instance.GetObjectForType("bullet", true,
					   new Vector2(	pinPoint.transform.position.x, pinPoint.transform.position.y	),
					   1,		false,		false,		false);
	}

	public void genBulletHit(GameObject pinPoint){

		// Unlike the methods above, the spawn point is passed in rather than looked up by tag.
		ObjectPool.instance.GetObjectForType("bulletHit", true,
					   new Vector2(	pinPoint.transform.position.x, pinPoint.transform.position.y	),
					   1,		false,		false,		false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
