/*
 * Holds the shared state of one play session: run counters, lifetime stats, weapon flags and UI
 * references, all reached through the static instance. It also drives a run from menu to end.
 * startNow resets everything and starts repeating timers for generateEnemies, generateDuck,
 * addMeters and generateSurvivor. Spawns come from ObjectPool, and enemy kinds are drawn from
 * ENEMY_ARRAY, whose entries are method names run by Invoke. While survivors are being placed,
 * mayPaparatingNaSurvivor holds back normal enemy spawning. callGameOver or showEndingScreen stops
 * the run, folds its numbers into lifetime totals and writes them to PlayerPrefs under keys tied
 * to saveFileName; restartGame then returns to the menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GAF;
using GAF.Core;
using GAF.Assets;
using GAF.Animation;
using UnityEngine.UI;
using System;

public class GameVars : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake. Other scripts, and this class's own instance.X reads, go through it, so
	/// it must be set before any of them run.
	/// </summary>
	public static GameVars instance = null;
	/// <summary>
	/// Appended (prepended for the birthday key) to every PlayerPrefs and SecurePrefs key used
	/// here, so each distinct value keeps a separate save slot.
	/// </summary>
	public string saveFileName = "save1";
	public GoogleMobileAdsDemoScript adMob;
	public GameObject noiseScreenEffect;
	public GameObject canvas;
	public Text newBestText;
	public Text bestText;
	/// <summary>
	/// Set only when a run ends. callGameOver and showEndingScreen compute it with different
	/// formulas.
	/// </summary>
	public int score;
	public int kills;
	/// <summary>
	/// Checked against maximum_enemyCount by each generateEnemyX method and against per-station
	/// caps in generateEnemies. Within this class it is only ever zeroed, by resetEnemyCount.
	/// </summary>
	public int enemyCount;
	public int survivorCount;
	public GameObject colliderFromZombies;
	public bool isGameOver;
	public bool ON_THE_SUBWAY;
	public bool stopGroundSpeed;
	/// <summary>
	/// Raised by one per addMeters call while unpaused. generateEnemies uses it as the distance
	/// scale for its difficulty ladder.
	/// </summary>
	public int meters;
	/// <summary>
	/// Multiplier in globalMoveX; addSpeedDifficulty adds 0.18 per call.
	/// </summary>
	public float groundSpeed;
	/// <summary>
	/// Written to Time.timeScale in Awake and when the pause menu closes. Invoke delays run on
	/// scaled time, so at 1.23 a 2 s Invoke here fires after about 1.63 real seconds.
	/// </summary>
	public float gameSpeed = 1.23f;
	public float ATTACK_ENEMY_SPEED = 0.7f;
	public bool canMoveGround;
	public bool canDuterteVoice = true;
	/// <summary>
	/// Checked by each generateEnemyX when its delayed Invoke actually fires, not when it is
	/// scheduled. Start lowers it to 25 on iOS.
	/// </summary>
	public int maximum_enemyCount = 33;
	public int weaponKind = 1;
	public float weaponDamage = 1;
	public int magazine = 1;
	public float blowBackBulletStrength = 1f;
	public bool canBaseBallHitSounds = true;
	public Duterte duterte;
	public GunSpecs[] guns;
	public GameObject gameOverScreenUI;
	public GameObject mainMenuGameObject;
	public GameObject gameStatGameObject;
	public GameObject controlsGameObject;
	public GameObject bulletIcon;
	public GameObject grenadeIcon;
	public GameObject background;
	public int enemyActive;
	public int starCount;
	public bool notOnMainMenu;
	public int SURVIVOR_REGISTERED_NAME_INDEX;
	public int highscore;
	public GameObject rateUsScreen;
	public GameObject sponsorMoreGamesButton;
	/// <summary>
	/// Serializable, so the guns array can be filled in the Unity Inspector.
	/// </summary>
	[System.Serializable]
	public class GunSpecs{
		public string name;
		public int damage = 1;
		public int index = 1;
		public int magazine = 40;
		public bool isInfinitMagazing;
	}
public bool IS_INFECTED;
public bool SON_IS_CALLING;
public bool IS_FINISH_GAME;
public bool IS_LAST_STATION;
public bool CAN_ZOMBY_TAGALOG_TALK;
public bool isOnGameOverScreen;
public int weaponBonusCounter;

public int overAllKills;
public int overAllHeadshots;
public int overAllNasaksak;
/// <summary>
/// Highest Station.CURRENT_STATION_NUM reached over all runs. It is checked by the enemy ladders,
/// the opening spawns in startNow, call lengths in CALL_PHONE_NOW and the ticket gate in
/// moveTrainThenStart.
/// </summary>
public int overAllBestStation;
public int overAllSurvivor;
public int overAllBadges;
/// <summary>
/// Loaded from the birthday key in loadAllStats. saveAllStats writes Manager.howOldAreYou to that
/// same key.
/// </summary>
public int overAllBday;
public int st_headshots;
public int st_badges;
public int st_bestStation;
public bool currentlyOnBat;
public string weaponName;
public bool isInfiniteMagazine;
public float accuracyStrength = 0.25f;
public bool isWeaponBomb;
public string duterteFireAnimationName;
public string duterteWalkAnimationName;
public AudioClip weaponSounds;
public GameObject weaponPointGen;
public GameObject weaponPointCap;
public GameObject bombPrefab;
public bool isAutomaticRifle;
public bool isShotgunShell;
public bool isOneShoot;
public bool isBazooka;
public bool isSniper;
public bool isMinigun;
public bool isIceGun;
public string uiWeaponCounter;
public bool isFireWeapon;
public bool needsFewEnemy;
public bool needHugeEnemy;
public bool isUsingMainHandgun;
public bool isHandgun;
public bool isBatWeapon;
public bool isMineBomb;
public bool MOMMYD_IS_ZOMBY;
private string AppURL;
private string AppName = "Duterte Fighting Crime";
private string AppID = "YOUR_FACEBOOK_APP_ID";
private string ImageFB = "http://img.example/share.png";
private string freeAppLink = "http://itunes.apple.com/us/app/duterte-fighting-crime/idYOUR_APP_ID?ls=1&mt=8";
public bool dontShowBannerInMainMenu;
/// <summary>
/// Each entry is the name of a generateEnemyX method, invoked by string. A name listed n times is n
/// times as likely to be drawn, and renaming those methods silently breaks spawning.
/// </summary>
public List<string> ENEMY_ARRAY;
public bool killerIsAlive;
/// <summary>
/// Set by generateSurvivor and cleared by pwedeNaMagGenerateNgZomby. While it is set, the regular
/// part of generateEnemies spawns nothing unless SON_IS_CALLING.
/// </summary>
public bool mayPaparatingNaSurvivor;
public bool naRandomizeNaUngBonusWeps;
/// <summary>
/// Static, so the injection tutorial shows at most once per app process even when the PlayerPrefs
/// flag is not written.
/// </summary>
public static bool isDoneInjectTutorial;
public GameObject statscreen;
public Text scoreText;
/// <summary>
/// Static and kept only in memory; incremented once per callGameOver. Its parity decides when
/// interstitials are requested or shown, and low values switch on the gentler new-player tuning.
/// </summary>
public static int gameOverCount;
public GameObject popDucksButton;
/// <summary>
/// Set whenever showIntertial shows an ad, and cleared again in startNow.
/// </summary>
public bool katataposLngNgAdmobAds;
public GameObject loadingScreen;
/// <summary>
/// Never read or written in this class.
/// </summary>
private bool isOnce;
/// <summary>
/// Set by startPhoneCountdown and cleared by STOP_PHONE_CALL and reset. STOP_PHONE_CALL does
/// nothing while it is false, so a late timer after a reset is harmless.
/// </summary>
public bool SON_WILL_CALL;
public int lengthOfCall;
public bool isNightVisionOn;
public GameObject nightVisionScreenUI;
/// <summary>
/// Holds the locked weapon that the last weapon-bag spawn refers to. Cleared on reset.
/// </summary>
public string stationUnlockWeaponName;
	// Use this for initialization
	void Awake () {
		// Looks the component up in the scene instead of using this; either way, instance must
		// exist before Start code elsewhere reads it.
		instance = FindObjectOfType(typeof(GameVars)) as GameVars;
		Application.targetFrameRate = 60;
		// Besides speeding play up, this scale also stretches or shrinks every Invoke and
		// InvokeRepeating delay in the class.
		Time.timeScale = gameSpeed;	
		
		// Keeps the Inspector value of highscore when nothing positive is stored yet.
		if(PlayerPrefs.GetInt("highScore" + saveFileName)>0){
			highscore = PlayerPrefs.GetInt("highScore" + saveFileName);
		}
		// Delayed by 0.25 s so that Manager.instance is available before checkIfFirstTry reads it.
		Invoke("checkIfFirstTry",0.25f);
		Invoke("disableLoadingScreen",1);


	}

	void disableLoadingScreen(){
		loadingScreen.SetActive(false);
	}
	
	/// <summary>
	/// Tracks the first launch per save slot. A stored "no" overrides Manager.isFirstTry; if it is
	/// still "yes", "no" is stored at once so only this launch counts as first, and the main-menu
	/// banner is suppressed for it.
	/// </summary>
	public void checkIfFirstTry(){
		if(PlayerPrefs.GetString("isFirstTry" + saveFileName) == "no"){
			Manager.instance.isFirstTry = "no";
		}
		if(Manager.instance.isFirstTry == "yes"){
			PlayerPrefs.SetString("isFirstTry"+ saveFileName, "no");
		}
		if(Manager.instance.isFirstTry == "yes"){
			dontShowBannerInMainMenu = true;
		}
		// With setting 2, an interstitial is requested at startup, because showIntertial shows one
		// on the very first game over in that mode.
		if(Manager.instance.ADMOB_SETTINGS == 2){
			adMob.requestInterAds();
			print("bulalo");
		}
		adMob.RequestBanner();
	}
	
	// Use this for initialization
	void Start () {
		print("GameVars.cs == starting..");
		// loadAllStats runs 0.1 s later instead of inline.
		Invoke("loadAllStats",0.1f); //Meron silang variable initialization kaya kelangan inovke talaga
		// iOS builds get a lower enemy cap, 25 instead of the default 33.
		if (Manager.instance.IS_IOS)
		{
			instance.maximum_enemyCount = 25;
		}
	}
	
	/// <summary>
	/// Reads lifetime totals; a missing key yields 0. Keys must match saveAllStats exactly,
	/// including the reversed order of the birthday key.
	/// </summary>
	public void loadAllStats(){
		overAllKills = PlayerPrefs.GetInt("ov_kills" + saveFileName);
		overAllHeadshots = PlayerPrefs.GetInt("ov_headshots" + saveFileName);
		overAllSurvivor = PlayerPrefs.GetInt("ov_survivor"+ saveFileName);
		overAllBestStation = PlayerPrefs.GetInt("ov_bestStation"+saveFileName);
		overAllBadges = PlayerPrefs.GetInt("ov_badges"+saveFileName);
		overAllBday = PlayerPrefs.GetInt(saveFileName+"howOldAreYou");
	}
	/// <summary>
	/// Persists lifetime totals. callGameOver and showEndingScreen run it after updateGameStats, so
	/// the run just ended is already folded in.
	/// </summary>
	public void saveAllStats(){
		PlayerPrefs.SetInt("ov_kills"+saveFileName, overAllKills);
		PlayerPrefs.SetInt("ov_badges"+saveFileName, overAllBadges);
		PlayerPrefs.SetInt("ov_survivor"+saveFileName, overAllSurvivor);
		PlayerPrefs.SetInt("ov_headshots" + saveFileName, overAllHeadshots);
		PlayerPrefs.SetInt("ov_bestStation"+ saveFileName, overAllBestStation);
		PlayerPrefs.SetInt(saveFileName+"howOldAreYou",Manager.instance.howOldAreYou);
	}

	/// <summary>
	/// Builds the weighted spawn table for the current station. Each loop adds exactly prcentX
	/// copies of one method name; a count of 0 or less adds none. For example, prcentFat 3,
	/// prcentGirl 2 and all others 0 give five entries, three killers and two girls, before the
	/// list goes to RandomizeStringArrayList.
	/// </summary>
	public void SET_ENEMY_ARRAY(){
		
		ENEMY_ARRAY = new List<string>();
		for(int g=0; g<=Station.instance.eachStationProperties[Station.instance.stage_num].ZOMBY.prcentFat-1;g++){
			ENEMY_ARRAY.Add("generateEnemyKiller");
		}
		
		for(int g=0; g<=Station.instance.eachStationProperties[Station.instance.stage_num].ZOMBY.prcentFormal-1;g++){
			ENEMY_ARRAY.Add("generateEnemyAdict");
		}
		
		for(int g=0; g<=Station.instance.eachStationProperties[Station.instance.stage_num].ZOMBY.prcentGirl-1;g++){
			ENEMY_ARRAY.Add("generateEnemyGirl");
		}
		
		for(int g=0; g<=Station.instance.eachStationProperties[Station.instance.stage_num].ZOMBY.prcentPolice-1;g++){
			ENEMY_ARRAY.Add("generateEnemyPolice");
		}
		for(int g=0; g<=Station.instance.eachStationProperties[Station.instance.stage_num].ZOMBY.prcentZomby1-1;g++){
			ENEMY_ARRAY.Add("generateEnemyThief");
		}
		lorravelTools.RandomizeStringArrayList(ENEMY_ARRAY);
	}
	/// <summary>
	/// Periodic duck spawn, repeated every 55 s from startNow. The station picks a tier: stage 0 or
	/// 1 gives tier 1, stage 2 gives 2, stages 3 to 5 give 3, stages 6 to 8 give 4, and 9 and up
	/// give 5. Each tier then draws among groups of 1, 3, 5 or 7 ducks, with bigger groups weighted
	/// more at higher tiers.
	/// </summary>
	public void generateDuck(){
		if(Manager.instance.gameIsPaused){
			return;
		}
		
		int difficulty = 1;
		// Later checks overwrite earlier ones, so only the last matching threshold counts; stage 7
		// passes the >=3 and >=6 checks and ends at tier 4.
		if(Station.instance.stage_num<=1){
			difficulty = 1;
		}
		if(Station.instance.stage_num==2){
			difficulty = 2;
		}
		if(Station.instance.stage_num>=3){
			difficulty = 3;
		}
		if(Station.instance.stage_num>=6){
			difficulty = 4;
		}
		if(Station.instance.stage_num>=9){
			difficulty = 5;
		}
		switch (difficulty)
		{
		case 1:
			
			switch(lorravelTools.randomInt(1,4)){
			case 1:
			case 2:
				generate3Ducks();
				break;
				
			case 3:
				generate5Ducks();
				break;
			case 4:
				generate1Ducks();
				break;
			}

			break;
			
		case 2:
			switch(lorravelTools.randomInt(1,6)){
			case 1:
			case 2:
			case 3 :
				generate3Ducks();
				break;
			case 4:
				generate1Ducks();
				break;
			case 5:
			case 6:
				generate5Ducks();
				break;
			}
			break;
		
		case 3:
			switch(lorravelTools.randomInt(1,6)){
			case 1:
			case 2:
			case 3 :
				generate3Ducks();
				break;
			case 4:
			case 5:
				generate5Ducks();
				break;
			case 6:
				generate7Ducks();
				break;
			}
			break;

		case 4:
			switch(lorravelTools.randomInt(1,6)){
			case 1:
				generate3Ducks();
				break;
			case 2:
			case 3:
			case 4:
				generate7Ducks();
				break;
			case 5:
			case 6:
				generate5Ducks();
				break;
			}
			break;
			
		case 5:
			switch(lorravelTools.randomInt(1,3)){
			case 1:
				generate5Ducks();
				break;
			case 2:
			case 3:
				generate7Ducks();
				break;
			
			}
			break;
			

		}
	}
	/// <summary>
	/// Ducks are placed one unit apart along x starting at 10, all at the same height; the other
	/// generateNDucks methods follow the same pattern.
	/// </summary>
	void generate5Ducks(){
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(10f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(11f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(12f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(13f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(14f,-1.47f));
	}
	void generate7Ducks(){
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(10f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(11f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(12f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(13f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(14f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(15f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(16f,-1.47f));
	}
	void generate3Ducks(){
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(10f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(11f,-1.47f));
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(12f,-1.47f));
	}
	void generate1Ducks(){
		ObjectPool.instance.GetObjectForType("duck", true, new Vector2(10f,-1.47f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void StartGame(){

	}

	/// <summary>
	/// Spawns a bonus-weapon pickup only while the main handgun is in use and the game is neither
	/// paused nor over. It also needs at least one unlocked weapon from index 2 onward; indexes 0
	/// and 1 are not counted.
	/// </summary>
	public void generateBonusWeapon(){
		if(Manager.instance.gameIsPaused){
			return;
		}
		if(!isUsingMainHandgun){
			return;
		}
		if(instance.isGameOver){
			return;
		}
		int numberOfWeapons = 0;
		for(int g=2; g<=WeaponProperties.instance.weapons.Length-1;g++){
			if(!WeaponProperties.instance.weapons[g].isLocked){
				numberOfWeapons++;
			}
		}
		if(numberOfWeapons<=0){
			return;
		}
		ObjectPool.instance.GetObjectForType("bonusWeapon", true, new Vector2(9.5f,-1.44f));
	}

	/// <summary>
	/// Regular enemy wave, repeated every 3.3 s from startNow. A phone-call burst may fire first.
	/// The method then stops early on an open door, an approaching survivor, a train about to stop
	/// or too many live enemies. Otherwise it builds an upper bound from distance, lifetime best
	/// station, call bonus and weapon type, applies station caps, and schedules that many random
	/// enemy methods with delays of up to 1.55 s.
	/// </summary>
	public void generateEnemies(){
		if(Manager.instance.gameIsPaused){
			return;
		}


		// This burst runs before the door and survivor checks below. During a call, enemies keep
		// arriving even while HIHINTO_MAGREADY makes the method return afterwards.
		if(Station.instance.HIHINTO_MAGREADY){
			if(SON_IS_CALLING){
				int burst = lorravelTools.randomInt(1 + WeaponProperties.instance.addXP(),3 + WeaponProperties.instance.addXP());
				for(int g=1; g<= burst;g++){
					Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0,ENEMY_ARRAY.Count-1)],lorravelTools.randomDecimal(0,1.55f));
				}
			}
		}
		if(Station.instance.DOOR_IS_OPEN) return;
		
		if(mayPaparatingNaSurvivor && !SON_IS_CALLING){
			return;
		}

		if(Station.instance.HIHINTO_MAGREADY){
			return;
		}

		int dificulty = 1;
		// Counts live objects tagged enemy. enemyCount is a separate counter and is used only in
		// the caps further down.
		GameObject[] ZOMBIE_ARRAY = GameObject.FindGameObjectsWithTag("enemy");
		// Early in a run the screen is kept nearly empty: below 8 m a single live enemy blocks the
		// wave, and below 60 m three do.
		if(meters<8){
			if(ZOMBIE_ARRAY.Length>=1){
				return;
			}
		}
		if(meters<60){
			if(ZOMBIE_ARRAY.Length>=3){
				return;
			}
		}
		// Between 24 and 44 m dificulty stays at its default of 1. Later thresholds overwrite it;
		// for example, at 130 m with overAllBestStation 3 it ends at 8.
		if(meters<=23){
			dificulty = 3;
		}
		if(meters>=45){
			dificulty = 4;
			if(overAllBestStation >=2){
				dificulty = lorravelTools.randomInt(4,5);
			}
			if(overAllBestStation >=3){
				dificulty = 5;
			}
		}
		if(meters>=120){
			dificulty = 7;
			if(overAllBestStation >=3){
				dificulty = 8;
			}
		}
		if(meters>=330){
			dificulty = 10;
			if(overAllBestStation >=3){
				dificulty = lorravelTools.randomInt(10,12);
			}
		}

		int call_bonus = 0;

		// Call bonus rises with the station: 1 below stage 3, 2 for stages 3 to 5, 3 for 6 to 8, 5
		// for 9 to 11 and 7 from 12. It is added on top of WeaponProperties.addXP, which applies
		// even without a call.
		if(SON_IS_CALLING){
			call_bonus = 1;
			if(Station.instance.stage_num>=0){
				call_bonus = 1;
			}
			if(Station.instance.stage_num>=3){
				call_bonus = 2;
			}
			if(Station.instance.stage_num>=6){
				call_bonus = 3;
			}
			if(Station.instance.stage_num>=9){
				call_bonus = 5;
			}
			if(Station.instance.stage_num>=12){
				call_bonus = 7;
			}
		}

		call_bonus += WeaponProperties.instance.addXP();

		// For new players, who have reached at most station 1 and have had at most one game over,
		// the bonus is zeroed during the first two stages, XP included, and stage 0 also forces
		// dificulty back to 1.
		if(overAllBestStation<=1 && gameOverCount<=1){
			if(Station.instance.stage_num<=1){
				call_bonus = 0;
				if(Station.instance.stage_num==0){
					dificulty = 1;
				}
				
			}
		}
		// New players with low fire upgrade level get a small fixed bound for the first 77 m.
		if(overAllBestStation<=1 && gameOverCount<=2){
			if(meters<77){
				if(Upgrades.instance.gunUpgrade[0].fireLevel<=1){
					dificulty = lorravelTools.randomInt(1,2);
				}
				if(Upgrades.instance.gunUpgrade[0].fireLevel<=2){
					dificulty = 2;
				}
			}
		}

		// Sniper and minigun raise the upper bound sharply, so those weapons face much larger
		// waves.
		if(instance.isSniper){
			dificulty+=lorravelTools.randomInt(12,15);
		}
		if(instance.isMinigun){
			dificulty+=lorravelTools.randomInt(25,30);
		}

		// Station-specific caps on enemyCount for players who have not yet passed station 1.
		if(overAllBestStation<=1){
			if(Station.instance.stage_num==2 && enemyCount>=9) return;
			if(Station.instance.stage_num==3 && enemyCount>=10) return;
			if(Station.instance.stage_num==4 && enemyCount>=12) return;
		}


		if(Station.instance.stage_num<=2 && overAllBestStation<=4 && SON_WILL_CALL && enemyCount>=8){
			return;
		}
		if(Station.instance.stage_num==3 && overAllBestStation<=4 && SON_WILL_CALL && enemyCount>=10){
			return;
		}

		// A player with no recorded birthday is limited to three counted enemies on the first
		// station.
		if(Manager.instance.howOldAreYou<=0 && Station.instance.stage_num<=0 && enemyCount>=3){
			return;
		}

		// The loop runs from 1+call_bonus up to drawn, so it schedules drawn minus call_bonus
		// enemies, which is the value randomInt returned. For example, with call_bonus 2 and
		// dificulty 6, a draw of 4 gives drawn 6 and four scheduled spawns.
		int drawn = lorravelTools.randomInt(1 + call_bonus,dificulty) + call_bonus;
		for(int g=1 + call_bonus; g<= drawn;g++){
			Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0,ENEMY_ARRAY.Count-1)],lorravelTools.randomDecimal(0,1.55f));
		}
	}
	
	/// <summary>
	/// Forces one enemy into play at a station stop. On the first two stages it first returns to
	/// the pool any enemy at x 9.45 or more. The alert call is delayed 0.15 s so that the freshly
	/// invoked enemy is active and tagged when tawaginAngIsangZumbi searches for enemies.
	/// </summary>
	public void generate1ZombieOnStation(){
		
		if(Station.instance.stage_num<=1){
			GameObject[] ZOMBIE_ARRAY = GameObject.FindGameObjectsWithTag("enemy");
			for(int g=0; g<=ZOMBIE_ARRAY.Length-1;g++){
				if(ZOMBIE_ARRAY[g].gameObject.transform.position.x >= 9.45f){
					ObjectPool.instance.PoolObject(ZOMBIE_ARRAY[g]);
				}
			}
		}
		// A delay of 0 still goes through Invoke, so the spawn happens on a later frame rather
		// than inside this call.
		Invoke(instance.ENEMY_ARRAY[lorravelTools.randomInt(0,instance.ENEMY_ARRAY.Count-1)],0);
		
		Invoke("tawaginAngIsangZumbi",0.15f);
	}
	/// <summary>
	/// Calls activateAlert on every live object tagged enemy; each one must carry an Enemy
	/// component.
	/// </summary>
	void tawaginAngIsangZumbi(){
		GameObject[] ZOMBIE_ARRAY = GameObject.FindGameObjectsWithTag("enemy");
		for(int g=0; g<=ZOMBIE_ARRAY.Length-1;g++){
			ZOMBIE_ARRAY[g].GetComponent<Enemy>().activateAlert();
		}
	}
	
	
	/// <summary>
	/// Same random spawn as generate1ZombieOnStation, but the alert loop runs right away over the
	/// enemies already present.
	/// </summary>
	public void generateZombieMangangagat(){
		Invoke(instance.ENEMY_ARRAY[lorravelTools.randomInt(0,instance.ENEMY_ARRAY.Count-1)],0);
		GameObject[] ZOMBIE_ARRAY = GameObject.FindGameObjectsWithTag("enemy");
		for(int g=0; g<=ZOMBIE_ARRAY.Length-1;g++){
			ZOMBIE_ARRAY[g].GetComponent<Enemy>().activateAlert();
		}
	}

	/// <summary>
	/// Each generateEnemyX is usually reached through a delayed Invoke, so the cap is checked when
	/// the spawn actually fires. The trailing arguments are passed to ObjectPool as they stand.
	/// </summary>
	public void generateEnemyThief(){
		if(enemyCount>=maximum_enemyCount){
			return;
		}
		ObjectPool.instance.GetObjectForType("enemyThief", true, Vector2.zero, 1, true);
	}
	public void generateEnemyAdict(){
		if(enemyCount>=maximum_enemyCount){
			return;
		}
		ObjectPool.instance.GetObjectForType("enemyAdict", true, Vector2.zero, 1, true);
	}
	public void generateEnemyKiller(){
		if(enemyCount>=maximum_enemyCount){
			return;
		}
		ObjectPool.instance.GetObjectForType("enemyKiller", true, Vector2.zero, 1, true);
	}
	public void generateEnemyGirl(){
		if(enemyCount>=maximum_enemyCount){
			return;
		}
		ObjectPool.instance.GetObjectForType("enemyGirl", true, Vector2.zero, 1, true);
	}
	public void generateEnemyPolice(){
		if(enemyCount>=maximum_enemyCount){
			return;
		}
		ObjectPool.instance.GetObjectForType("enemyPolice", true, Vector2.zero, 1, true);
	}
	
	void setCanKillerTrue(){
		canKiller = true;
	}
	
	bool canKiller=true;
	/// <summary>
	/// Starts a survivor cycle. Setting the flag holds back regular waves in generateEnemies.
	/// genSur then polls every 0.33 s until the path is clear, so a game over or reset must cancel
	/// genSur to stop the polling.
	/// </summary>
	public void generateSurvivor(){
		if(isGameOver || Manager.instance.gameIsPaused){
			return;
		}
		
		mayPaparatingNaSurvivor = true;
		InvokeRepeating("genSur",0.33f,0.33f);
	}
	/// <summary>
	/// Waits until no enemy is alive and the train is moving, then cancels its own repeat and
	/// spawns the station's survivorMaxGen survivors at x between 15 and 19. It then schedules
	/// pwedeNaMagGenerateNgZomby after a random wait that gets shorter at later stations.
	/// </summary>
	void genSur(){
		
		GameObject[] ZOMBIE_ARRAY = GameObject.FindGameObjectsWithTag("enemy");
		if(ZOMBIE_ARRAY.Length>=1){
			return;
		}
		
		if(Station.instance.trainIsOnStop){
			return;
		}
		
		CancelInvoke("genSur");
		for(int g=1; g<=Station.instance.eachStationProperties[Station.instance.stage_num].SURVIVOR.survivorMaxGen;g++){
			ObjectPool.instance.GetObjectForType("Survivor", true, new Vector2(21 + lorravelTools.randomDecimal(-6,-2),-0.55f));
		}
		
		float averagePrepareTime1=2.33f;
		float averagePrepareTime2=1.77f;
		
		// Later checks overwrite earlier ones. At stage 3 with overAllBestStation 5, the
		// best-station condition fails and the wait stays at the stage-2 range of 0.77 to 2 s.
		if(Station.instance.stage_num>=0){
			averagePrepareTime1=2.33f;
			averagePrepareTime2=1.77f;
		}
		
		if(Station.instance.stage_num>=1){
			averagePrepareTime1=2.15f;
			averagePrepareTime2=1.12f;
		}
		if(Station.instance.stage_num>=2){
			averagePrepareTime1=2f;
			averagePrepareTime2=0.77f;
		}
		if(Station.instance.stage_num>=3 && overAllBestStation<=4){
			averagePrepareTime1=2.2f;
			averagePrepareTime2=1.33f;
		}
		if(Station.instance.stage_num>=4){
			averagePrepareTime1=1.5f;
			averagePrepareTime2=0.7f;
		}
		if(Station.instance.stage_num>=5){
			averagePrepareTime1=1.33f;
			averagePrepareTime2=0.55f;
		}
		if(Station.instance.stage_num>=7){
			averagePrepareTime1=1;
			averagePrepareTime2=0.55f;
		}
		
		
		// New players get longer waits on the first two stages, 4 to 4.3 s on stage 0 and 3 to 3.3
		// s on stage 1.
		if(overAllBestStation<=1 && gameOverCount<=1){
			
			if(Station.instance.stage_num<=1){
				averagePrepareTime1=3.3f;
				averagePrepareTime2=3f;
				
				if(Station.instance.stage_num==0){
					averagePrepareTime1=4.3f;
					averagePrepareTime2=4f;
				}
			}
		}
		
		// The second value is the smaller one, so it is passed as the lower bound.
		Invoke("pwedeNaMagGenerateNgZomby",lorravelTools.randomDecimal(averagePrepareTime2,averagePrepareTime1));	
	}
	/// <summary>
	/// Ends the survivor window by clearing the flag, so regular waves resume, and schedules the
	/// next survivor cycle after a station-dependent gap. With a station-weighted chance it also
	/// adds a biting zombie.
	/// </summary>
	void pwedeNaMagGenerateNgZomby(){
		mayPaparatingNaSurvivor = false;
		
		int generateTime1 = 15;
		int generateTime2 = 7;
		if(Station.instance.stage_num>=1){
			generateTime1 = 40;
			generateTime2 = 27;
		}
		if(Station.instance.stage_num>=2){
			generateTime1 = 45;
			generateTime2 = 33;
		}
		if(Station.instance.stage_num>=3){
			generateTime1 = 55;
			generateTime2 = 30;
		}
		if(Station.instance.stage_num>=4){
			generateTime1 = 22;
			generateTime2 = 9;
		}
		if(Station.instance.stage_num>=5){
			generateTime1 = 60;
			generateTime2 = 45;
		}
		if(Station.instance.stage_num>=7){
			generateTime1 = 72;
			generateTime2 = 7;
		}
		Invoke("generateSurvivor",lorravelTools.randomDecimal(generateTime2,generateTime1));
		// Higher stations push this value toward the 12 cap, which narrows the draw below. For
		// example, stage 2 with a roll of 5 gives 7 and a draw from 7 to 12, while any value of 12
		// leaves only 12 to draw.
		int generateZomby = (Station.instance.stage_num+lorravelTools.randomInt(3,7));
		if(generateZomby>=12){
			generateZomby = 12;
		}
		if(lorravelTools.randomInt(generateZomby,12)==12){
			generateZombieMangangagat();
		}
	}
	
	void resetEnemyCount(){
		enemyCount = 0;
	}
	
	/// <summary>
	/// Turns on zombie speech after a random 15 to 33 s; callGameOver cancels the pending call.
	/// </summary>
	public void canZombyTalkTagalogSetToTrue(){
		Invoke("gawengTruePdeNaZombyTagalog",lorravelTools.randomDecimal(15,33));
	}
	void gawengTruePdeNaZombyTagalog(){
		CAN_ZOMBY_TAGALOG_TALK = true;
	}
	
	/// <summary>
	/// Restores per-run state for a new run; startNow calls it after Manager.reset. isGameOver is
	/// cleared last, after the other flags and the train colour.
	/// </summary>
	public void reset(){
		CAN_ZOMBY_TAGALOG_TALK = true;
		CancelInvoke("genSur");
		weaponBonusCounter = 0;
		mayPaparatingNaSurvivor = false;
		colliderFromZombies.SetActive(true);
		stationUnlockWeaponName = "";
		SON_WILL_CALL = false;
		nightVisionScreenUI.SetActive(false);
		canPressEndingClick = false;
		IS_LAST_STATION = false;
		isNightVisionOn = false;
		SON_IS_CALLING = false;
		IS_FINISH_GAME = true;
		ON_THE_SUBWAY = false;
		MOMMYD_IS_ZOMBY = false;
		IS_INFECTED = false;
		canKiller = true;
		killerIsAlive = false;
		score = 0;
		survivorCount = 0;
		kills = 0;
		st_badges = 0;
		st_headshots = 0;
		naRandomizeNaUngBonusWeps = false;
		ATTACK_ENEMY_SPEED = 0.7f;
		meters = 0;
		starCount = 0;
		SoundSystem.instance.playGameplayMusic();
		magazine = 0;
		isInfiniteMagazine = true;
		canBaseBallHitSounds = true;
		bringBackToWhiteTrain();
		
		isGameOver = false;
	}
	
	void requestIntertialAds(){
	}

	/// <summary>
	/// Runs once per infection because IS_INFECTED guards it. It zeroes the infection meter, shows
	/// the meter and a face that depends on whether the player is attacking. If an antidote is
	/// available and unlocked, it shows the injection tutorial once per process, but stores it as
	/// seen only for players with at least three birthdays.
	/// </summary>
	public void INFECTED_BY_ZOMBIES(){
		if(IS_INFECTED){return;}
		
		Manager.instance.infectedMeterVal = 0;
		IS_INFECTED = true;
		Manager.instance.uiInfectedMeterContainer.SetActive(true);
		if(Duterte.instance.isMouseDown){
			Duterte.instance.showUgatAttackFace();
		}else{
			Duterte.instance.showUgatNormalFace();
		}

		if(Manager.instance.antidote_count>=1 && !Manager.instance.isLockAntidote){
			if(PlayerPrefs.GetInt("tutorialInjection" + saveFileName)==0 && !isDoneInjectTutorial){
				
				Manager.instance.tutorialInjection.SetActive(true);
				if(PlayerPrefs.GetInt(saveFileName+"howOldAreYou") >= 3){
					PlayerPrefs.SetInt("tutorialInjection" + saveFileName,1);
				}
				isDoneInjectTutorial = true;
			}
		}
	}
	void disbaleTutorialInjection(){
	}
	
	/// <summary>
	/// Distance tick, repeated every second from startNow; paused seconds add nothing.
	/// </summary>
	public void addMeters(){
		if(Manager.instance.gameIsPaused){
			return;
		}
		meters++;
	}
	
	public void closeStatsScreen(){
		statscreen.SetActive(false);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundClose, 1f,false);
	}
	/// <summary>
	/// Fills the stats panel from in-memory totals, except birthdays and best score, which are read
	/// back from PlayerPrefs.
	/// </summary>
	public void showStatsScreen(){
		statscreen.SetActive(true);
		Manager.instance.statProperties.zombieKilled.text = "" + overAllKills;
		Manager.instance.statProperties.headshots.text = "" + overAllHeadshots;
		Manager.instance.statProperties.birthdays.text = "" + PlayerPrefs.GetInt(saveFileName+"howOldAreYou");
		Manager.instance.statProperties.bestScore.text = "" + PlayerPrefs.GetInt("highScore"+ saveFileName);
		// overAllBestStation counts from 1 (CURRENT_STATION_NUM) and stationNames from 0; before
		// any station the first name shows.
		Manager.instance.statProperties.bestStation.text = "" + Station.instance.stationNames[Mathf.Max(overAllBestStation - 1, 0)];
		Manager.instance.statProperties.survivorSaved.text = "" + overAllSurvivor;
		Manager.instance.statProperties.ducksGeted.text = "" + overAllBadges;
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundTabClick, 1f,false);
	}
	
	public void showBulletIcon(){
		bulletIcon.SetActive(true);
		grenadeIcon.SetActive(false);
	}
	public void showGrenadeIcon(){
		bulletIcon.SetActive(false);
		grenadeIcon.SetActive(true);
	}
	
	/// <summary>
	/// Ends a run exactly once; the isGameOver guard makes repeat calls no-ops. It stops input,
	/// sounds, subway, station and train timers and pending spawns, and computes the score and duck
	/// reward. It then updates and saves lifetime stats, and shows the game-over screen 2 s later
	/// through apearGameOver.
	/// </summary>
	public void callGameOver(){
		if(isGameOver){
			return;
		}
		
		CancelInvoke("gawengTruePdeNaZombyTagalog");
		
		napindutNaUngStart = false;
		Manager.instance.IS_ON_LIVE_GAME = false;
		isOnGameOverScreen = true;
		colliderFromZombies.SetActive(false);
		lorravelTools.disableEnableColliders2D(false,background);
		SoundSystem.instance.StopAllSounds();
		// Must be incremented before showIntertial, which schedules ads by the parity of this
		// count.
		gameOverCount++;
		Manager.instance.gameIsPaused = true;
		isGameOver = true;
		controlsGameObject.SetActive(false);
		gameStatGameObject.SetActive(false);
		
		Invoke("apearGameOver",2);
		
		// For example, stage_num 2, 3 survivors and 10 kills give 3 × (3 × 10 + 1) = 93. With no
		// survivors the score is just stage_num + 1.
		score = (Station.instance.stage_num +1) * (survivorCount * kills + 1);
		scoreText.text = ""+score;
		// Ducks earned scale with how far the run went: 4 badges at station 2 give 4 × 3 = 12.
		Manager.instance.addDuck(instance.st_badges * (Station.instance.CURRENT_STATION_NUM+1));
		SubwayManager.instance.TURN_OFF_SUBWAY();
		Station.instance.CANCEL_ALL_INVOKES();
		CancelInvoke("STOP_PHONE_CALL");
		Manager.instance.FADE_IN_BLACK(0.77f);
		GameObject[] trains = GameObject.FindGameObjectsWithTag("train");
		foreach(GameObject g in trains){
			g.GetComponent<TrainBox>().CANCEL_ALL_INVOKE();
		}
		CancelInvoke("genSur");
		
		showIntertial();
		// updateGameStats must come before saveAllStats, or this run's totals would not be
		// written.
		updateGameStats();
		saveAllStats();
		
		
		
		CancelInvoke("generateWeaponBag2");
		CancelInvoke("generateWeaponBag");
		
		CancelInvoke("generateEnemyThief");
		CancelInvoke("generateEnemyKiller");
		CancelInvoke("generateEnemyPolice");
	}
	
	/// <summary>
	/// Updates the pending-survivor badge only while the pop-ducks button is visible or the
	/// game-over screen is up. It needs an active object tagged popDucksCounterNotify whenever it
	/// gets past the first check.
	/// </summary>
	public void updateDuckNotifyCounter(){
		
		if(!popDucksButton.activeSelf && !instance.isOnGameOverScreen){
			return;
		}
		
		GameObject redNotify = GameObject.FindGameObjectWithTag("redNotifyPop");
		if(Manager.instance.TOTAL_SURVIVOR <= 0){
			if(redNotify){
				lorravelTools.setScaleX(redNotify,0);
			}
			GameObject.FindGameObjectWithTag("popDucksCounterNotify").GetComponent<Text>().text = "";
		}else{
			if(redNotify){
				lorravelTools.setScaleX(redNotify,0.3f);
			}
			GameObject.FindGameObjectWithTag("popDucksCounterNotify").GetComponent<Text>().text = "" + Manager.instance.TOTAL_SURVIVOR;
		}
	}
	
	/// <summary>
	/// Folds the run into lifetime totals and adds one birthday per finished run. The best station
	/// only ever grows.
	/// </summary>
	public void updateGameStats(){
		
		Manager.instance.howOldAreYou++;
		overAllKills+= kills;
		overAllHeadshots+= st_headshots;
		overAllBadges += st_badges;
		overAllSurvivor+= survivorCount;
		Manager.instance.TOTAL_SURVIVOR += survivorCount;
		Manager.instance.saveTotalSurvivor();
		if(Station.instance.CURRENT_STATION_NUM > overAllBestStation){
			overAllBestStation = Station.instance.CURRENT_STATION_NUM;
		}
	}

	/// <summary>
	/// Ad schedule keyed on gameOverCount. With setting 1, interstitials are requested on odd
	/// counts and shown on even counts (2, 4, 6 and so on). Setting 2 reverses this and shows one
	/// on the very first game over. Runs with 150 or more kills and no interstitial get VungleAds
	/// instead, once the best station is 4 or higher.
	/// </summary>
	void showIntertial(){

		if(!Manager.instance.GAME_HAS_ADS){ 
			
			return;
		}
		bool hasShowAdmobAds = false;
		if(Manager.instance.ADMOB_SETTINGS==1){
			if(gameOverCount >= 1 && (gameOverCount-1) %2==0){
				adMob.requestInterAds();
			}
			if(gameOverCount >= 2 && (gameOverCount-2)%2==0){
				if(Manager.instance.HAS_INTERNET && Manager.instance.GAME_HAS_ADS){
					Manager.instance.commercialBreak.SetActive(true);
				}
				adMob.hideBannerAds();
				adMob.showInterAds();
				Debug.Log("show inter ads..");
				katataposLngNgAdmobAds = true;
				hasShowAdmobAds = true;
			}
		}
		
		if(Manager.instance.ADMOB_SETTINGS==2){
			if(gameOverCount >= 2 && (gameOverCount-2) %2==0){
				adMob.requestInterAds();
			}
			
			if(gameOverCount >= 1 && (gameOverCount-1) %2==0){
				
				if(Manager.instance.HAS_INTERNET && Manager.instance.GAME_HAS_ADS){
					Manager.instance.commercialBreak.SetActive(true);
				}
				adMob.showInterAds();
				katataposLngNgAdmobAds = true;
				hasShowAdmobAds = true;
			}
		}
		
		if(kills >= 150 && !hasShowAdmobAds){
			if(instance.overAllBestStation >=4){
				VungleAds.instance.showVungleAds();
				katataposLngNgAdmobAds = true;
			}
		}
		hideCommercialScreenIfUnityEditor();
	}
	
	void hideCommercialScreenIfUnityEditor(){
		
	}
	
	void deactivateMainMenuObjects(){
		mainMenuGameObject.SetActive(false);		
	}
	void activateMainMenuObjects(){
		mainMenuGameObject.SetActive(true);
	}
	
	/// <summary>
	/// Runs 2 s after callGameOver. It clears the scene and compares the score computed there
	/// against the stored best, showing the new-best label and saving it only when the score is
	/// strictly higher.
	/// </summary>
	void apearGameOver(){
		gameOverScreenUI.SetActive(true);
		GameOverManager.instance.showGameOver();
		removeObjectsOnGameScene();
		newBestText.gameObject.SetActive(false);
		if(score > highscore){
			highscore = score;
			newBestText.gameObject.SetActive(true);
			PlayerPrefs.SetInt("highScore" + saveFileName, highscore);
		}
		instance.duterte.gameObject.SetActive(false);
	}
	
	public void hideLoadingScreen(){
		loadingScreen.SetActive(false);
	}
	
	public bool nakabiliNaNgTicket = false;
	
	/// <summary>
	/// Returns from game over or ending to the main menu. It hides the player off screen, clears
	/// gameplay objects and offers the rate-us screen once per app version and save slot, because
	/// the version is part of the key. The banner stays hidden after the first game over of a first
	/// launch and at stage 14.
	/// </summary>
	public void restartGame(){
		SoundSystem.instance.StopAllSounds();
		nakabiliNaNgTicket = false;
		MainMenuManager.instance.startMainMenu();
		Manager.instance.mainMenuNotUISCreen.SetActive(true);		
		gameOverScreenUI.SetActive(false);
		Manager.instance.gameIsPaused = true;
		notOnMainMenu = false;
		lorravelTools.setGameObjectY(duterte.gameObject,-100,false);
		instance.stopGroundSpeed = false;
		lorravelTools.disableEnableColliders2D(false,background);
		removeObjectsOnGameScene();
		if(Manager.instance.isFirstTry == "no" && PlayerPrefs.GetInt("isRateus_" + Application.version + saveFileName)==0){
			showRateUs();
			PlayerPrefs.SetInt("isRateus_" + Application.version + saveFileName,1);
		}
		updateDuckNotifyCounter();
		adMob.showBannerAds();
		if(gameOverCount==1 && Manager.instance.isFirstTry =="yes"){
			adMob.hideBannerAds();
		}

		if(Station.instance.stage_num == 14){
			adMob.hideBannerAds(); //dito lumalabas ang ENDING (GENSAN)
		}
	}

	/// <summary>
	/// Shows the phone and starts the stopwatch countdown before the call. Stages 0 to 2 wait 30 s
	/// and stages 3 to 5 wait 45 s. From stage 6 a weighted draw picks among short and long waits,
	/// and each later block overwrites the earlier one.
	/// </summary>
	public void startPhoneCountdown(){
		if(instance.isGameOver){
			return;
		}
		SON_WILL_CALL = true;
		Manager.instance.phoneUI.SetActive(true);
		StopWatch.instance.reset();
		
		int countdownMinutes = 0;
		int bibilisInSeconds = 0;
		
		if(Station.instance.stage_num >= 0){
			countdownMinutes = 0;
			bibilisInSeconds = 30;
		}
		if(Station.instance.stage_num >= 3){
			countdownMinutes = 0;
			bibilisInSeconds = 45;
		}
		if(Station.instance.stage_num >= 6){
			countdownMinutes = 1;
			bibilisInSeconds = 7;
			// Of the ten cases, one gives 33 s, three give 50 s and six give 1 min 7 s.
			switch(lorravelTools.randomInt(1,10)){
			case 1:
				countdownMinutes=0;
				bibilisInSeconds = 33;
				break;
				
			case 2:
			case 3:
			case 4:
				countdownMinutes=0;
				bibilisInSeconds = 50;
				break;
				
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
				countdownMinutes=1;
				bibilisInSeconds = 7;
				break;
			}
		}
		if(Station.instance.stage_num >= 9){
			countdownMinutes = 1;
			bibilisInSeconds = 5;
			switch(lorravelTools.randomInt(1,8)){
			case 1:
				countdownMinutes=0;
				bibilisInSeconds = 30;
				break;
				
			case 2:
			case 3:
				countdownMinutes=0;
				bibilisInSeconds = 50;
				break;
				
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
				countdownMinutes=1;
				bibilisInSeconds = 5;
				break;
			}
		}
		// This block keeps stage 9's values for any case outside 1 to 10, because it does not
		// reset them first.
		if(Station.instance.stage_num >= 11){
			switch(lorravelTools.randomInt(1,10)){
			case 1:
				countdownMinutes=0;
				bibilisInSeconds = 10;
				break;

			case 2:
				countdownMinutes=0;
				bibilisInSeconds = 30;
				break;
				
			case 3:
			case 4:
				countdownMinutes=0;
				bibilisInSeconds = 50;
				break;
				
			case 5:
			case 6:
			case 7:
			case 8:
				countdownMinutes=1;
				bibilisInSeconds = 5;
				break;
				
			case 9:
			case 10:
				countdownMinutes=1;
				bibilisInSeconds = 10;
				break;
			}
		}
		
		
		// Seconds are passed before minutes here.
		StopWatch.instance.StartTimer(bibilisInSeconds, countdownMinutes);
		
		Manager.instance.phoneNoteTextUI.SetActive(true);
		Invoke("disableNoteUiText",2.7f);
		lorravelTools.setScaleXY(Manager.instance.phoneNoteTextUI,0,0);
		lorravelTools.tweenScale(Manager.instance.phoneNoteTextUI,1.33f,1f,1,0f,"expo",true);
	}

	
	void disableNoteUiText(){
		Manager.instance.phoneNoteTextUI.SetActive(false);
	}
	
	/// <summary>
	/// Answers the call and schedules STOP_PHONE_CALL after a length set by station and lifetime
	/// best. Every later stage block overwrites MAX_CALL_TIME, so only the highest matching one
	/// counts. For example, at stage 7 with overAllBestStation 9, the stage-6 block gives 16 s, cut
	/// by 3 to 6 s one time in five.
	/// </summary>
	public void CALL_PHONE_NOW(){
		if(instance.isGameOver || Manager.instance.gameIsPaused){
			return;
		}
		Manager.instance.phoneUI.SetActive(false);
		Duterte.instance.phoneCall();
		
		bool hasEQW = false;
		if(instance.overAllBestStation >=8){
			hasEQW = true;
		}
		bool hasEVW = false;
		if(instance.overAllBestStation>=11){
			hasEVW = true;
		}
		float MAX_CALL_TIME = 6.5f;
		if(Station.instance.stage_num >= 1){
			MAX_CALL_TIME = 7;
			if(hasEQW){
				MAX_CALL_TIME = 15;
			}
			if(hasEVW){
				MAX_CALL_TIME = lorravelTools.randomDecimal(23,25);
			}
		}
		if(Station.instance.stage_num >= 3){
			MAX_CALL_TIME = lorravelTools.randomDecimal(7.7f,8.25f);
			if(hasEQW){
				MAX_CALL_TIME = 16;
			}
			if(hasEVW){
				MAX_CALL_TIME = lorravelTools.randomDecimal(25,27);
			}
		}
		if(Station.instance.stage_num >= 5){
			MAX_CALL_TIME = 9.25f;
			if(hasEQW){
				MAX_CALL_TIME = 17;
			}
			if(hasEVW){
				MAX_CALL_TIME = lorravelTools.randomDecimal(29,33);
			}
		}
		if(Station.instance.stage_num >= 6){
			MAX_CALL_TIME = lorravelTools.randomDecimal(12,15);
			if(hasEQW){
				MAX_CALL_TIME = 16;
			}
			if(hasEVW){
				MAX_CALL_TIME = 33;
			}

			if(lorravelTools.randomInt(1,5)==1){
				MAX_CALL_TIME -= lorravelTools.randomInt(3,6);
			}
		}
		if(Station.instance.stage_num >= 8){
			MAX_CALL_TIME = 18;
			
			if(hasEVW){
				MAX_CALL_TIME = 30;
				if(lorravelTools.randomInt(1,5)==1){
					switch(lorravelTools.randomInt(1,5)){
					case 1:
						MAX_CALL_TIME-=12;
						break;
					case 2:
					case 3:
						MAX_CALL_TIME-=7;
						break;
					case 4:
					case 5:
						MAX_CALL_TIME-=4;
						break;
					}
					
				}
			}
			
		}
		if(Station.instance.stage_num >= 9){
			MAX_CALL_TIME = 27;
			if(hasEVW){
				MAX_CALL_TIME = 31;
			}
			if(lorravelTools.randomInt(1,7)==1){
				MAX_CALL_TIME -= lorravelTools.randomInt(3,7);
			}
		}
		
		// From stage 10 on, the lifetime-best bonuses no longer apply.
		if(Station.instance.stage_num >= 10){
			MAX_CALL_TIME = lorravelTools.randomInt(33,37);
			if(lorravelTools.randomInt(1,4)==1){
				MAX_CALL_TIME-= lorravelTools.randomInt(5,10);
			}
		}
		if(Station.instance.stage_num >= 12){
			MAX_CALL_TIME = lorravelTools.randomDecimal(42,44);
			if(lorravelTools.randomInt(1,4)==1){
				switch(lorravelTools.randomInt(1,7)){
				case 1:
					MAX_CALL_TIME -=20;
					break;
				case 2:
				case 3:
				case 4:
					MAX_CALL_TIME -=9;
					break;
				case 5:
				case 6:
				case 7:
					MAX_CALL_TIME -=5;
					break;
				}
				
			}
		}
		if(Station.instance.stage_num >= 13){
			MAX_CALL_TIME = 45;
			if(lorravelTools.randomInt(1,5)==1){
				switch(lorravelTools.randomInt(1,7)){
				case 1:
					MAX_CALL_TIME -=20;
					break;
				case 2:
				case 3:
				case 4:
					MAX_CALL_TIME -=9;
					break;
				case 5:
				case 6:
				case 7:
					MAX_CALL_TIME -=5;
					break;
				}
				
			}
		}
		
		// && binds tighter than ||, so this reads as station 14 while stopped, or station 12 while
		// stopped. Either way the call is cut to 3 to 5 s.
		if(Station.instance.CURRENT_STATION_NUM == 14 && Station.instance.trainIsOnStop || Station.instance.CURRENT_STATION_NUM == 12 && Station.instance.trainIsOnStop){
			MAX_CALL_TIME = lorravelTools.randomInt(3,5);
		}
		
		Invoke("STOP_PHONE_CALL",MAX_CALL_TIME);
	}

	/// <summary>
	/// Ends the call only if one is pending. It resets the stopwatch and hands back to Station
	/// through PHONE_APEARANCE; clearing SON_WILL_CALL makes a second call here do nothing.
	/// </summary>
	public void STOP_PHONE_CALL(){
		if(!SON_WILL_CALL){
			return;
		}
		Duterte.instance.stopPhoneCall();
		Manager.instance.phoneUI.SetActive(false);
		StopWatch.instance.reset();
		Station.instance.PHONE_APEARANCE();
		SON_WILL_CALL = false;
		
	}
	
	/// <summary>
	/// Works as a toggle. With no charge it only warns; if vision is already on, or the player is
	/// holding down attack, it turns vision off. isNightVisionOn must be set before greenAll, which
	/// does nothing while it is false.
	/// </summary>
	public void NIGHT_VISION_ON(){
		
		if(!Manager.instance.nightVissionHasCharge){
			Manager.instance.nightVisionWarning();
			return;
		}
		
		if(isNightVisionOn || Duterte.instance.isMouseDown){
			NIGH_VISSION_OFF();
			return;
		}
		
		if(ON_THE_SUBWAY){
			SubwayManager.instance.SUBWAY_OBJECTS.SetActive(false);
		}		
		SoundSystem.instance.playAudioClip(SoundSystem.instance.nightVission, 1f,false);
		
		isNightVisionOn = true;
		greenAll();
		nightVisionScreenUI.SetActive(true);
		noiseScreenEffect.SetActive(true);
		SubwayManager.instance.hideAllEnemyEye();
		Manager.instance.disableNVTutorial();
	}
	
	/// <summary>
	/// Resets the colour of every object tagged train; called on reset and when night vision ends.
	/// </summary>
	public void bringBackToWhiteTrain(){
		
		GameObject[] trains = GameObject.FindGameObjectsWithTag("train");
		foreach(GameObject G in trains){
			G.GetComponent<SpriteRenderer>().color = Color.white;
			lorravelTools.changeSpriteColor(new Color(240,240,240),G);
		}
	}
	/// <summary>
	/// Undoes NIGHT_VISION_ON. On the subway it restores the subway objects and every enemy's eye.
	/// The goggles are hidden only once the charge is used up.
	/// </summary>
	public void NIGH_VISSION_OFF(){
		isNightVisionOn = false;
		nightVisionScreenUI.SetActive(false);
		bringBackToWhiteTrain();
		if(ON_THE_SUBWAY){
			SubwayManager.instance.SUBWAY_OBJECTS.SetActive(true);
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
			for(int g=0; g<=enemies.Length-1; g++){
				enemies[g].GetComponent<Enemy>().showEye();
			}
		}
		if(!Manager.instance.nightVissionHasCharge){
			Duterte.instance.hideNIghtVGoggles();
		}
		Duterte.instance.normalColorMommyD();
		noiseScreenEffect.SetActive(false);
	}
	
	/// <summary>
	/// Only restores sprites that are exactly green, and never while night vision is on, so other
	/// tints are left alone.
	/// </summary>
	public void BringBackToWhiteColor(GameObject containerOfSpriteRenderer){
		if(isNightVisionOn){return;}
		
		if(containerOfSpriteRenderer.GetComponent<SpriteRenderer>().color == Color.green){
			containerOfSpriteRenderer.GetComponent<SpriteRenderer>().color = Color.white;
		}
	}
	public void greenAll(){
		if(!isNightVisionOn){return;}
		
		GameObject[] trains = GameObject.FindGameObjectsWithTag("train");
		foreach(GameObject G in trains){
			G.GetComponent<SpriteRenderer>().color = Color.green;
		}
	}
	public void saveArrowTuroUpgrade(){
		SecurePrefs.SetInt(saveFileName+"turoArrow2",1);
		GameObject liet = GameObject.FindGameObjectWithTag("arrowLiet2");
		if(liet){
			liet.SetActive(false);
		}
	}
	/// <summary>
	/// Returns 0 until saveArrowTuroUpgrade has stored its flag.
	/// </summary>
	public int getSaveArrowTuroUpgrade(){
		return SecurePrefs.GetInt(saveFileName+"turoArrow2");
	}
	/// <summary>
	/// Moves a transform along x by a step that grows with the player's x position. For example,
	/// with the player at x 5.5, v is 5.5 / 5.5 × 1.2 × 0.77 = 0.924. With mainSpeed 1 and
	/// groundSpeed 0.1, one call then moves 1 × 0.1 × (0.924 + 1.85) ≈ 0.277 units.
	/// </summary>
	public void globalMoveX(Transform myTransform, float mainSpeed){
		float v = instance.duterte.gameObject.transform.position.x / 5.5f * 1.2f * 0.77f;
		myTransform.position = new Vector2(myTransform.position.x + (mainSpeed * instance.groundSpeed * ( v + 1.85f)),myTransform.position.y);
	}
	
	void GooglePlusPost(){
		Application.OpenURL("https://plus.google.com/YOUR_GOOGLE_PLUS_PAGE_ID/posts");
	}
	public void FacebookPost(){
		
		Debug.Log("FacebookPost");
		AppURL= freeAppLink;
		
		string Media = "Tulungan naten si Duterte puksain ang masasamang loob!";
		string MessageFB = "Duterte game! My score is "+instance.score+"!";
		string TitleFB = "DuterteTheGame";
		
		Application.OpenURL ("http://facebook.com/dialog/feed?app_id=" + AppID + "&link=" + AppURL + "&picture=" + ImageFB + "&name=" + WWW.EscapeURL (AppName) + "&caption=" + WWW.EscapeURL(Media) + "&description=" + WWW.EscapeURL (MessageFB) + "&message=" + WWW.EscapeURL (TitleFB) + "&redirect_uri=" + AppURL + "&display=touch");
	}
	
	public void TwitterPost(){
		
		// Only the text is passed to the tweet intent, escaped as one query value.
		string Media = "LOL #DuterteGame! \n My highscore is "+ Mathf.Round(score) +"!  you can download it here "+ freeAppLink;
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(Media));
	}
	
	public void showCredits(){
		creditsScreen.SetActive(true);
	}
	public void closeCredits(){

	}
	public void disableCreditsScreen(){
		creditsScreen.SetActive(false);
	}
	void showShareScreen(){
		shareScreen.SetActive(true);
		lorravelTools.setGameObjectY(shareScreen,460,true);
		lorravelTools.tweenPosition(shareScreen,0.72f,creditsScreen.transform.localPosition.x,0,0,"circ",true,true);
	}
	void closeShareScreen(){
		lorravelTools.tweenPosition(shareScreen,0.33f,shareScreen.transform.localPosition.x, 460,0,"circ",false,true);
		Invoke("disableShareScreen",0.33f);
	}
	void disableShareScreen(){
		
		shareScreen.SetActive(false);
	}
	
	public GameObject pauseMenu;
	
	/// <summary>
	/// Restores the game time scale without closing the pause menu or clearing gameIsPaused.
	/// </summary>
	public void gotoYes(){
		Time.timeScale = gameSpeed;
	}
	public void gotoNo(){
		pauseMenu.SetActive(false);
		Manager.instance.gameIsPaused = false;
		Time.timeScale = gameSpeed;
	}
	/// <summary>
	/// Freezing time scale also freezes every pending Invoke and InvokeRepeating in this class
	/// until gotoNo or gotoYes restores it.
	/// </summary>
	public void showPauseMenu(){
		if(Manager.instance.gameIsPaused){
			return;
		}
		pauseMenu.SetActive(true);
		Manager.instance.gameIsPaused = true;
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// While SON_IS_CALLING, toggles the phone object off and on and restarts its AudioSource.
	/// </summary>
	public void balikSaTunogAngPhoneKapag(){
		if(instance.SON_IS_CALLING){
			Duterte.instance.phone.SetActive(false);
			Duterte.instance.phone.SetActive(true);
			Duterte.instance.phone.GetComponent<AudioSource>().Play();
		}
	}
	
	public void toggleMute(){
		if(Manager.isMute){
			SoundSystem.instance.unMuteAll();
			Manager.isMute = false;
		}else{
			SoundSystem.instance.muteAll();
			Manager.isMute = true;
		}
	}
	
	/// <summary>
	/// Start button handler. Once overAllBestStation reaches 4, a ticket must be bought first. A
	/// double press is ignored through napindutNaUngStart, which startNow and callGameOver clear.
	/// The screen fades at 0.77 s and the run starts at 1.5 s.
	/// </summary>
	public void moveTrainThenStart(){
	
		// && binds tighter than ||, so the ticket screen shows when best is 4 or more and no
		// ticket is bought, or when best is 4 or more on a first purchase.
		if(overAllBestStation >=4 && !nakabiliNaNgTicket || BuyTicketManager.instance.isFirstBuy && overAllBestStation >=4){
			Manager.instance.showTicketScreen();
			return;
		}
		
		if(napindutNaUngStart){
			return;
		}
		napindutNaUngStart = true;
		MainMenuManager.instance.startGame();
		Invoke("startNow",1.5f);
		Invoke("darkMeStart",0.77f);
	}
	
	public bool napindutNaUngStart;
	void darkMeStart(){
		Manager.instance.FADE_IN_BLACK(0.7f);
	}
	
	public GameObject mainMenuScreen;
	public GameObject creditsScreen;
	public GameObject shareScreen;
	
	/// <summary>
	/// Starts a run. It resets the managers and this class, then cancels and re-arms the repeating
	/// timers so a new run never stacks a second copy. Players with a high enough best station get
	/// early enemy spawns, which are random per run.
	/// </summary>
	public void startNow(){
		Manager.instance.IS_ON_LIVE_GAME = true;
		katataposLngNgAdmobAds = false;
		gameStatGameObject.SetActive(true);
		Manager.instance.reset();
		Manager.instance.gameIsPaused = false;
		mainMenuScreen.SetActive(false);
		duterte.gameObject.SetActive(true);
		notOnMainMenu = true;
		napindutNaUngStart = false;
		reset();
		Station.instance.reset();
		SoundZombyManager.instance.reset();
		instance.duterte.gameObject.SetActive(true);
		duterte.reset();
		deactivateMainMenuObjects();
		lorravelTools.disableEnableColliders2D(true,background);
		SoundSystem.instance.reset();
		canDuterteVoice = true;
		SoundSystem.instance.playRandomDuterteSound(false);
		CancelInvoke("generateEnemies");
		CancelInvoke("generateSurvivor");
		CancelInvoke("generateEnemyKiller");
		CancelInvoke("addMeters");
		CancelInvoke("generateDuck");
		CancelInvoke("STOP_PHONE_CALL");
		// Ducks start after 12 s and repeat every 55 s; waves start after 1 s and repeat every 3.3
		// s; the first survivor comes after 7 to 11 s; distance ticks every second.
		InvokeRepeating("generateDuck",12,55f);
		InvokeRepeating("generateEnemies",1f,3.3f);
		Invoke("generateSurvivor",lorravelTools.randomInt(7,11));
		InvokeRepeating("addMeters",1f,1f);
		
		if(overAllBestStation>=4 && lorravelTools.randomInt(1,3)!=1){
			Invoke("generateEnemyKiller",lorravelTools.randomDecimal(1.2f,2.5f));
		}
		if(overAllBestStation>=2 && lorravelTools.randomInt(1,5)!=1){
			Invoke("generateEnemyPolice",lorravelTools.randomDecimal(2f,3.3f));
			if(lorravelTools.randomInt(1,2)==1){
				Invoke("generateEnemyPolice",lorravelTools.randomDecimal(4f,5f));
			}
			print ("POLICE ON START");
		}
		if(overAllBestStation>=3 && lorravelTools.randomInt(1,3)!=1){
			Invoke("generateEnemyThief",lorravelTools.randomDecimal(2f,3f));
			Invoke("generateEnemyThief",lorravelTools.randomDecimal(2f,3f));
			Invoke("generateEnemyThief",lorravelTools.randomDecimal(2f,3f));
		}
		
		
		// Zeroes enemyCount 0.1 s in, before the earliest opening spawn, which is scheduled at 1.2
		// s or later.
		Invoke("resetEnemyCount",0.1f );
		
		clearBulletMenu();
		
		controlsGameObject.SetActive(true);
		
		WeaponProperties.instance.computeAllWeaponPowerLevelOnlyEnabled();
		
		adMob.hideBannerAds();
		adMob.hideBannerAds();
		Manager.instance.FADE_OUT_BLACK(0.2f);
		
		BuyTicketManager.instance.stationNameOnGameplay.CrossFadeAlpha(0,0,false);
		BuyTicketManager.instance.greyOnText.CrossFadeAlpha(0,0,false);
		
		// A bought ticket starts the run at a later station, so the station name is shown and a
		// weapon bag is offered at once.
		if(nakabiliNaNgTicket){
			BuyTicketManager.instance.showCurrentStation();
			instance.generateWeaponBag();
		}
	}

		


	
	
	/// <summary>
	/// Offers the weapon that the previous station, stage_num − 1, unlocks, but only if it is still
	/// locked. Runs only for stages 1 to 13. generateWeaponBag2 is scheduled 10 to 12 s later
	/// either way, so the second unlock gets its chance even when the first has none.
	/// </summary>
	public void generateWeaponBag(){
		if(Manager.instance.gameIsPaused){return;}
		
		if(Station.instance.stage_num >=14){
			return;
		}
		
		if(Station.instance.stage_num <=0){
			return;
		}
		
		bool hasWeaponToUnlock = false;
		
		Invoke("generateWeaponBag2",lorravelTools.randomDecimal(10,12));
		
		for(int G=0; G<=WeaponProperties.instance.weapons.Length-1;G++){
			// If several weapons share the name, the last locked match decides
			// stationUnlockWeaponName.
			if(Station.instance.eachStationProperties[Station.instance.stage_num-1].weaponToUnlockName == WeaponProperties.instance.weapons[G].name){
				if(WeaponProperties.instance.weapons[G].isLocked){
					stationUnlockWeaponName = WeaponProperties.instance.weapons[G].name;
					hasWeaponToUnlock = true;
				}
			}
		}
		if(!hasWeaponToUnlock){
			return;
		}
		
		ObjectPool.instance.GetObjectForType("weaponBag", true, new Vector2(11f,-1.85f));
	}
	
	/// <summary>
	/// Same lookup for the previous station's second unlock name. A match overwrites
	/// stationUnlockWeaponName, so the bag picked up last decides which weapon that field names.
	/// </summary>
	public void generateWeaponBag2(){
		if(Manager.instance.gameIsPaused){return;}
		if(Station.instance.stage_num >=14){
			return;
		}
		
		bool hasWeaponToUnlock = false;
		

		
		for(int G=0; G<=WeaponProperties.instance.weapons.Length-1;G++){
			if(Station.instance.eachStationProperties[Station.instance.stage_num-1].weaponToUnlckNme2 == WeaponProperties.instance.weapons[G].name){
				if(WeaponProperties.instance.weapons[G].isLocked){
					stationUnlockWeaponName = WeaponProperties.instance.weapons[G].name;
					
					hasWeaponToUnlock = true;
				}
			}
		}
		
		if(!hasWeaponToUnlock){
			return;
		}
		
		ObjectPool.instance.GetObjectForType("weaponBag2", true, new Vector2(11f,-1.85f));
	}
	
	/// <summary>
	/// No phone pickup spawns during a call.
	/// </summary>
	public void generateSmartPhone(){
		if(Manager.instance.gameIsPaused || SON_IS_CALLING){return;}
		ObjectPool.instance.GetObjectForType("smartPhone", true, new Vector2(12f,-1.41f));
	}
	
	/// <summary>
	/// Only one health item, bag or medic kit, exists at a time. A bag also needs a positive count,
	/// no lock, and a running, unpaused game.
	/// </summary>
	public void generateHealthBag(){
		GameObject HEALTHBAG_FIND = GameObject.FindWithTag("healthBag");
		if(HEALTHBAG_FIND){return;}
		GameObject MEDICKIT_FIND = GameObject.FindWithTag("medicKit");
		if(MEDICKIT_FIND){return;}
		
		
		if(Manager.instance.gameIsPaused || Manager.instance.isHealthBagLock || Manager.instance.healthbag_count <=0 || instance.isGameOver){
			return;
		}
		ObjectPool.instance.GetObjectForType("healthBag", true, new Vector2(12f,-1.41f));
	}
	
	/// <summary>
	/// Same one-item rule as generateHealthBag, gated on the medic-kit count and lock.
	/// </summary>
	public void generateHealthCase(){
		GameObject MEDICKIT_FIND = GameObject.FindWithTag("medicKit");
		if(MEDICKIT_FIND){return;}
		GameObject HEALTHBAG_FIND = GameObject.FindWithTag("healthBag");
		if(HEALTHBAG_FIND){return;}
		
		
		if(Manager.instance.gameIsPaused || Manager.instance.isMedicKitLock || Manager.instance.medicKit_count <=0 || instance.isGameOver){
			return;
		}
		
		ObjectPool.instance.GetObjectForType("healthCase", true, new Vector2(12f,-1.6f));
	}
	
	public GameObject containerEndingScreenCharacter;
	private bool canPressEndingClick;
	/// <summary>
	/// Ends the game at the final station. The score here ignores kills: stage 14 with 5 survivors
	/// gives 15 × 5 + 1 = 76, and it is saved at once if it beats the best. Stats are folded and
	/// saved, then timed steps follow: the arrival text fades in over 2 s and out from 2.5 s, stats
	/// appear at 7.7 s, congrats at 9 s, and the screen accepts a click from 12 s.
	/// </summary>
	public void showEndingScreen(){
		score = (Station.instance.stage_num+1) * survivorCount + 1;
		if(score > highscore){
			highscore = score;
			PlayerPrefs.SetInt("highScore"+ saveFileName,highscore);
		}
		NIGH_VISSION_OFF();
		instance.duterte.gotoAnimationIdle();
		Manager.instance.gameOverScreenNotUI.SetActive(false);
		updateGameStats();
		saveAllStats();
		SoundSystem.instance.StopAllSounds();
		Manager.instance.gameIsPaused = true;
		isGameOver = true;
		controlsGameObject.SetActive(false);
		gameStatGameObject.SetActive(false);
		Manager.instance.endingScreen.UIContainer.SetActive(true);
		Manager.instance.endingScreen.congrats.gameObject.SetActive(false);
		Manager.instance.endingScreen.StatsText.gameObject.SetActive(false);
		colliderFromZombies.SetActive(false);
		removeObjectsOnGameScene();
		Manager.instance.endingScreen.text1.gameObject.SetActive(true);
		Manager.instance.endingScreen.text1.CrossFadeAlpha(0,0,false);
		Manager.instance.endingScreen.text1.CrossFadeAlpha(1f,2f,false);
		// The arrival line shows today's UTC date in upper case.
		Manager.instance.endingScreen.text1.text = "ARRIVAL ON GENSAN\n" + System.DateTime.UtcNow.ToString("MMMM dd, yyyy").ToUpper();
		Invoke("fadeOutTextEnding",2.5f);
		Manager.instance.endingScreen.screen.SetActive(true);
		lorravelTools.fadeAlpha(Manager.instance.endingScreen.blackFade,0,1,0);
		lorravelTools.fadeAlpha(Manager.instance.endingScreen.blackFade,2.5f,0,4);
		Manager.instance.endingScreen.button.SetActive(true);

		// These lines read back from PlayerPrefs, so they include the values saveAllStats wrote
		// just above.
		string stat1 = "Birthdays "+ PlayerPrefs.GetInt(saveFileName + "howOldAreYou");
		string stat2 = "Zombie killed "+ PlayerPrefs.GetInt("ov_kills" + saveFileName);
		string stat3 = "Best Score "+ PlayerPrefs.GetInt("highScore" + saveFileName);
		Manager.instance.endingScreen.StatsText.text =stat1 + "\n" + stat2 + "\n" + stat3;
		Invoke("boomBa",12);
		Invoke("litawIts",7.7f);
		Invoke("litawIts2",9f);
		putCharacterOnEndingScreen();
	}
	void litawIts(){
		Manager.instance.endingScreen.StatsText.gameObject.SetActive(true);
		Manager.instance.endingScreen.StatsText.CrossFadeAlpha(0,0,false);
		Manager.instance.endingScreen.StatsText.CrossFadeAlpha(1f,0.55f,false);
	}
	void litawIts2(){
		Manager.instance.endingScreen.congrats.gameObject.SetActive(true);
		Manager.instance.endingScreen.congrats.CrossFadeAlpha(0,0,false);
		Manager.instance.endingScreen.congrats.CrossFadeAlpha(1f,3.3f,false);
	}
	/// <summary>
	/// Always adds character 0, then the selected character when CHAR_KIND is not 0. The sorting
	/// layer is set before reload and the animation is chosen after it. Kinds 1 and 2 get their own
	/// position and scale.
	/// </summary>
	void putCharacterOnEndingScreen(){
		GameObject characterObject = Instantiate(CharacterManager.instance.mainCharacters[0].characterGaf);
		characterObject.transform.SetParent(containerEndingScreenCharacter.transform);
		characterObject.GetComponent<GAFMovieClip>().settings.spriteLayerName = "ENDING";
		characterObject.GetComponent<GAFMovieClip>().settings.spriteLayerValue = 3;
		characterObject.GetComponent<GAFMovieClip>().reload();
		characterObject.GetComponent<GAFMovieClip>().gotoAnimationByName("endingSong",true);
		lorravelTools.setGameObjectXY(characterObject,9.33f,3.81f);
		lorravelTools.setScaleXY(characterObject,-1.168f,1.168f);
		
		if(CharacterManager.instance.CHAR_KIND !=0){
			GameObject secondCharacter = Instantiate(CharacterManager.instance.mainCharacters[CharacterManager.instance.CHAR_KIND].characterGaf);
			secondCharacter.transform.SetParent(containerEndingScreenCharacter.transform);
			secondCharacter.GetComponent<GAFMovieClip>().settings.spriteLayerName = "ENDING";
			secondCharacter.GetComponent<GAFMovieClip>().settings.spriteLayerValue = 3;
			secondCharacter.GetComponent<GAFMovieClip>().reload();
			secondCharacter.GetComponent<GAFMovieClip>().gotoAnimationByName("walk_pamalo",true);
			lorravelTools.setGameObjectXY(secondCharacter,10.59f,3.81f);
			lorravelTools.setScaleXY(secondCharacter,-1.168f,1.168f);
			switch(CharacterManager.instance.CHAR_KIND){
			case 1:
				lorravelTools.setGameObjectXY(secondCharacter,12.35f,4.47f);
				lorravelTools.setScaleXY(secondCharacter,-1.21f,1.21f);
				break;
			case 2:
				lorravelTools.setGameObjectXY(secondCharacter,16.16f,-0.81f);
				lorravelTools.setScaleXY(secondCharacter,-1.5f,1.5f);
				break;
			}
			
		}
	}
	//remove items on game scene on:
	//restart game
	//callgameover
	//showending screen
	public void removeObjectsOnGameScene(){
		// Each tag group goes back to the pool through its own component or through
		// ObjectPool.PoolObject.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for(int G=0;G<=enemies.Length-1;G++){
			if(enemies[G]){
				enemies[G].GetComponent<Enemy>().poolMe();
			}
		}
		
		GameObject[] survivors = GameObject.FindGameObjectsWithTag("stationSurvivor");
		for(int G=0;G<=survivors.Length-1;G++){
			survivors[G].GetComponent<Survivor2>().poolMe();
		}
		
		GameObject[] ducks = GameObject.FindGameObjectsWithTag("duck");
		for(int G=0;G<=ducks.Length-1; G++){
			ducks[G].GetComponent<star>().poolIt();
		}
		
		GameObject[] bonusWeps = GameObject.FindGameObjectsWithTag("bonusWeapon");
		for(int G=0; G<=bonusWeps.Length-1; G++){
			bonusWeps[G].GetComponent<BonusItem>().balikSaPool();
		}
		
		GameObject phone = GameObject.FindGameObjectWithTag("smartPhone");
		if(phone){
			ObjectPool.instance.PoolObject(phone);
		}
		
		GameObject healthBag = GameObject.FindGameObjectWithTag("healthBag");
		if(healthBag){
			ObjectPool.instance.PoolObject(healthBag);
		}
		
		GameObject healthCase = GameObject.FindGameObjectWithTag("medicKit");
		if(healthCase){
			ObjectPool.instance.PoolObject(healthCase);
		}
		
		GameObject[] bloodFromZombie = GameObject.FindGameObjectsWithTag("blood");
		for(int G=0; G<= bloodFromZombie.Length-1; G++){
			ObjectPool.instance.PoolObject(bloodFromZombie[G]);
		}
		
		GameObject[] bloodFromFloor = GameObject.FindGameObjectsWithTag("bloodFloor");
		for(int G=0; G<= bloodFromFloor.Length-1; G++){
			ObjectPool.instance.PoolObject(bloodFromFloor[G]);
		}
		
		GameObject[] allWeaponBag = GameObject.FindGameObjectsWithTag("weaponBag");
		for(int G=0; G<= allWeaponBag.Length-1; G++){
			ObjectPool.instance.PoolObject(allWeaponBag[G]);
		}
		GameObject[] allMineBomb = GameObject.FindGameObjectsWithTag("mineBomb");
		for(int G=0; G<= allMineBomb.Length-1; G++){
			ObjectPool.instance.PoolObject(allMineBomb[G]);
		}
		GameObject[] medicBags = GameObject.FindGameObjectsWithTag("getTicket");
		for(int G=0; G<= medicBags.Length-1; G++){
			ObjectPool.instance.PoolObject(medicBags[G]);
		}
		GameObject[] wantedZombies = GameObject.FindGameObjectsWithTag("stationZombie");
		for(int G=0; G<= wantedZombies.Length-1; G++){
			ObjectPool.instance.PoolObject(wantedZombies[G]);
		}
		removeAllSurvivors();
	}
	
	/// <summary>
	/// Stops the survivorDay tween and moves each survivor back to the spawn range before pooling
	/// it, so a reused survivor does not appear where it was last left.
	/// </summary>
	void removeAllSurvivors(){
		GameObject[] survivorsInBoard = GameObject.FindGameObjectsWithTag("survivor");
		for(int G=0;G<=survivorsInBoard.Length-1;G++){
			if(survivorsInBoard[G]){
				iTween.StopByName("survivorDay");
				lorravelTools.setGameObjectXY(survivorsInBoard[G],21 + lorravelTools.randomDecimal(-6,-2),-0.55f,false);
				ObjectPool.instance.PoolObject(survivorsInBoard[G]);
			}
		}
	}
	/// <summary>
	/// Runs 12 s into the ending; hideEndingScreen ignores clicks until then.
	/// </summary>
	void boomBa(){
		canPressEndingClick = true;
	}
	void fadeOutTextEnding(){
		Manager.instance.endingScreen.text1.CrossFadeAlpha(0f,2f,false);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.hapiBdayToyou, 0.7f, false);
	}
	/// <summary>
	/// Hides the ending UI, fades the black cover, destroys the characters added for the ending,
	/// and after 1.2 s returns to the menu with credits shown.
	/// </summary>
	public void hideEndingScreen(){
		if(!canPressEndingClick){
			return;
		}
		Manager.instance.endingScreen.UIContainer.SetActive(false);
		Manager.instance.endingScreen.button.SetActive(false);
		lorravelTools.fadeAlpha(Manager.instance.endingScreen.blackFade,0.33f,1,0);
		Invoke("disableEndingScreen",1.2f);
		if(containerEndingScreenCharacter.transform.childCount >=1){
			for(int G=0; G <= containerEndingScreenCharacter.transform.childCount-1; G++){
				// Destroy takes effect at the end of the frame, so childCount stays fixed while
				// this loop runs over every child.
				Destroy(containerEndingScreenCharacter.transform.GetChild(G).gameObject);
			}
		}
	}
	void disableEndingScreen(){
		Manager.instance.endingScreen.screen.SetActive(false);
		restartGame();
		showCredits();
	}
	void clearBulletMenu(){
		GameObject[] buitlets = GameObject.FindGameObjectsWithTag("menuBullet");
		for(int G=0; G<=buitlets.Length-1;G++){
			buitlets[G].GetComponent<bulletCap>().balikSaPool();
		}
	}
	
	/// <summary>
	/// Raises groundSpeed, which scales every globalMoveX step: five calls add 0.9. Ignored while
	/// paused.
	/// </summary>
	public void addSpeedDifficulty(){
		if(Manager.instance.gameIsPaused){
			return;
		}
		groundSpeed +=0.18f;
	}
	
	/// <summary>
	/// Unlike the pause menu, these static helpers change only the flag and iTween, not
	/// Time.timeScale, so Invoke timers keep running.
	/// </summary>
	public static void unPauseGame(){
		Manager.instance.gameIsPaused = false;
		iTween.Resume();
	}
	public static void pauseGame(){
		Manager.instance.gameIsPaused = true;
		iTween.Pause();
	}
	
	bool isDoneCallingNewHighScore;
	public void showRateUs(){
		rateUsScreen.SetActive(true);
	}
	public void closeRateUs(){
		rateUsScreen.SetActive(false);
		SoundSystem.instance.playEdiMaligayaAko();
	}
	/// <summary>
	/// Opens the store page for the current platform.
	/// </summary>
	public void gotoAppSite(){
		if(Manager.instance.IS_IOS)
		{
			Application.OpenURL("http://itunes.apple.com/ph/app/train-to-gensan/idYOUR_APP_ID?mt=8");
		}else
		{
			Application.OpenURL("http://play.google.com/store/apps/details?id=com.rensatec.trainToGensan");
		}
	}
}
