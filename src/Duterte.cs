/*
 * Drives the player character in a side-scrolling shooter: keyboard or UI input, movement, weapon
 * equipping and firing, batting, healing, pickups and death, with the on-screen animation kept in
 * step. Movement and firing flags are set by the input methods and read each physics step by
 * FixedUpdate. Firing, bomb throws, bat hit windows and the end of an injection are not done
 * directly: they run when the sprite animation reaches frame numbers registered in
 * SET_GAF_ANIM_TRIGGERS. Weapon stats, UI state and ground scrolling live in the shared GameVars,
 * Manager and Station singletons, which this component both reads and writes.
 */
using UnityEngine;
using GAF.Core;

public class Duterte : MonoBehaviour {
	/// <summary>
	/// Character kinds, compared against CharacterManager.instance.CHAR_KIND to pick death
	/// animations and sounds.
	/// </summary>
	const int CHAR_KIND_MOMMYD = 0;
	const int CHAR_KIND_LOLA = 1;
	const int CHAR_KIND_BOUNCER = 2;

	/// <summary>
	/// The animation clip whose named sequences ("walk_", "idle_", "attack_" plus the weapon name,
	/// or the bat variants) and frame triggers drive all visuals and timed actions.
	/// </summary>
	public GAFMovieClip myGafSpriteAnim;
	/// <summary>
	/// One of these three holders is activated per character kind by the SET_FRAMES_ methods, so
	/// GameObject.Find in setWeaponPropertiesAndEquipWpn finds only the active character's weapon
	/// points.
	/// </summary>
	public GameObject WEP_POINT_GEN_ALING;
	public GameObject WEP_POINT_GEN_BOUNCER;
	public GameObject WEP_POINT_GEN_LOLA;
	public GameObject phone;
	public GameObject nightVissionOnFaceAttack;
	public GameObject nightVissionOnFaceNormal;
	public GameObject ugatNormal;
	public GameObject ugatAttack;

	/// <summary>
	/// Read by other components; nothing in this component writes it.
	/// </summary>
	public bool nakadikitSaEnemy;

	public float life = 1.0f; // 0 to 1.0 
	public float moveSpeed;
	/// <summary>
	/// Movement intent flags; FixedUpdate moves the body only while one is set and the fire button
	/// is up.
	/// </summary>
	public bool movingForward;
	public bool movingBackward;
	public bool isHandgun;
	public bool isGrenade;
	public bool isDead;
	public bool isWalking;
	/// <summary>
	/// True only between the BAT_MO_SILA and BAT_STOP animation frames; OnTriggerStay2D hits
	/// enemies only while it is set.
	/// </summary>
	public bool isBattingOnAction;

	/// <summary>
	/// Set in Start from FindObjectOfType, which returns the first such component found, so the
	/// scene is expected to hold only one.
	/// </summary>
	public static Duterte instance;

	/// <summary>
	/// Derived once in Start as moveSpeed times 1.2, so changing moveSpeed later does not change
	/// backward speed.
	/// </summary>
	float moveSpeedBackward;
	/// <summary>
	/// Left limit on x applied in FixedUpdate, set per platform in reset.
	/// </summary>
	public float MOMMY_D_MAX_LESSTHAN_X;

	/// <summary>
	/// Held-button state remembered so the walk methods can restore movingForward or movingBackward
	/// after an attack or injection ends.
	/// </summary>
	bool leftButtonIsPressed;
	bool rightButtonIsPressed;

	/// <summary>
	/// Animation frame numbers for the current character, filled by one of the SET_FRAMES_ methods;
	/// all stay 0 until one of them is called.
	/// </summary>
	int t_bat,t_batStop,t_batWalkAnim;
	int t_hndGunFire,t_hndGunWalk;
	int t_mc11Fr1,t_mc11Fr2;
	int t_m16Fr1,t_m16Fr2;
	int t_ak47Fr1,t_ak47Fr2;
	int t_grenadeThrw,t_grenadeWlk;
	int t_mp5Fr1,t_mp5Fr2;
	int t_miniRevFr,t_miniRevWlk;
	int t_slencerFr,t_slencerWlk;
	int t_dsrtFr,t_dsrtWlk;
	int t_minigunFr1,t_minigunFr2,t_minigunFr3;
	int t_snperFr,t_snperWlk;
	int t_shotgunFr,t_shotgunWlk;
	int t_mineFr,t_mineWlk;
	int t_dualFr1,t_dualFr2,t_dualWlk;
	int t_injection;

	/// <summary>
	/// Set by the 0.3-second poll when any enemy is within 5.5 units; while true, forward movement
	/// is blocked.
	/// </summary>
	public bool mayMalapitNaZomby;
	public bool kasalukuyangKinakagat;
	/// <summary>
	/// True while the fire button is held; it blocks movement in FixedUpdate and stops the move and
	/// walk methods from changing the animation.
	/// </summary>
	public bool isMouseDown;
	GameObject[] enemyZom;

	/// <summary>
	/// Index into WeaponProperties.instance.weapons for the equipped weapon; FIRE_WEAPON reads it
	/// again for main-handgun damage.
	/// </summary>
	public int kindIndex;
	public bool isInjecting;
	public float[] mineBombX;
	/// <summary>
	/// Count of mines placed by the most recent THROW_BOMB; reset to 0 on each equip.
	/// </summary>
	public int mineBombCounter;

	Vector2 pinPoint;

	void Start () {
		// InvokeRepeating uses the method name as a string, so renaming checkIfZombyIsClose
		// silently stops the poll.
		instance = FindObjectOfType(typeof(Duterte)) as Duterte;  
		// For example, a moveSpeed of 0.05 gives a backward step of 0.06 per physics step.
		moveSpeedBackward = moveSpeed * 1.2f ;
		InvokeRepeating("checkIfZombyIsClose",0.3f,0.3f);
	}

	/// <summary>
	/// Runs every 0.3 seconds; outside live play it returns early and leaves mayMalapitNaZomby at
	/// its last value.
	/// </summary>
	void checkIfZombyIsClose(){

		if (Manager.instance.IS_ON_LIVE_GAME == false) {
			return;
		}

		GameObject[] allz = GameObject.FindGameObjectsWithTag ("enemy");
		// Cleared before the scan so the flag reflects only this pass; with no tagged enemies it
		// stays false.
		mayMalapitNaZomby = false;
		if (allz.Length > 0) {
			for (int i = 0; i <= allz.Length - 1; i++) {
				// Any single enemy whose distanceToPlayer is at most 5.5 sets the flag; the loop
				// does not stop early.
				if (allz [i] && allz[i].GetComponent<Enemy>().distanceToPlayer <= 5.5f) {
					mayMalapitNaZomby = true;
				}

			}
		}
	}

