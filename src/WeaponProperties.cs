using UnityEngine;
using System;

/// <summary>
/// The weapons table (set in the scene) and the player's weapon power level. weapons[0] is the bat,
/// weapons[1] the main handgun; Upgrades.gunUpgrade[0] feeds weapons[0] and gunUpgrade[i] feeds
/// weapons[i+1], matched by name.
/// </summary>
public class WeaponProperties : MonoBehaviour {

	public static WeaponProperties instance;

	/// <summary>
	/// Where a weapon's casings come out: none, or the name of the scene object they are
	/// spawned at (found with GameObject.Find).
	/// </summary>
	public enum BulletCapPos{
		none,
		capPointHandgun,
		capPointRifle,
		capPointShotgun
	}

	public enum Accuracy{
		great,
		good,
		average,
		low
	}

	/// <summary>
	/// The ammo counter group of the UI, in Manager.UI_BULLETS order.
	/// </summary>
	public enum UICounterKind{
		littleBullet,
		rifleBullet,
		shotgunBullet,
		grenadeUI,
		minebombUI,
		bazookaBullet
	}

	[Serializable]
	public class Weapon{
		public string name;
		public string screenName;
		public bool isLocked;
		public bool isEnable = true;
		public float damage = 1;
		public int magazineLoad;
		public float blowBackBulletStrength = 1;
		public bool isBomb;
		public bool isInfiniteMagazine;
		public bool isMainHandgun;
		public AudioClip weaponSounds;
		public GameObject bombPrefab;
		public bool isBatWeapon;
		public BulletCapPos bulletCapPos;
		public bool isAutomaticRifle;
		public bool isHandgun;
		public bool isShotgunShell;
		public bool isOneShoot;
		public bool isSniper;
		public bool isMinigun;
		public bool isMineBomb;
		public Accuracy accuracy = Accuracy.average;
		public UICounterKind uiCounterKind;
	}

	public Weapon[] weapons;

	// The weapon every run starts with (Duterte.reset equips it).
	public int weaponTestIndex = 1;

	// How many times the bought sniper and minigun have been forced as bonus weapons (BonusItem).
	public int nagAppearNg3TimesUngSniper;
	public int nagAppearNg3TimesUngMinigun;

	// The power level is the number of upgrade levels bought on the enabled, unlocked weapons.
	// Every levelsPerExtraEnemy of them add one enemy per wave, up to maxExtraEnemies.
	public int powerLevel;
	public int levelsPerExtraEnemy = 10;
	public int maxExtraEnemies = 5;

	void Awake () {
		instance = FindObjectOfType(typeof(WeaponProperties)) as WeaponProperties;
	}

	/// <summary>
	/// Unlocks the weapon of that name, and its Upgrades entry (saved), so that Upgrades copying
	/// its lock flags back to the weapons does not lock it again.
	/// </summary>
	public void UNLOCK_NEW_WEAPON(string weaponName){
		for(int i = 0; i <= weapons.Length - 1; i++){
			if(weapons[i].name == weaponName){
				weapons[i].isLocked = false;
			}
		}

		for(int i = 0; i <= Upgrades.instance.gunUpgrade.Length - 1; i++){
			if(Upgrades.instance.gunUpgrade[i].WeaponName == weaponName){
				Upgrades.instance.gunUpgrade[i].isLock = false;
			}
		}
		Upgrades.instance.saveAllWeapon();
		print("UNLOCKED WEAPON: " + weaponName);
	}

	/// <summary>
	/// Counts the upgrade levels above the first (fire power and magazine) of every enabled,
	/// unlocked weapon in Upgrades. A fresh game is at 0.
	/// </summary>
	public void computeAllWeaponPowerLevelOnlyEnabled(){
		int level = 0;
		for(int i = 0; i <= Upgrades.instance.gunUpgrade.Length - 1; i++){
			Upgrades.UpgradeGunProperties g = Upgrades.instance.gunUpgrade[i];
			if(g.isLock || !g.isEnable){
				continue;
			}
			if(g.fireLevel > 1){
				level += g.fireLevel - 1;
			}
			if(g.loadLevel > 1){
				level += g.loadLevel - 1;
			}
		}
		powerLevel = level;
	}

	public int getWeaponsLevel(){
		computeAllWeaponPowerLevelOnlyEnabled();
		return powerLevel;
	}

	/// <summary>
	/// Extra enemies per wave for the player's power level (as last computed): 0 at the start.
	/// </summary>
	public int addXP(){
		int extra = powerLevel / levelsPerExtraEnemy;
		if(extra > maxExtraEnemies){
			extra = maxExtraEnemies;
		}
		return extra;
	}
}
