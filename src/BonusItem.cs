/*
 * Shows one weapon pickup per enable. Every child weapon is hidden, then one is picked from a
 * shared shuffled list of unlocked, enabled weapons, using a counter held in GameVars. Upgrade
 * flags can force the sniper or minigun for up to three appearances each. FixedUpdate scrolls the
 * pickup along X, and balikSaPool hands it back to ObjectPool.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusItem : MonoBehaviour {

	Transform myTransform;
	public float mainSpeed;
	public GameObject[] weapons;

	public int chosen;

	public static List<int> unlockWeps = new List<int>();

	// Use this for initialization
	void Start () {
	
		myTransform = this.transform;

	}

	void OnEnable(){

		// All weapons are hidden first so an object reused from the pool starts with none showing;
		// on the early returns below it stays that way.
		for (int i=0; i <= weapons.Length - 1; i++){
			weapons[i].SetActive(false);
		}

		if (!Manager.instance.IS_ON_LIVE_GAME){
			return;
		}

		// The list is built and shuffled only while the flag is false, then the flag is set, so
		// later enables of any bonus object reuse this shared list.
		if (!GameVars.instance.naRandomizeNaUngBonusWeps){
			unlockWeps = new List<int>();
			// Starts at 2 because property index i maps to weapons[i - 2], so the first two
			// properties never appear as bonuses.
			for (int i=2; i <= WeaponProperties.instance.weapons.Length - 1; i++){
				if (!WeaponProperties.instance.weapons[i].isLocked && WeaponProperties.instance.weapons[i].isEnable){
					unlockWeps.Add(i);
				}
			}
			
			lorravelTools.RandomizeIntArrayList(unlockWeps);
			GameVars.instance.naRandomizeNaUngBonusWeps = true;
			print ("RANDOMIZE..."+GameVars.instance.weaponBonusCounter);
		}

		if (unlockWeps.Count <= 0){
			return;
		}
		
		// Wraps the counter when it runs past the list, e.g. 5 unlocked weapons and counter 5 give
		// index 0.
		if (GameVars.instance.weaponBonusCounter >= unlockWeps.Count){
			GameVars.instance.weaponBonusCounter = 0;
		}

		// E.g. a list entry of 7 shows weapons[5].
		chosen = unlockWeps[GameVars.instance.weaponBonusCounter] - 2;

		if (Upgrades.instance.bagongBiliSniper){
			// The first appearance is forced; after that, each enable shows it only when
			// lorravelTools.randomInt(0,1) returns 0.
			if (WeaponProperties.instance.nagAppearNg3TimesUngSniper <= 0){
				chosen = 11; //Sniper - weaponsID:12
				WeaponProperties.instance.nagAppearNg3TimesUngSniper += 1;
			}else if (lorravelTools.randomInt(0,1) == 0){
				chosen = 11; //Sniper - weaponsID:12
				WeaponProperties.instance.nagAppearNg3TimesUngSniper += 1;
			}
		}

		// Checked after the sniper, so when both apply this replaces the sniper choice even though
		// the sniper count was already raised.
		if (Upgrades.instance.bagongBiliMinigun){
			if (WeaponProperties.instance.nagAppearNg3TimesUngMinigun <= 0){
				chosen = 12; //Minigun - WeaponsID:11
				WeaponProperties.instance.nagAppearNg3TimesUngMinigun += 1;
			}else if (lorravelTools.randomInt(0,1) == 0){
				chosen = 12; //Minigun - WeaponsID:11
				WeaponProperties.instance.nagAppearNg3TimesUngMinigun += 1;
			}
		}

		// After three appearances the upgrade flag is cleared, so later enables go back to the
		// shuffled list.
		if ( WeaponProperties.instance.nagAppearNg3TimesUngMinigun >= 3){
			Upgrades.instance.bagongBiliMinigun = false;
		}

		if ( WeaponProperties.instance.nagAppearNg3TimesUngSniper >= 3){
			Upgrades.instance.bagongBiliSniper = false;
		}

		weapons[chosen].SetActive(true);

	}

	void FixedUpdate () {

		// On a station the pickup moves at 7 times mainSpeed and ignores stopGroundSpeed;
		// otherwise it moves at 1.55 times unless ground speed is stopped.
		if (Station.instance.CURRENTLY_ON_STATION){
			GameVars.instance.globalMoveX(myTransform, mainSpeed * 7);
			return;
		}

		if (GameVars.instance.stopGroundSpeed){ return; }
		GameVars.instance.globalMoveX(myTransform, mainSpeed * 1.55f);
	
	}

	public void balikSaPool(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}
}