	/// <summary>
	/// Each SET_FRAMES_ method enables its character's weapon-point holder and loads that
	/// character's frame numbers; SET_GAF_ANIM_TRIGGERS must run afterwards for the new frames to
	/// take effect.
	/// </summary>
	public void SET_FRAMES_LOLA(){

		// Set the WEP POINT GEN
		WEP_POINT_GEN_ALING.SetActive(false);
		WEP_POINT_GEN_BOUNCER.SetActive(false);
		WEP_POINT_GEN_LOLA.SetActive (true);

		t_bat = 60;
		t_batStop = 66;
		t_batWalkAnim = 70;

		t_hndGunFire = 131;
		t_hndGunWalk = 139;

		t_mc11Fr1 = 392;
		t_mc11Fr2 = 394;

		t_m16Fr1 = 331;
		t_m16Fr2 = 333;

		t_ak47Fr1 = 203;
		t_ak47Fr2 = 205;

		t_grenadeThrw = 458;
		t_grenadeWlk = 463;

		t_mp5Fr1 = 730;
		t_mp5Fr2 = 732;

		t_miniRevFr = 664;
		t_miniRevWlk = 670;

		t_slencerFr = 523;
		t_slencerWlk = 529;

		t_dsrtFr = 591;
		t_dsrtWlk = 602;

		t_minigunFr1 = 940;
		t_minigunFr2 = 941;
		t_minigunFr3 = 942;

		t_snperFr = 866;
		t_snperWlk = 879;

		t_shotgunFr = 792;
		t_shotgunWlk = 805;

		t_mineFr = 1014;
		t_mineWlk = 1019;

		t_dualFr1 = 265;
		t_dualFr2 = 268;
		t_dualWlk = 270;

		t_injection = 1050;
	}

	public void SET_FRAMES_BOUNCER(){

		// Set the WEP POINT GEN
		WEP_POINT_GEN_ALING.SetActive(false);
		WEP_POINT_GEN_BOUNCER.SetActive(true);
		WEP_POINT_GEN_LOLA.SetActive (false);

		t_bat = 77;
		t_batStop = 80;
		t_batWalkAnim = 82;

		t_hndGunFire = 138;
		t_hndGunWalk = 146;

		t_mc11Fr1 = 406;
		t_mc11Fr2 = 408;

		t_m16Fr1 = 349;
		t_m16Fr2 = 351;

		t_ak47Fr1 = 208;
		t_ak47Fr2 = 210;

		t_grenadeThrw = 468;
		t_grenadeWlk = 472;

		t_mp5Fr1 = 726;
		t_mp5Fr2 = 728;

		t_miniRevFr = 662;
		t_miniRevWlk = 668;

		t_slencerFr = 528;
		t_slencerWlk = 536;

		t_dsrtFr = 593;
		t_dsrtWlk = 605;

		t_minigunFr1 = 930 ;
		t_minigunFr2 = 931;
		t_minigunFr3 = 932;

		t_snperFr = 858;
		t_snperWlk = 871;

		t_shotgunFr = 786;
		t_shotgunWlk = 798;

		t_mineFr = 1000;
		t_mineWlk = 1005;

		t_dualFr1 = 285;
		t_dualFr2 = 288;
		t_dualWlk = 292;

		t_injection = 1036;
	}

	public void SET_FRAMES_MOMMYD(){

		// Set the WEP POINT GEN
		WEP_POINT_GEN_ALING.SetActive(true);
		WEP_POINT_GEN_BOUNCER.SetActive(false);
		WEP_POINT_GEN_LOLA.SetActive (false);

		t_bat = 43;
		t_batStop = 49;
		t_batWalkAnim= 53 ;

		t_hndGunFire = 88;
		t_hndGunWalk = 96;

		t_mc11Fr1 = 257;
		t_mc11Fr2 = 260;

		t_m16Fr1 = 212;
		t_m16Fr2 = 215;

		t_ak47Fr1 = 129;
		t_ak47Fr2 = 131;

		t_grenadeThrw = 299;
		t_grenadeWlk = 307;

		t_mp5Fr1 = 464;
		t_mp5Fr2 = 467;

		t_miniRevFr = 421;
		t_miniRevWlk = 434;

		t_slencerFr = 336;
		t_slencerWlk = 348;

		t_dsrtFr = 378;
		t_dsrtWlk = 391;

		t_minigunFr1 = 584 ;
		t_minigunFr2 = 585;
		t_minigunFr3 = 586;

		t_snperFr = 540;
		t_snperWlk = 552;

		t_shotgunFr = 496;
		t_shotgunWlk = 508;

		t_mineFr = 625;
		t_mineWlk = 631;

		t_dualFr1 = 175;
		t_dualFr2 = 178;
		t_dualWlk = 182;

		t_injection = 662;
	}

	/// <summary>
	/// Clears all previously registered frame triggers, then pairs each stored frame number with
	/// the name of one of this component's methods, which is how shots, bomb throws, bat hit
	/// windows and the end of an injection line up with the animation.
	/// </summary>
	public void SET_GAF_ANIM_TRIGGERS(){

		// Without this clear, switching character would leave the old character's frames
		// registered alongside the new ones.
		myGafSpriteAnim.clearAllTriggeredAnimSet();

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_bat, "BAT_MO_SILA");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_batStop, "BAT_STOP");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_batWalkAnim, "playWalkBatAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_hndGunFire, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_hndGunWalk, "playWalkAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_mc11Fr1, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_mc11Fr2, "FIRE_WEAPON");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_m16Fr1, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_m16Fr2, "FIRE_WEAPON");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_ak47Fr1, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_ak47Fr2, "FIRE_WEAPON");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_grenadeThrw, "THROW_BOMB");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_grenadeWlk, "playWalkAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_mp5Fr1, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_mp5Fr2, "FIRE_WEAPON");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_miniRevFr, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_miniRevWlk, "playWalkAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_slencerFr, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_slencerWlk, "playWalkAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_dsrtFr, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_dsrtWlk, "playWalkAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_minigunFr1, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_minigunFr2, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_minigunFr3, "FIRE_WEAPON");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_snperFr, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_snperWlk, "playWalkAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_shotgunFr, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_shotgunWlk, "playWalkAnimation");

		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_mineFr, "THROW_BOMB");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_mineWlk, "playWalkAnimation");

		// Dual weapons register two firing frames per cycle, like the automatic rifles, plus one
		// walk frame.
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_dualFr1, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_dualFr2, "FIRE_WEAPON");
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_dualWlk, "playWalkAnimation");

		// The injection animation's final trigger is the only path in this component that clears
		// isInjecting after HEAL_ANTIDOTE, apart from a move, fire or bat press cancelling it.
		myGafSpriteAnim.setFrameTriggerAnim(this.gameObject, t_injection, "playWalkAnimationAfterInject");
	}

	public void duterteVoice(){

		if (Manager.instance.gameIsPaused == true) {
			return;
		}

		SoundSystem.instance.playRandomDuterteSound (false);
	}

	/// <summary>
	/// Starts the phone sequence only once at a time and not while paused or after game over; every
	/// enemy is put on alert as the phone rings.
	/// </summary>
	public void phoneCall(){
		
		// SON_IS_CALLING acts as the guard so a repeated call while ringing does nothing.
		if (GameVars.instance.SON_IS_CALLING == true || Manager.instance.gameIsPaused == true ||
		    GameVars.instance.isGameOver == true) {
			return;
		}

		Manager.instance.phoneUI.SetActive (false);
		GameVars.instance.SON_IS_CALLING = true;
		phone.SetActive (true);
		phone.GetComponent<AudioSource> ().Play ();

		SoundSystem.instance.playAudioClip (SoundSystem.instance.rington, 1.0f, false);

		GameObject[] allz = GameObject.FindGameObjectsWithTag ("enemy") ;
		for (int i = 0 ; i <= allz.Length - 1 ; i++) {
			allz [i].GetComponent<Enemy> ().activateAlert ();
		}

	}

	/// <summary>
	/// Undoes phoneCall's phone state; returns early if no call is active, so it is safe to call
	/// repeatedly.
	/// </summary>
	public void stopPhoneCall(){

		if (GameVars.instance.SON_IS_CALLING == false) {
			return;
		}

		phone.GetComponent<AudioSource> ().Stop ();
		GameVars.instance.SON_IS_CALLING = false;
		phone.SetActive (false);
		
	}

	/// <summary>
	/// Puts the character back at its starting point and state for a new run: position (-1, -1.92),
	/// the test weapon equipped, then the bat walk animation.
	/// </summary>
	public void reset(){

		isInjecting = false;
		mayMalapitNaZomby = false;
		movingForward = false;
		movingBackward = false;
		isHandgun = true;
		isGrenade = false;
		isDead = false;
		isWalking = true ;
		isMouseDown = false;

		lorravelTools.setGameObjectY (this.gameObject, -1.92f, false);
		lorravelTools.setGameObjectX (this.gameObject, -1.0f, false);
		leftButtonIsPressed = false;
		rightButtonIsPressed = false;
		GameVars.instance.isUsingMainHandgun = true;
		phone.SetActive (false);

		hideUgats ();

		isBattingOnAction = false;

		// Equipping sets currentlyOnBat to false, so the bat state is set after this call and the
		// order must stay as is.
		setWeaponPropertiesAndEquipWpn(WeaponProperties.instance.weaponTestIndex);

		myGafSpriteAnim.gotoAnimationByName ("walk_pamalo", true);
		GameVars.instance.currentlyOnBat = true;

		// Left movement limit: -0.78 on an iOS iPad and -1.7 on every other case.
		if (Manager.instance.IS_IOS == true) {
			if (Manager.instance.IS_IPAD == true) {
				instance.MOMMY_D_MAX_LESSTHAN_X = -0.78f;
			} else {
				instance.MOMMY_D_MAX_LESSTHAN_X = -1.7f;
			}
		} else {
			instance.MOMMY_D_MAX_LESSTHAN_X = -1.7f;
		}

		if (Manager.instance.nightVissionHasCharge == true) {
			showNighVGoogleFaceNormal ();
		}
	}

	/// <summary>
	/// Enables an individual material before tinting, which keeps the green multiplier on this clip
	/// only.
	/// </summary>
	public void greenMommyD(){
		myGafSpriteAnim.settings.hasIndividualMaterial = true;
		myGafSpriteAnim.settings.animationColorMultiplier = Color.green;
	}

	/// <summary>
	/// Only the color is reset; hasIndividualMaterial stays true after the first green tint.
	/// </summary>
	public void normalColorMommyD(){
		myGafSpriteAnim.settings.animationColorMultiplier = Color.white;
	}

	public void OnEnable(){

	}

	public void moveForward(){


		// Because && binds tighter than ||, this reads as dead, or game over, or injecting away
		// from the station, or fire held; any of these ignores the press.
		if (isDead == true || GameVars.instance.isGameOver == true || isInjecting == true && Station.instance.CURRENTLY_ON_STATION == false || isMouseDown == true) {
			return;
		}

		// At the station a move press while injecting only cancels the injection; the character
		// does not start moving on this press.
		if (isInjecting == true && Station.instance.CURRENTLY_ON_STATION == true) {
			isInjecting = false;
			return;
		}

		movingForward = true;

		// Bat and weapon walk loops are chosen by currentlyOnBat so the held item matches the
		// animation.
		if (GameVars.instance.currentlyOnBat == true) {
			playWalkBatAnimation2 ();	
		} else {
			playWalkAnimOnStationHoldingWeapon ();
		}
	}

	public void moveBackward(){
		
		if (isDead == true || GameVars.instance.isGameOver == true || isInjecting == true && Station.instance.CURRENTLY_ON_STATION == false || isMouseDown == true) {
			return;
		}

		if (isInjecting == true && Station.instance.CURRENTLY_ON_STATION == true) {
			isInjecting = false;
			return;
		}

		movingBackward = true;

		if (GameVars.instance.currentlyOnBat == true) {
			playWalkBatAnimation2 ();	
		} else {
			playWalkAnimOnStationHoldingWeapon ();
		}

	}

	/// <summary>
	/// Always clears movement and the nearby-enemy flag; the idle animation is played only at the
	/// station or while the train is stopped, and never while fire is held.
	/// </summary>
	public void gotoStop(){

		movingForward = false;
		movingBackward = false;

		mayMalapitNaZomby = false;

		if (Station.instance.CURRENTLY_ON_STATION == true) {
			if (isMouseDown == false) {
				gotoAnimationIdle ();
			}

		} else if (Station.instance.trainIsOnStop == true) {
			if (isMouseDown == false) {
				gotoAnimationIdle ();
			}
		}
	}

	/// <summary>
	/// These four setters only record button state; movement itself is started by moveForward and
	/// moveBackward.
	/// </summary>
	public void functionLeftButtonPressing(){
		leftButtonIsPressed = true;
	}

	public void functionLeftButtonNotPressing(){
		leftButtonIsPressed = false;
	}

	public void functionRightButtonPressing(){
		rightButtonIsPressed = true;
	}

	public void functionRightButtonNotPressing(){
		rightButtonIsPressed = false;
	}

	/// <summary>
	/// isMouseDown is cleared before any check so a dead or single-shot player does not stay
	/// movement-locked.
	/// </summary>
	public void fireGunUp(){

		isMouseDown = false;

		if (isDead == true) {
			return;
		}
			
		// Handguns, bombs and one-shot weapons return here because their own animation frames call
		// playWalkAnimation when the shot or throw finishes.
		if (GameVars.instance.isHandgun == true ||
			GameVars.instance.isWeaponBomb == true ||
			GameVars.instance.isOneShoot == true) {

			return;
		}

		if (Station.instance.CURRENTLY_ON_STATION == true) {
			gotoAnimationIdle ();
		} else {
			playWalkAnimation ();
		}

		// At the station a still-held move key switches back to the walk loop after the idle set
		// above.
		if ((movingForward == true && Station.instance.CURRENTLY_ON_STATION == true) ||
		    (movingBackward == true && Station.instance.CURRENTLY_ON_STATION == true)) {

			playWalkAnimation2 ();

		}
	}

	/// <summary>
	/// Holding fire ends any bat swing first, then cancels an injection without firing.
	/// </summary>
	public void fireGunDown(){

		isMouseDown = true;

		// Stop batting
		if(isBattingOnAction == true){
			isBattingOnAction = false;
			GameVars.instance.currentlyOnBat = false;
		}

		if (isInjecting == true) {
			isInjecting = false;
			return;
		}

		if (isDead == true) {
			return;
		}

		// Off the station the ground scroll halts while firing; at the station it is left
		// unchanged.
		if (Station.instance.CURRENTLY_ON_STATION == false) {
			GameVars.instance.stopGroundSpeed = true;
		}

		playAttackAnimation ();

	}

	/// <summary>
	/// Plays the bat attack loop; the actual hit window opens and closes through the BAT_MO_SILA
	/// and BAT_STOP frame triggers.
	/// </summary>
	public void useBatWeapon(){

		if (isDead == true) {
			return;
		}

		if (isInjecting == true) {
			isInjecting = false;
			return;
		}

		showNightVGoogleFaceAttack ();
		showUgatAttackFace ();
		myGafSpriteAnim.gotoAnimationByName ("attack_pamalo", true);
		GameVars.instance.stopGroundSpeed = true;
		isWalking = false;
		GameVars.instance.currentlyOnBat = true;
	}

	/// <summary>
	/// Guarded by isDead so death handling runs once; a pending stopPhoneCall invoke is cancelled
	/// so the phone state is not touched after death.
	/// </summary>
	public void gotoAnimationDead(){
		if (isDead == true) {
			return;
		}

		CancelInvoke ("stopPhoneCall");

		hideNIghtVGoggles ();
		hideUgats ();

		isBattingOnAction = false;

		isWalking = false;
		movingForward = false;
		movingBackward = false;

		// The first character kind plays a non-looping defeat animation; the other kinds loop the
		// zombie animation.
		if (CharacterManager.instance.CHAR_KIND == CHAR_KIND_MOMMYD) {
		  	myGafSpriteAnim.gotoAnimationByName ("defeated", false);
		} else {
			myGafSpriteAnim.gotoAnimationByName ("zombie", true);
		}
			
		GameVars.instance.stopGroundSpeed = true;
		isDead = true;

		if (CharacterManager.instance.CHAR_KIND == CHAR_KIND_BOUNCER) {
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBouncerZombie, 5.0f, false);
		} else {

			// Stages up to 5 use one death sound and later stages another; the bouncer kind uses
			// its own sound regardless of stage.
			if (Station.instance.stage_num <= 5) {
				SoundSystem.instance.playAudioClip (SoundSystem.instance.aruy, 2.0f, false);
			} else {
				SoundSystem.instance.playAudioClip (SoundSystem.instance.susGinuu, 2.0f, false);
			}
		}

		// Invoke uses the method name string; game over follows 1.2 seconds after death.
		Invoke ("callGameOver", 1.2f);
	}

	/// <summary>
	/// Turns the player into a zombie once: all sounds stop first so the infection sound plays
	/// alone, and game over follows after 1.77 seconds.
	/// </summary>
	public void transformToZomby(){
		
		if (isDead == true) {
			return;
		}

		SoundSystem.instance.StopAllSounds ();

		isDead = true;

		hideUgats ();
		myGafSpriteAnim.gotoAnimationByName ("zombie", true);
		GameVars.instance.stopGroundSpeed = true;

		Invoke ("callGameOver", 1.77f);

		hideNIghtVGoggles ();

		SoundSystem.instance.playAudioClip (SoundSystem.instance.infectedMommyD, 1.0f, false);
	}

	/// <summary>
	/// Uses one antidote when the player is alive and infected; otherwise nothing is consumed.
	/// </summary>
	public void HEAL_ANTIDOTE(){

		if (isDead == true || GameVars.instance.IS_INFECTED == false) {
			return;
		}
			
		if (CharacterManager.instance.CHAR_KIND != CHAR_KIND_BOUNCER) {
			SoundSystem.instance.playAudioClip (SoundSystem.instance.injectionUse, 1.0f, false);
		}

		// The non-looping injection animation ends at the t_injection frame, whose trigger calls
		// playWalkAnimationAfterInject to clear isInjecting and resume walking.
		myGafSpriteAnim.gotoAnimationByName ("injection", false);

		GameVars.instance.IS_INFECTED = false;
		Manager.instance.uiInfectedMeterContainer.SetActive(false);
		Manager.instance.infectedMeterVal = 0.0f;
		hideUgats ();
		Manager.instance.buttonCircleUI.SetActive (false);

		// While isInjecting is set, Update keeps forcing the ground scroll off every frame.
		GameVars.instance.stopGroundSpeed = true;
		isInjecting = true;

		Manager.instance.antidote_count -= 1;
		Upgrades.instance.minusAntidote ();

		Manager.instance.tutorialInjection.SetActive (false);

		movingForward = false;
		movingBackward = false;

		// Hides the counter once the count reaches zero or below.
		if(Manager.instance.antidote_count <= 0){
			Manager.instance.injectionCounterContainer.SetActive (false);
		}
	}

	/// <summary>
	/// Clears infection and its meter like HEAL_ANTIDOTE but without the animation, the stop or
	/// spending an antidote.
	/// </summary>
	public void JustHeal(){

		if (isDead == true || GameVars.instance.IS_INFECTED == false) {
			return;
		}

		GameVars.instance.IS_INFECTED = false;
		Manager.instance.uiInfectedMeterContainer.SetActive(false);
		Manager.instance.infectedMeterVal = 0.0f;
		hideUgats ();
	}

	void callGameOver(){
		GameVars.instance.callGameOver ();
	}

	/// <summary>
	/// Handles pickups on first contact; ignored after game over, once zombified or dead. Each
	/// check is a separate if, so one object matching both a tag and a name would trigger both
	/// branches.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision) {

		if (GameVars.instance.isGameOver == true || GameVars.instance.MOMMYD_IS_ZOMBY == true || isDead == true) {
			return;
		}

		if (collision.gameObject.tag == "bonusWeapon") {
			// The weapon index is the bonus item's chosen value plus 2, for example chosen 1
			// equips weapons[3].
			setWeaponPropertiesAndEquipWpn (collision.gameObject.GetComponent<BonusItem> ().chosen + 2);
			collision.gameObject.GetComponent<BonusItem> ().balikSaPool ();

			GameVars.instance.weaponBonusCounter = GameVars.instance.weaponBonusCounter + 1;

			// Re-applies the walk loop if a move key is held, since equipping may have switched to
			// idle or a different weapon animation.
			if ((movingForward == true && isMouseDown == false) || (movingBackward == true && isMouseDown == false))  {
				playWalkAnimation2 ();
			}
		}

		if (collision.gameObject.tag == "duck") {
			collision.gameObject.GetComponent<star> ().getIt ();
		}

		if (collision.gameObject.tag == "smartPhone") {

			GameVars.instance.startPhoneCountdown();
			SoundSystem.instance.playAudioClip (SoundSystem.instance.Sound_getPhone , 1.0f, false);
			ObjectPool.instance.PoolObject(collision.gameObject);

		}

		// Health items are matched by object name rather than tag; a health bag adds 0.4 life, on
		// the 0 to 1 scale of life.
		if (collision.gameObject.name == "healthBag") {
			Upgrades.instance.minusHealthBag();
			Manager.instance.addLife (0.4f);
			Manager.instance.healthbag_count=Manager.instance.healthbag_count-1;
			Manager.instance.updateUIHealthBar ();
			ObjectPool.instance.PoolObject(collision.gameObject);
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundHealthBag, 1.0f, false);
		}

		if (collision.gameObject.name == "healthCase") {
			Manager.instance.fullChargeLife ();
			Upgrades.instance.minusMedicKit();
			Manager.instance.medicKit_count=Manager.instance.medicKit_count-1;
			ObjectPool.instance.PoolObject(collision.gameObject);
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundMedicKit, 1.0f, false);
		}

		// Collecting a weapon bag first returns any bonus weapons still in the scene to the pool.
		if (collision.gameObject.name == "weaponBag") {
			removeBonusWeaponOnScene();
			Manager.instance.UNLOCK_NEW_WEAPON ();
			ObjectPool.instance.PoolObject(collision.gameObject);
		}

		if (collision.gameObject.name == "weaponBag2") {
			removeBonusWeaponOnScene();
			Manager.instance.UNLOCK_NEW_WEAPON2 ();
			ObjectPool.instance.PoolObject(collision.gameObject);
		}

		if (collision.gameObject.tag == "getTicket") {
			ObjectPool.instance.PoolObject(collision.gameObject);

			SoundSystem.instance.playAudioClip (SoundSystem.instance.getTicket, 3.3f, false);
		}
	}

	void removeBonusWeaponOnScene(){

		GameObject[] bw = GameObject.FindGameObjectsWithTag ("bonusWeapon");

		for (int i = 0; i <= bw.Length - 1; i++) {

			bw [i].GetComponent<BonusItem> ().balikSaPool ();

		}
	}

	void OnTriggerExit2D(Collider2D collision) {

	}

	/// <summary>
	/// Runs every physics step while overlapping, so an enemy inside the trigger is hit each step
	/// the bat window is open.
	/// </summary>
	void OnTriggerStay2D(Collider2D collision) {

		if (GameVars.instance.isGameOver == true) {
			return;
		}

		if (collision.gameObject.tag == "enemy" && isBattingOnAction == true) {

			collision.gameObject.GetComponent<Enemy>().baseBallBatHit();

		}

		if (collision.gameObject.tag == "survivor") {
			collision.gameObject.GetComponent<Survivor> ().hitByMommyD ();
		}

	}

	/// <summary>
	/// Plays at most one hit sound until canBaseballHitSoundTrue runs; the re-enable is scheduled
	/// on every call, even when no sound played.
	/// </summary>
	public void baseBallHitSound(){

		if (GameVars.instance.canBaseBallHitSounds == true) {

			switch (CharacterManager.instance.CHAR_KIND) {
				
			case CHAR_KIND_MOMMYD:

				if (lorravelTools.randomInt (0, 1) == 1) {
					SoundSystem.instance.playAudioClip (SoundSystem.instance.soundPunch1, 2.0f, false);
				} else {
					SoundSystem.instance.playAudioClip (SoundSystem.instance.soundPunch2, 2.0f, false);
				}

				break;

			case CHAR_KIND_LOLA:
				SoundSystem.instance.playAudioClip (SoundSystem.instance.bastonSound, 1.2f, false);
				break;

			case CHAR_KIND_BOUNCER:
				// The bouncer picks a random clip from the guitar hit array, bounded by its length
				// minus one.
				SoundSystem.instance.playAudioClip (SoundSystem.instance.guitarHitSound [lorravelTools.randomInt (0, SoundSystem.instance.guitarHitSound.Length - 1)], 1.2f, false);
				break;

			}

			GameVars.instance.canBaseBallHitSounds = false;
		}

		Invoke ("canBaseballHitSoundTrue", 1.0f);
	}

	void canBaseballHitSoundTrue(){
		GameVars.instance.canBaseBallHitSounds = true;
	}
		

	/// <summary>
	/// In the editor only, the keyboard stands in for the touch buttons: C holds fire, Space swings
	/// the bat and the arrows move.
	/// </summary>
	void Update () {

		if (Manager.instance.IS_UNITY_EDITOR == true && Manager.instance.gameIsPaused == false) {

			if (Input.GetKeyDown (KeyCode.C)) {
				fireGunDown();
			}

			if (Input.GetKeyUp (KeyCode.C)) {
				fireGunUp();
			}

			if (Input.GetKeyDown (KeyCode.Space)) {
				useBatWeapon ();
			}

			// Key up is checked before key down, so a release and a new press in the same frame
			// end with the press applied.
			if (Input.GetKeyUp (KeyCode.LeftArrow)) {
				gotoStop ();
				functionLeftButtonNotPressing ();
			}

			if (Input.GetKeyDown (KeyCode.LeftArrow)) {
				moveBackward ();
				functionLeftButtonPressing ();
			}

			if (Input.GetKeyUp (KeyCode.RightArrow)) {
				gotoStop ();
				functionRightButtonNotPressing ();
			}

			if (Input.GetKeyDown (KeyCode.RightArrow)) {
				moveForward ();
				functionRightButtonPressing ();
			}

		}

		// Injecting or being a zombie keeps the ground from scrolling and skips the walking check
		// below.
		if (isInjecting == true) {
			GameVars.instance.stopGroundSpeed = true;
			return;
		}

		if (GameVars.instance.MOMMYD_IS_ZOMBY == true) {
			GameVars.instance.stopGroundSpeed = true;
			return;
		}

		// The ground resumes scrolling only while walking and neither at the station nor at a
		// stopped train; this method never sets stopGroundSpeed to true in that case.
		if (isWalking == true && Station.instance.trainIsOnStop == false && Station.instance.CURRENTLY_ON_STATION == false) {
			GameVars.instance.stopGroundSpeed = false;
		} 

	}

	/// <summary>
	/// Copies the chosen weapon's properties from WeaponProperties into GameVars, updates the
	/// bullet UI, then plays the idle or walk animation for it. The index must be valid for the
	/// weapons array.
	/// </summary>
	public void setWeaponPropertiesAndEquipWpn(int weaponNumKind){

		GameVars.instance.weaponKind = weaponNumKind;
		kindIndex = weaponNumKind;

		// If alguien is on bat, set it to false
		isBattingOnAction = false;
		GameVars.instance.currentlyOnBat = false;

		// The main handgun's damage is not stored here; FIRE_WEAPON writes it on each shot
		// instead.
		if (WeaponProperties.instance.weapons [kindIndex].isMainHandgun == false) {
			GameVars.instance.weaponDamage = WeaponProperties.instance.weapons [kindIndex].damage;
		}

		GameVars.instance.weaponName = WeaponProperties.instance.weapons [kindIndex].name;
		GameVars.instance.magazine= WeaponProperties.instance.weapons [kindIndex].magazineLoad;
		GameVars.instance.blowBackBulletStrength = WeaponProperties.instance.weapons [kindIndex].blowBackBulletStrength;
		GameVars.instance.isWeaponBomb = WeaponProperties.instance.weapons [kindIndex].isBomb;
		GameVars.instance.isInfiniteMagazine = WeaponProperties.instance.weapons [kindIndex].isInfiniteMagazine;
		GameVars.instance.isUsingMainHandgun = WeaponProperties.instance.weapons [kindIndex].isMainHandgun;
		GameVars.instance.weaponSounds = WeaponProperties.instance.weapons [kindIndex].weaponSounds;
		GameVars.instance.bombPrefab = WeaponProperties.instance.weapons [kindIndex].bombPrefab;

		// Bat has no triggered point
		if (WeaponProperties.instance.weapons [kindIndex].isBatWeapon == false) {
			// Weapon points are found by name, for example a weapon named X uses the active object
			// named X_pnt; bat weapons keep the previous point.
			GameVars.instance.weaponPointGen = GameObject.Find (WeaponProperties.instance.weapons [kindIndex].name + "_pnt");

		}


		// Set bullet cap position
		if (WeaponProperties.instance.weapons [kindIndex].bulletCapPos.ToString () != "none") {
			GameVars.instance.weaponPointCap = GameObject.Find (WeaponProperties.instance.weapons [kindIndex].bulletCapPos.ToString ());
		}

		GameVars.instance.isAutomaticRifle = WeaponProperties.instance.weapons [kindIndex].isAutomaticRifle;
		GameVars.instance.isHandgun = WeaponProperties.instance.weapons [kindIndex].isHandgun;
		GameVars.instance.isShotgunShell = WeaponProperties.instance.weapons [kindIndex].isShotgunShell;
		GameVars.instance.isBatWeapon = WeaponProperties.instance.weapons [kindIndex].isBatWeapon;
		GameVars.instance.isOneShoot = WeaponProperties.instance.weapons [kindIndex].isOneShoot;
		GameVars.instance.isSniper = WeaponProperties.instance.weapons [kindIndex].isSniper;
		GameVars.instance.isMinigun = WeaponProperties.instance.weapons [kindIndex].isMinigun;
		GameVars.instance.isMineBomb = WeaponProperties.instance.weapons [kindIndex].isMineBomb;

	
		// Lower accuracy labels give larger strengths, from 40 for "great" up to 610 for "low"; an
		// unrecognized label keeps the previous value.
		switch (WeaponProperties.instance.weapons [kindIndex].accuracy.ToString()) {
		case "great":
			GameVars.instance.accuracyStrength = 40.0f;
			break;

		case "good":
			GameVars.instance.accuracyStrength = 185.0f;
			break;

		case "average":
			GameVars.instance.accuracyStrength = 360.0f;
			break;

		case "low":
			GameVars.instance.accuracyStrength = 610.0f;
			break;

		}

		SoundSystem.instance.playAudioClip (SoundSystem.instance.getWeapon, 1.0f, false);

		//UI Bullet Icon kind index
		switch(WeaponProperties.instance.weapons [kindIndex].uiCounterKind.ToString()){
		case "littleBullet":
			Manager.instance.uiBulletKind = 0;
			break;
		case "rifleBullet":
			Manager.instance.uiBulletKind = 1;
			break;
		case "shotgunBullet":
			Manager.instance.uiBulletKind = 2;
			break;
		case "grenadeUI":
			Manager.instance.uiBulletKind = 3;
			break;
		case "minebombUI":
			Manager.instance.uiBulletKind = 4;
			break;
		case "bazookaBullet":
			Manager.instance.uiBulletKind = 5;
			break;
		}

		mineBombCounter = 0;

		// The deduction step is the child count of the chosen UI bullet object, read after
		// uiBulletKind is set.
		Manager.instance.ui_bulletDeduct = Manager.instance.UI_BULLETS [Manager.instance.uiBulletKind].transform.childCount;

		Manager.instance.updateUiBulletKind ();
		Manager.instance.updateUIBullet ();

		if (Station.instance.CURRENTLY_ON_STATION == true) {
			gotoIdeWeaponSet ();
		} else {
			playWalkAnimation ();
		}

	}

	/// <summary>
	/// Uses the bat idle while on bat, otherwise the weapon's idle sequence named "idle_" plus the
	/// weapon name.
	/// </summary>
	public void gotoAnimationIdle(){
		
		if (GameVars.instance.currentlyOnBat == true) {
			myGafSpriteAnim.gotoAnimationByName ("idle_pamalo", true);
		} else {
			myGafSpriteAnim.gotoAnimationByName ("idle_" + GameVars.instance.weaponName, true);
		}

		showNighVGoogleFaceNormal ();
		showUgatNormalFace ();
	}

	/// <summary>
	/// Always plays the weapon idle, ignoring currentlyOnBat.
	/// </summary>
	public void gotoIdeWeaponSet(){

		myGafSpriteAnim.gotoAnimationByName ("idle_" + GameVars.instance.weaponName, true);

		showNighVGoogleFaceNormal ();
		showUgatNormalFace ();
	}

	void setIsWalkingTrue(){
		isWalking = true;
	}

	/// <summary>
	/// Called by walk frame triggers after a shot or throw. Each later block can override the
	/// animation chosen earlier: walk, then idle at the station, then idle at a stopped train, then
	/// walk again if moving at the station.
	/// </summary>
	public void playWalkAnimation(){

		if (GameVars.instance.MOMMYD_IS_ZOMBY == true || GameVars.instance.isGameOver == true) {
			return;
		}

		myGafSpriteAnim.gotoAnimationByName ("walk_" + GameVars.instance.weaponName, true);

		if (Station.instance.CURRENTLY_ON_STATION == false) {
			GameVars.instance.stopGroundSpeed = false;
			isWalking = true;
		} else {

			GameVars.instance.stopGroundSpeed = true;
			isWalking = false;

			gotoAnimationIdle ();

		}

		if (Station.instance.trainIsOnStop == true) {
			myGafSpriteAnim.gotoAnimationByName ("idle_" + GameVars.instance.weaponName, true);
			GameVars.instance.stopGroundSpeed = true;
			isWalking = false;
		}

		if ((movingForward == true && Station.instance.CURRENTLY_ON_STATION == true) ||
		    (movingBackward == true && Station.instance.CURRENTLY_ON_STATION == true)) {

			playWalkAnimation2 ();

		}

		// Restores movement from buttons still held, so walking resumes after an attack without
		// pressing again.
		if (leftButtonIsPressed == true) {
			movingBackward = true;
		}

		if (rightButtonIsPressed == true) {
			movingForward = true;
		}

		showNighVGoogleFaceNormal ();
		showUgatNormalFace ();
	}

	/// <summary>
	/// Frame trigger at the end of the injection animation; clears isInjecting and, like
	/// playWalkAnimation, resumes movement from held buttons.
	/// </summary>
	public void playWalkAnimationAfterInject(){

		if (GameVars.instance.isGameOver == true) {
			return;
		}

		myGafSpriteAnim.gotoAnimationByName ("walk_" + GameVars.instance.weaponName, true);

		isInjecting = false;

		if (Station.instance.CURRENTLY_ON_STATION == false) {
			GameVars.instance.stopGroundSpeed = false;
			isWalking = true;
		} else {
			
			GameVars.instance.stopGroundSpeed = true;
			isWalking = false;

			gotoAnimationIdle ();
		}

		if (leftButtonIsPressed == true) {
			movingBackward = true;

			if (GameVars.instance.currentlyOnBat == true) {
				myGafSpriteAnim.gotoAnimationByName ("walk_pamalo", true);
			} else {
				myGafSpriteAnim.gotoAnimationByName ("walk_" + GameVars.instance.weaponName, true);
			}
		}

		if (rightButtonIsPressed == true) {
			movingForward = true;

			if (GameVars.instance.currentlyOnBat == true) {
				myGafSpriteAnim.gotoAnimationByName ("walk_pamalo", true);
			} else {
				myGafSpriteAnim.gotoAnimationByName ("walk_" + GameVars.instance.weaponName, true);
			}
		}

		print ("playing walk animation..");
	}

	/// <summary>
	/// Only switches the walk loop; it does not touch ground speed or isWalking, and does nothing
	/// while fire is held.
	/// </summary>
	public void playWalkAnimation2(){

		if (GameVars.instance.isGameOver == true || isMouseDown == true) {
			return;
		}

		if (GameVars.instance.currentlyOnBat == true) {
			myGafSpriteAnim.gotoAnimationByName ("walk_pamalo", true);
		} else {
			myGafSpriteAnim.gotoAnimationByName ("walk_" + GameVars.instance.weaponName, true);
		}

	}

	/// <summary>
	/// For a handgun other than the main one, the clip is stopped before the attack restarts and
	/// isWalking is set back to true 0.2 seconds later.
	/// </summary>
	public void playAttackAnimation(){

		if (GameVars.instance.isUsingMainHandgun == false && GameVars.instance.isHandgun == true) {
			Invoke ("setIsWalkingTrue", 0.2f);
		}

		if (isDead == true) {
			return;
		}

		GameVars.instance.currentlyOnBat = false;

		if (GameVars.instance.isUsingMainHandgun == false && GameVars.instance.isHandgun == true) {
			myGafSpriteAnim.stop ();
		}

		// Bombs keep the normal face overlays; other weapons switch to the attack faces.
		if (GameVars.instance.isWeaponBomb == true) {
			showUgatNormalFace ();
			showNighVGoogleFaceNormal ();
		} else {
			showUgatAttackFace ();
			showNightVGoogleFaceAttack ();
		}

		myGafSpriteAnim.gotoAnimationByName ("attack_" + GameVars.instance.weaponName , true);
		isWalking = false;
	}

	/// <summary>
	/// Frame trigger after a bat swing: walk off the station, idle at it, and idle at a stopped
	/// train only when no move key is set.
	/// </summary>
	public void playWalkBatAnimation(){

		if (isDead == true) {
			return;
		}

		if (Station.instance.CURRENTLY_ON_STATION == false) {
			isWalking = true;
			GameVars.instance.stopGroundSpeed = false;
			myGafSpriteAnim.gotoAnimationByName ("walk_pamalo", true);
		} else {
			gotoAnimationIdle ();
		}

		if (Station.instance.trainIsOnStop == true) {

			if (movingForward == false && movingBackward == false) {
				myGafSpriteAnim.gotoAnimationByName ("idle_pamalo", true);
				GameVars.instance.stopGroundSpeed = true;
			}

		}

		if ((movingForward == true && Station.instance.CURRENTLY_ON_STATION == true) ||
		   (movingBackward == true && Station.instance.CURRENTLY_ON_STATION == true)) {

			playWalkAnimation2 ();

		}

		showNighVGoogleFaceNormal ();
		showUgatNormalFace ();
	}

	/// <summary>
	/// Used by the move methods; unlike playWalkBatAnimation it ignores the station and ground
	/// speed.
	/// </summary>
	public void playWalkBatAnimation2(){

		if (isDead == true) {
			return;
		}

		myGafSpriteAnim.gotoAnimationByName ("walk_pamalo", true);
		isWalking = true;

		showNighVGoogleFaceNormal ();
		showUgatNormalFace ();
	}

	public void playWalkAnimOnStationHoldingWeapon(){

		if (isDead == true) {
			return;
		}

		myGafSpriteAnim.gotoAnimationByName ("walk_" + GameVars.instance.weaponName, true);
		isWalking = true;

		showNighVGoogleFaceNormal ();
		showUgatNormalFace ();

	}

	public void hideNIghtVGoggles(){
		nightVissionOnFaceAttack.SetActive (false);
		nightVissionOnFaceNormal.SetActive (false);
	}

	/// <summary>
	/// The face overlay pair is switched only while night vision has charge; hideNIghtVGoggles
	/// hides both regardless.
	/// </summary>
	void showNightVGoogleFaceAttack(){

		if (Manager.instance.nightVissionHasCharge == false) {
			return;
		}

		nightVissionOnFaceAttack.SetActive (true);
		nightVissionOnFaceNormal.SetActive (false);
	}

	void showNighVGoogleFaceNormal(){

		if (Manager.instance.nightVissionHasCharge == false) {
			return;
		}

		nightVissionOnFaceAttack.SetActive (false);
		nightVissionOnFaceNormal.SetActive (true);
	}

	/// <summary>
	/// The vein overlays are shown only while infected; hideUgats clears both unconditionally, as
	/// on heal or death.
	/// </summary>
	public void showUgatNormalFace(){

		if (GameVars.instance.IS_INFECTED == false) {
			return;
		}

		ugatNormal.SetActive (true);
		ugatAttack.SetActive (false);
	}

	public void showUgatAttackFace(){

		if (GameVars.instance.IS_INFECTED == false) {
			return;
		}

		ugatNormal.SetActive (false);
		ugatAttack.SetActive (true);
	}

	void hideUgats(){
		ugatNormal.SetActive (false);
		ugatAttack.SetActive (false);
	}

	/// <summary>
	/// Plays one of two swing sounds while on bat; the bouncer kind also speaks once the enemy
	/// count is 23 or more.
	/// </summary>
	void playAuidoBatSound(){

		if (GameVars.instance.currentlyOnBat == true) {
			
			if (lorravelTools.randomInt (0, 1) == 1) {
				SoundSystem.instance.playAudioClip (SoundSystem.instance.soundSwing1, 1.0f, false);
			} else {
				SoundSystem.instance.playAudioClip (SoundSystem.instance.soundSwing2, 1.0f, false);
			}	

			if (GameVars.instance.enemyCount >= 23 && CharacterManager.instance.CHAR_KIND == CHAR_KIND_BOUNCER) {
				SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBouncerVoice, 1.0f, false);
			}

		}

	}

	/// <summary>
	/// Frame trigger opening the bat hit window used by OnTriggerStay2D.
	/// </summary>
	public void BAT_MO_SILA(){
		playAuidoBatSound();
		isBattingOnAction = true;
	}

	public void BAT_STOP(){
		isBattingOnAction = false;
	}
	
	/// <summary>
	/// Frame trigger for bombs and mines, spawned from the pool at the weapon point. Mines place up
	/// to five per throw while ammo lasts, for example a magazine of 3 places 3 mines, leaves
	/// mineBombCounter at 3 and the magazine at 0.
	/// </summary>
	public void THROW_BOMB(){

		showNighVGoogleFaceNormal ();

		if (GameVars.instance.isMineBomb == true) {

			mineBombCounter = 0;

			for (int i = 0; i < 5; i++) {

				if (GameVars.instance.magazine >= 1) {
						
					ObjectPool.instance.GetObjectForType (GameVars.instance.bombPrefab.name, true, new Vector2 (GameVars.instance.weaponPointGen.transform.position.x, GameVars.instance.weaponPointGen.transform.position.y)
						, 1, false, false, false);
				
						instance.mineBombCounter = instance.mineBombCounter + 1;
						
						minusMagazine ();
					}
			
			}

		} else {
			

			// A single bomb is spawned and one round deducted; no magazine check is made in this
			// branch.
			ObjectPool.instance.GetObjectForType (GameVars.instance.bombPrefab.name, true, new Vector2 (GameVars.instance.weaponPointGen.transform.position.x, GameVars.instance.weaponPointGen.transform.position.y)
				, 1, false, false, false);

			minusMagazine ();
		}
	}

	/// <summary>
	/// Frame trigger for each shot: spawns the hit object at the weapon point, plays the weapon
	/// sound, ejects a casing and deducts one round.
	/// </summary>
	public void FIRE_WEAPON(){

		if (GameVars.instance.isGameOver == true || Manager.instance.gameIsPaused == true) {
			return;
		}

			pinPoint = new Vector2(GameVars.instance.weaponPointGen.transform.position.x,GameVars.instance.weaponPointGen.transform.position.y);

			if (GameVars.instance.isUsingMainHandgun == true) {
				GameVars.instance.weaponDamage = WeaponProperties.instance.weapons [kindIndex].damage;
			}

			// A shotgun spawns three separate hit objects per shot, a sniper its own hit object,
			// and every other weapon the standard one.
			if (GameVars.instance.isShotgunShell == true) {
				
				ObjectPool.instance.GetObjectForType ("bulletHitShotgun1", true, new Vector2 (pinPoint.x , pinPoint.y)
					, 1, false, false, false);
			
				ObjectPool.instance.GetObjectForType ("bulletHitShotgun2", true, new Vector2 (pinPoint.x , pinPoint.y)
					, 1, false, false, false);
			
				ObjectPool.instance.GetObjectForType ("bulletHitShotgun3", true, new Vector2 (pinPoint.x , pinPoint.y)
					, 1, false, false, false);
				
			} else if (GameVars.instance.isSniper == true) {
				
				ObjectPool.instance.GetObjectForType ("bulletHit2", true, new Vector2 (pinPoint.x , pinPoint.y)
					, 1, false, false, false);
				
			} else {
				ObjectPool.instance.GetObjectForType ("bulletHit", true, new Vector2 (pinPoint.x , pinPoint.y)
					, 1, false, false, false);
			}

			// The weapon sound plays at 0.45 volume instead of 1.0 while this station flag is set.
			if (SoundZombyManager.instance.nagsasalitaAngGirlStation == true) {
				SoundSystem.instance.playAudioClip (GameVars.instance.weaponSounds, 0.45f, false);
			} else {
				SoundSystem.instance.playAudioClip (GameVars.instance.weaponSounds, 1.0f, false);
			}

			GEN_CAP_BULLET();

			minusMagazine();

            if (GameVars.instance.ON_THE_SUBWAY == true)
            {
                SubwayManager.instance.sparkGun();
            }

	}

	/// <summary>
	/// Ejects a shell or bullet casing at the cap point; bombs eject nothing.
	/// </summary>
	void GEN_CAP_BULLET(){
		
		if (GameVars.instance.isWeaponBomb == true) {
			return;
		}

		string capName;

		if (GameVars.instance.isShotgunShell == true) {
			capName = "shotgunShell";
		} else {
			capName = "bullet";
		}

		GameObject wpc = GameVars.instance.weaponPointCap;

		ObjectPool.instance.GetObjectForType (capName, true, new Vector2 (wpc.transform.position.x, wpc.transform.position.y)
			, 1, false, false, false);

	}

	/// <summary>
	/// Deducts one round and refreshes the bullet UI; no lower bound is applied here.
	/// </summary>
	public void minusMagazine(){

		GameVars.instance.magazine = GameVars.instance.magazine - 1;
		Manager.instance.updateUIBullet ();

	}

	/// <summary>
	/// Applies movement each physics step and clamps x between MOMMY_D_MAX_LESSTHAN_X and 4.5; for
	/// example at 4.48 with a moveSpeed of 0.05 the result 4.53 is set back to 4.5.
	/// </summary>
	void FixedUpdate (){

		if (isDead == true) {
			return;
		}

		// Forward movement stops while an enemy is near; backward movement is not blocked by that
		// flag.
		if (movingForward == true && isMouseDown == false && mayMalapitNaZomby == false) {
			lorravelTools.moveGameObjectX (this.gameObject, moveSpeed);
		}
	
		if (movingBackward == true && isMouseDown == false) {
			lorravelTools.moveGameObjectX (this.gameObject, -moveSpeedBackward);
		}

		if(this.gameObject.transform.position.x >= 4.5f) {
			lorravelTools.setGameObjectX (this.gameObject, 4.5f, false);
		}

		if (this.gameObject.transform.position.x <= MOMMY_D_MAX_LESSTHAN_X) {

			lorravelTools.setGameObjectX (this.gameObject, MOMMY_D_MAX_LESSTHAN_X, false);

		} 

		// The ground may move whenever forward is set, even if the clamp above kept the position
		// still.
		if (movingForward == true) {
			GameVars.instance.canMoveGround = true;
		} else {
			GameVars.instance.canMoveGround = false;
		}

	}
}
