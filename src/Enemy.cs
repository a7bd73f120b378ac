/*
 * Runs one pooled enemy: Awake snapshots starting life and scale, and OnEnable calls reset to
 * rebuild its state every time the pool reactivates it. Update measures distance to a point beside
 * the player and raises an alert; the alert flashes an indicator through gulatNow and toggleGulat,
 * then a delayed sugod turns the enemy to advance. Trigger callbacks start attacks and bites, and
 * damage from minusLife, baseBallBatHit or explosions ends in gotoAnimationDead or
 * gotoAnimationGrenade, which update shared counters in GameVars. Timing uses string-named Invoke
 * calls, so renaming a method also means changing its Invoke and CancelInvoke strings.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public float speed;

	public Animator	mySpriteAnimation;

	/// <summary>
	/// Delay in seconds that BITE_NOW waits before running KagatinUlet.
	/// </summary>
	public float biteSecRepititions = 0.5f;

	/// <summary>
	/// Amount passed to Manager.minusLifeMommyD on each bite that lands in MINUS_LIFE_PLAYER.
	/// </summary>
	public float biteDamage = 0.1f;

	/// <summary>
	/// Current hit points. Awake copies the Inspector value into origLife, and reset restores it
	/// from there, except for girl zombies on early stages, which get 8.
	/// </summary>
	public float life;

	float origLife;

	public Animator headAnim;

	public GameObject bloodPnt;

	public Animator headSplash;

	public GameObject eye;

	public GameObject headPoint;

	public GameObject bombedZombyPoint;

	/// <summary>
	/// Copied from the object name in Start; genBombedZombyPhysics prefixes it with "bomb_" to pick
	/// a pool type, so enemyThief spawns "bomb_enemyThief".
	/// </summary>
	string bombZombyName;

	Transform myTransform;

	public bool isAttacking;

	public GameObject policeShield;

	public string kindOfEnemy;

	string deadNameAnim;

	string attackNameAnim;

	string walkNameAnim;

	public bool isAdictEnemy;

	bool isPoliceEnemy;

	bool isKiller; 

	public GameObject gulatGmObj;

	public bool isDead;

	Renderer myRender;

	/// <summary>
	/// True from reset until tanggalFreshness runs 0.1 s later; while it is true, minusLife and
	/// gotoAnimationGrenade ignore hits.
	/// </summary>
	public bool wagMunaIHitKcFreshPa = true;

	/// <summary>
	/// Negative drift per physics step, between -0.25 and -0.15, or fixed at -0.33 for
	/// isAdictEnemy. FixedUpdate uses it for the shared ground scroll and, as an absolute value
	/// times 0.1, for forward creep while the ground is stopped.
	/// </summary>
	float speedOnTalikod;

	/// <summary>
	/// The sign of x encodes facing: sugod and gotoAnimationAttack set -origScale.x, while reset
	/// and poolMe restore the original or positive value.
	/// </summary>
	public Vector2 origScale;

	public bool hasRotateOnDeath;

	public float distanceToPlayer;

	public bool isGirlZomby;

	public bool isFatZomby;

	bool isGulat = false;

	/// <summary>
	/// Counts toggleGulat ticks so the flashing stops on its own.
	/// </summary>
	int cnt;

	/// <summary>
	/// Set by activateAlert. It blocks repeat alerts and several voice lines until reset clears it.
	/// </summary>
	bool gatcha;

	Vector2 playerPos;

	/// <summary>
	/// Set by sugod; from then on FixedUpdate moves the enemy by speed each step unless it is
	/// attacking.
	/// </summary>
	bool sugodMgaKapatid;

	public bool isNaGranadaNa;

	/// <summary>
	/// True while overlapping the MommyD trigger; MINUS_LIFE_PLAYER applies damage only then.
	/// </summary>
	public bool ON_BITING_ZONE;

	public bool isWalkingOnAttack;


	/// <summary>
	/// Armor for police enemies, set to 25 on reset; minusLife drains it before life is touched.
	/// </summary>
	public float policeArmorVal;

	/// <summary>
	/// Survivors at or left of this x can be bitten, and survivorRadar alerts an enemy only at x 11
	/// or less, which is this value plus 2.5.
	/// </summary>
	float noKagatOfSurvivorOnX = 8.5f;

	bool nakagatNaNgSurvivor;

	bool nagPalitNa;

	/// <summary>
	/// True during palitZomby's grow-in until doneTransform runs 0.33 s later; FixedUpdate skips
	/// all movement and minusLife ignores hits.
	/// </summary>
	bool isCurrentlyTransforming;

	/// <summary>
	/// While true, minusLife and gotoAnimationGrenade ignore the enemy;
	/// nakapasokNaNgTrenGalingLabas clears it 0.45 s after each reset.
	/// </summary>
	public bool isGalingSaLabasNgTrain;

	bool isIdle;

	/// <summary>
	/// Knockback flag: FixedUpdate pushes the enemy back by 3.3 times speed each step until
	/// resetCurentHitByBat clears it.
	/// </summary>
	bool currentlyHitByBaseballBat;


	void Start () {

		myTransform = transform;	

		// The object name selects the animation state names and role flags. Any other name leaves
		// the three animation names unset, and the killer also counts as fat, so its death stays
		// silent.
		switch ( gameObject.name ) {

		case "enemyKiller":
			walkNameAnim = "killerWalk";
			deadNameAnim = "killerDead";
			attackNameAnim = "killerAttack";
			isKiller = true;
			isFatZomby = true;
			break;

		case "enemyThief":
			walkNameAnim = "thiefWalk";
			deadNameAnim = "thiefDead";
			attackNameAnim = "thiefAttak";
			
			break;

		case "enemyAdict":
			walkNameAnim = "adictWalk";
			deadNameAnim = "adictDead";
			attackNameAnim = "adictAttack";
			break;

		case "enemyGirl":

			walkNameAnim = "zombieGirlWalk";
			deadNameAnim = "zombieGirlDead";
			attackNameAnim = "zombieGirlAttack";
			isGirlZomby = true;
			break;

		case "enemyPolice":
			walkNameAnim = "policeWalk";
			deadNameAnim = "policeDead";
			attackNameAnim = "policeAttack";
			isPoliceEnemy = true;
			break;

		}

		bombZombyName = gameObject.name;
	}

	/// <summary>
	/// Unity runs Awake before OnEnable, so origLife and origScale are captured before the first
	/// reset reads them.
	/// </summary>
	void Awake () {

		origLife = life;

		origScale.x = transform.localScale.x;
		origScale.y = transform.localScale.y;
	}

	/// <summary>
	/// Plays the notice sound unless SON_IS_CALLING, flashes gulatGmObj, and queues angrySound 0.77
	/// s later.
	/// </summary>
	public void gulatNow (  ) {

		if ( isDead )
			return;

		if ( !GameVars.instance.SON_IS_CALLING ) {
			soundGulat ();
		}

		// An addict's eye appears only here, after an alert, because showEye refuses addicts until
		// gatcha is set, and activateAlert sets gatcha before calling this method.
		if ( isAdictEnemy && gatcha && GameVars.instance.ON_THE_SUBWAY && !SubwayManager.instance.isFlasingGun && !GameVars.instance.isNightVisionOn ) {
			showEye ();
		}

		
		// Ticks every 0.15 s. Starting from hidden, six ticks show and hide the indicator three
		// times and end with it hidden, about 0.9 s in all.
		InvokeRepeating ( "toggleGulat" , 0.15f , 0.15f );
		Invoke ( "angrySound" , 0.77f );
		
	}


	void soundGulat () {

		SoundSystem.instance.playAudioClip ( SoundSystem.instance.sound_enemyNotice , 1f , false );

	}

	public void angrySound ( ) {

		
		if ( isDead ) 
			return;

	// While the doors are open the enemy stays silent; later branches pick a voice line by game
	// mode, crowding and enemy kind.
	if ( Station.instance.DOOR_IS_OPEN ) {

	}

	else if ( GameVars.instance.SON_IS_CALLING ) {


			// With four or more tagged enemies, a random draw chooses between the crowding line
			// and the generic one.
			GameObject[] enemies = GameObject.FindGameObjectsWithTag ( "enemy" );

			if ( enemies.Length >= 4 ) {

				if ( lorravelTools.randomInt(1,3) == 1 ) {
					SoundZombyManager.instance.playWagKangManulakMasikipNaNga ();
				} else {
					SoundZombyManager.instance.playAnoUnSound ( 1f );
				}

				
			} else {
				SoundZombyManager.instance.playAnoUnSound ( 1f );
			}

			
		} else if ( !isGirlZomby ) {


			if ( isFatZomby ) {
				SoundZombyManager.instance.playMasikipFat ();
			} else {
					SoundZombyManager.instance.playMasikipOrSisingitPa ();
			}

		}

		else {

			// Girl zombies speak here only from stage 7 on.
			if ( Station.instance.stage_num >= 7 ) {
				SoundZombyManager.instance.playGirlBruha ( );
			}
			

		}

	}

	public void toggleGulat () {

		if ( isDead ) {
			gulatGmObj.SetActive ( false );
			return;
		}

		if ( isGulat ) {
			gulatGmObj.SetActive ( false );
			isGulat = false;
		}  else {

			if ( GameVars.instance.isGameOver == false )
				gulatGmObj.SetActive ( true );

			isGulat = true;
		}

		// The call that sees cnt at 5 hides the indicator and cancels the repeat. cnt then
		// increments to 1, and reset sets it back to 0.
		if ( cnt >= 5 ) {
			cnt = 0;
			CancelInvoke ( "toggleGulat" );
			
		}
		cnt++;

	}

	void OnEnable () {
		
		reset(); 
		
	} 
	
	/// <summary>
	/// Pending Invokes outlive deactivation, so all but resetColor are cancelled here to keep stale
	/// timers from firing after the enemy is pooled and reused.
	/// </summary>
	void OnDisable () {
		
        CancelInvoke ( "playSoundWagManulak" ); 

		CancelInvoke ( "gotoAnimationAttack" ); 
		CancelInvoke ( "resetCurentHitByBat" );
		CancelInvoke ( "toggleGulat" );
		CancelInvoke ( "sugod" );
		CancelInvoke ( "playTheTagalSound" );
		CancelInvoke ( "attackWalk" );
		CancelInvoke ( "doneTransform" );
		CancelInvoke ( "KagatinUlet" );
		CancelInvoke ( "resetCurentHitByBat" );
		CancelInvoke ( "tanggalFreshness" );
		CancelInvoke ( "nakapasokNaNgTrenGalingLabas" );
		CancelInvoke ( "playSoundWagManulak" );
		CancelInvoke ( "angrySound" );
		
	}

	
	void FixedUpdate () {

		// Dead bodies keep drifting left at -0.33 with the ground until the ground stops.
		if ( isDead && !GameVars.instance.stopGroundSpeed ) {

			GameVars.instance.globalMoveX ( myTransform , -0.33f );

		}

		if ( isDead || isCurrentlyTransforming )
			return;

		// When the ground is stopped, enemies that are not charging and not addicts creep forward;
		// with speedOnTalikod of -0.2 that is 0.02 per step.
		if ( GameVars.instance.stopGroundSpeed && isAdictEnemy == false && sugodMgaKapatid == false && !isDead ) {

			lorravelTools.moveGameObjectX ( gameObject , Mathf.Abs ( speedOnTalikod * 0.1f ) );
		
		}


		if ( sugodMgaKapatid && !isDead && !isAttacking ) {

			lorravelTools.moveGameObjectX ( gameObject , speed );
			
		}

		// During an attack walk outside the bite zone, the enemy closes in at speed scaled by
		// ATTACK_ENEMY_SPEED.
		if ( isAttacking && !ON_BITING_ZONE && isWalkingOnAttack )  {

			lorravelTools.moveGameObjectX ( gameObject , speed * GameVars.instance.ATTACK_ENEMY_SPEED	 );
		}
		
		if ( currentlyHitByBaseballBat ) {

			lorravelTools.moveGameObjectX ( gameObject , -( speed * 3.3f ) );

		}
		
		// The shared ground scroll applies only while the ground moves and the enemy is not
		// attacking.
		if ( GameVars.instance.stopGroundSpeed || isAttacking ) 
			return;
		

		GameVars.instance.globalMoveX ( myTransform , speedOnTalikod );
	}

	void Update () {

		// Past x -12 the enemy is off screen and goes back to the pool.
		if ( myTransform.position.x <= -12f ) {

			poolMe ();

		}

		if ( myTransform.position.x >= 17f ) {
			lorravelTools.setTransformX ( myTransform , 17f );
		}

		// Distance is measured to a point 7 units left of the player; with the player at x 0, that
		// point is at x -7.
		playerPos = new Vector2 ( GameVars.instance.duterte.gameObject.transform.position.x - 7 , GameVars.instance.duterte.gameObject.transform.position.y  );
		distanceToPlayer	= Vector2.Distance ( playerPos , myTransform.position );

		// The alert radius is 7 on the subway and 12 elsewhere, and each enemy raises it only once
		// per life.
		if ( !gatcha ) {

			if ( GameVars.instance.ON_THE_SUBWAY ) {

				if ( distanceToPlayer <= 7 ) {

					activateAlert ();
				}
				

			} else if ( distanceToPlayer <= 12f ) {

				activateAlert ();

			}

		}



		
		
	}

	public void activateAlert () {

		if ( gatcha || sugodMgaKapatid )
			return;

		// sugod follows after 0.1 s with the doors open and after 0.77 s otherwise, giving time
		// for the alert flash.
		if ( Station.instance.DOOR_IS_OPEN  ) {
			Invoke ( "sugod" , 0.1f );

		}
		else {
			Invoke ( "sugod" , 0.77f );
		}
		

		gatcha = true;
		gulatNow ( );

		
	}

	void sugod ( ) { 

		if ( isDead || sugodMgaKapatid || !gameObject.activeSelf ) 
			return;

		if ( GameVars.instance.isGameOver == true )
			return;
		
		isAttacking = false;
		sugodMgaKapatid = true;
		// Faces the enemy the opposite way to its spawn scale. The sugodMgaKapatid guard above
		// makes the several Invoke("sugod") paths harmless when they overlap.
		lorravelTools.setScaleX ( gameObject , origScale.x * -1 );

		gotoAnimationWalk ( );

		
	}

	// controlling animation;

	public void BITE_NOW () {

		// EnemyAnimation.biteAgain is the public relay into this method. Each call schedules one
		// more KagatinUlet cycle.
		if ( isDead || !gameObject.activeSelf ) 
			return;

		// KagatinUlet either replays the attack or, out of range, switches back to walking.
		Invoke ( "KagatinUlet" , biteSecRepititions );
	}


	/// <summary>
	/// Relayed by EnemyAnimation.minusLfeOnBite; no damage is dealt if the target has left the bite
	/// zone.
	/// </summary>
	public void MINUS_LIFE_PLAYER () {

		if ( !ON_BITING_ZONE || GameVars.instance.isGameOver )
			return;

		Manager.instance.minusLifeMommyD ( biteDamage );

		SoundZombyManager.instance.playBiteSound ( 1f );

		generateBlood ( );
	}

	void generateBlood () {


		if ( GameVars.instance.isGameOver )
			return;
	
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ( "enemy" );

		// With 15 or more enemies, spawns stop while 7 or more blood objects exist. randomInt sits
		// in the loop condition, so the bound is redrawn on each iteration.
		if ( enemies.Length >= 15 ) {

			for ( int i = 0 ; i <= lorravelTools.randomInt ( 4 , 7 ) ; i++ ) {
				GameObject[] blood = GameObject.FindGameObjectsWithTag ( "blood" );
				if ( blood.Length < 7 ) {
					ObjectPool.instance.GetObjectForType ("blood", true , new Vector2 ( bloodPnt.transform.position.x , bloodPnt.transform.position.y ) , 1 , false , false , false );		
				}
			}


			return;
		}

		// In a lighter scene, the cap rises to 12 blood objects.
		for ( int i = 0 ; i <= lorravelTools.randomInt ( 7 , 12 ) ; i++ ) {
			GameObject[] blood = GameObject.FindGameObjectsWithTag ( "blood" );
			if ( blood.Length < 12 ) {
				ObjectPool.instance.GetObjectForType ("blood", true , new Vector2 ( bloodPnt.transform.position.x , bloodPnt.transform.position.y ) , 1 , false , false , false );		
			}
		}

	}

	void generateBloodHeadshot () {


		if ( GameVars.instance.isGameOver )
			return;
		
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ( "enemy" );

		if ( enemies.Length >= 15 ) {

			for ( int i = 0 ; i <= lorravelTools.randomInt ( 4 , 7 ) ; i++ ) {
				GameObject[] blood = GameObject.FindGameObjectsWithTag ( "blood" );
				if ( blood.Length < 7 ) {
					ObjectPool.instance.GetObjectForType ("blood", true , new Vector2 ( bloodPnt.transform.position.x , bloodPnt.transform.position.y ) , 1 , false , false , false );		
				}
			}


			return;
		}

		// Spawns bloodHead at headPoint, but the cap counts objects tagged "blood".
		for ( int i = 0 ; i <= lorravelTools.randomInt ( 12 , 17 ) ; i++ ) {
			GameObject[] blood = GameObject.FindGameObjectsWithTag ( "blood" );
			if ( blood.Length < 17 ) {
				ObjectPool.instance.GetObjectForType ("bloodHead", true , new Vector2 ( headPoint.transform.position.x , headPoint.transform.position.y ) , 1 , false , false , false );		
			}
		}
	}

	void KagatinUlet () {

		if ( !gameObject.activeSelf ) {
			CancelInvoke ( "KagatinUlet" );
			return;
		}

		if ( isDead ) 
			return;


		// Out of range, walking resumes after a random 0.33 to 0.72 s; in range, the sprite object
		// is cycled off and on before the attack clip replays.
		if ( !(ON_BITING_ZONE ) ) {

			Invoke ( "attackWalk" , lorravelTools.randomDecimal ( 0.33f , 0.72f ) ); 

		} else {

			mySpriteAnimation.gameObject.SetActive ( false );
			mySpriteAnimation.gameObject.SetActive ( true );
			mySpriteAnimation.Play ( attackNameAnim );
		}

	}

	void attackWalk () {

		if ( !gameObject.activeSelf ) {
			CancelInvoke ( "attackWalk" );
			return;
		}

		if ( isDead ) 
			return;

		// Lets FixedUpdate move the enemy toward the target while out of the bite zone.
		isWalkingOnAttack = true;

		mySpriteAnimation.Play ( walkNameAnim );
	}

	
	void gotoAnimationAttack () {

		if ( isDead || !gameObject.activeSelf )
			return;


		// Turns to face the target only if the enemy has not already turned through sugod.
		if ( !sugodMgaKapatid )
			lorravelTools.setScaleX ( gameObject , origScale.x * -1 );

		// A police enemy's shield drops on its first attack.
		laglagUngPoliceShield();
		mySpriteAnimation.Play ( attackNameAnim );
		isAttacking = true;
	
	}

	

	/// <summary>
	/// Entering the bite zone starts the attack once. The ON_BITING_ZONE guard stops repeat
	/// triggers from restarting it.
	/// </summary>
	void OnTriggerEnter2D ( Collider2D collider ) {
		
		if ( collider.gameObject.name == "MommyD" && !ON_BITING_ZONE ) {

			gotoAnimationAttack ();
			ON_BITING_ZONE = true;
		}

		// Touching a mine makes the mine explode.
		if ( collider.gameObject.name == "mineBomb" ) {

			collider.gameObject.GetComponent<MineBomb>().genExplotion();
		}


		// An explosion kills the enemy through the grenade path once per life.
		if ( collider.gameObject.name == "explotion" && !isNaGranadaNa ) {

			gotoAnimationGrenade();

		}
	}

	void OnTriggerStay2D ( Collider2D collider ) {
		
		if ( collider.gameObject.name == "Survivor" && !nakagatNaNgSurvivor &&  !collider.gameObject.GetComponent<Survivor>().isGeted ) {

			// Each enemy converts at most one survivor per life, and only a survivor at x 8.5 or
			// less that is not isGeted.
			if ( collider.gameObject.transform.position.x <= noKagatOfSurvivorOnX ) {

				SoundZombyManager.instance.playSisingitPa ();

				GameObject[] enemies = GameObject.FindGameObjectsWithTag ( "enemy" );
				GameObject[] survivors = GameObject.FindGameObjectsWithTag ( "survivor" );

				// Blood appears only when the scene is light: 10 or fewer enemies and 7 or fewer
				// survivors.
				if ( enemies.Length <= 10 && survivors.Length <= 7 ) {

					generateBlood ( );
				}

				
				gotoAnimationAttack ();
				// After a 1 s bite, sugod makes the enemy resume its advance.
				Invoke ( "sugod" , 1f );
				collider.gameObject.GetComponent<Survivor>().TURN_TO_ZOMBY();
				nakagatNaNgSurvivor = true;

				

			}

			}

		// A survivor's radar alerts nearby enemies that have not been alerted yet.
		if ( collider.gameObject.tag == "survivorRadar" && !gatcha ) {

			if ( gameObject.transform.position.x <= noKagatOfSurvivorOnX + 2.5f ) {
				activateAlert ();
			}
				
			}
		
	}

	void OnTriggerExit2D ( Collider2D collider ) {

		if ( isDead )
			return;

		if ( collider.gameObject.name == "MommyD" ) {

			// Leaving the zone cancels the pending bite and resumes walking after a random 0.33 to
			// 0.55 s.
			ON_BITING_ZONE = false;
			isWalkingOnAttack = false;
			CancelInvoke ( "KagatinUlet" );
			Invoke ( "attackWalk" , lorravelTools.randomDecimal ( 0.33f , 0.55f ) );
		} 
	}



	/// <summary>
	/// One-shot per life: shrinks the enemy to zero scale, starts the advance, and tweens back to
	/// flipped full size with an elastic ease.
	/// </summary>
	public void palitZomby () {

		if ( nagPalitNa  || isDead || !gameObject.activeSelf ) 
			return;


		isCurrentlyTransforming = true;
		nagPalitNa = true;

		lorravelTools.setScaleXY ( gameObject , 0 , 0 );
		sugod ();

		lorravelTools.tweenScale ( gameObject , 0.55f , origScale.x * -1, origScale.y , 0.1f , "elastic" , true );

		// Movement and damage stay blocked until doneTransform clears the flag 0.33 s later.
		Invoke ( "doneTransform" , 0.33f );

	}

	void doneTransform () {

		if ( !gameObject.activeSelf ) {
			CancelInvoke ( "doneTransform" );
			return; 
		}


		isCurrentlyTransforming = false;
	}

	void setDefaultColor () {

		lorravelTools.changeGameObjectColor ( mySpriteAnimation.gameObject , Color.white );
		

	}

	/// <summary>
	/// Reinitializes every flag and timer for reuse from the pool; OnEnable calls this method each
	/// time the enemy is reactivated.
	/// </summary>
	public void reset (  ) {

		wagMunaIHitKcFreshPa = true;
		isDead = false;

		// On the subway, non-addicts show their eye unless the gun is flashing or night vision is
		// on.
		if ( !isAdictEnemy && GameVars.instance.ON_THE_SUBWAY && !SubwayManager.instance.isFlasingGun && !GameVars.instance.isNightVisionOn ) {
			showEye ();
		} else {
			hideEye ();
		}

		currentlyHitByBaseballBat = false;
		CancelInvoke ( "sugod" );
		// Incremented on every reset and decremented in both death paths, so enemyCount tracks
		// live enemies.
		GameVars.instance.enemyCount++;
		isAttacking = false;
		life = origLife;

		// Girl zombies get only 8 life on stage 2 or earlier while the best station reached is 1
		// or less.
		if ( isGirlZomby && Station.instance.stage_num <= 2	&& GameVars.instance.overAllBestStation <= 1 ) {
			life = 8 ;
		}

		
		ON_BITING_ZONE = false;
		isWalkingOnAttack = false;


		gulatGmObj.SetActive ( false );

		nagPalitNa  = false;
		nakagatNaNgSurvivor = false;
		isCurrentlyTransforming = false;

		// Addicts stand idle while the doors are closed; everyone else walks.
		if ( isAdictEnemy && !Station.instance.DOOR_IS_OPEN ) {
			gotoAnimationIdleAdict ();
			
		} else {
			gotoAnimationWalk ();
		}

		// This draw is repeated 0.1 s later in tanggalFreshness.
		speedOnTalikod = lorravelTools.randomDecimal ( -0.15f , -0.25f );
		

		if ( isAdictEnemy ) {
			speedOnTalikod = -0.33f;
		}

		

		if ( isPoliceEnemy ) {
			policeShield.SetActive ( false );
			policeShield.SetActive ( true );

			// Cycling the shield object off and on restores it after a previous drop.
			policeArmorVal = 25f;
		}
		
		headAnim.gameObject.SetActive ( false );
		headSplash.gameObject.SetActive ( false );
		lorravelTools.disableEnableColliders2D ( true , gameObject );
		// Spawns off screen to the right at x 12 to 18, with y between 2.06 and 2.1 once the 0.2
		// offset is added.
		lorravelTools.setGameObjectX ( gameObject , lorravelTools.randomDecimal ( 12f  , 18f ) , false );
		lorravelTools.setGameObjectY ( gameObject , lorravelTools.randomDecimal ( 1.86f  , 1.9f ) + 0.2f , false );

		isGalingSaLabasNgTrain = false;
		cnt = 0;
		isGulat = false;
		mySpriteAnimation.gameObject.SetActive ( true );

		isNaGranadaNa = false;
		gatcha = false;
		sugodMgaKapatid = false;

		isIdle = false;
		
		lorravelTools.resetRotationToZero ( mySpriteAnimation.gameObject);

		// While SON_IS_CALLING, a new enemy alerts and charges at once.
		if ( GameVars.instance.SON_IS_CALLING ) {

			activateAlert ();
		}

		lorravelTools.setScaleX ( gameObject , origScale.x );

		// Cancelling first keeps a single pending timer for each method when reset repeats.
		CancelInvoke ( "tanggalFreshness" );
		CancelInvoke ( "nakapasokNaNgTrenGalingLabas" );
		Invoke ( "tanggalFreshness" , 0.1f );
	 	Invoke ( "nakapasokNaNgTrenGalingLabas" , 0.45f );

		// Checks 2.33 s after spawn whether the car is crowded enough for the crowding line.
		Invoke ( "playSoundWagManulak" , 2.33f );

	}

	public void playSoundWagManulak () {

		if ( isDead || !gameObject.activeSelf || gatcha || Station.instance.DOOR_IS_OPEN )
			return;

		GameObject[] enemies = GameObject.FindGameObjectsWithTag ( "enemy" );

		bool adaangNagKalatNaUnder4 = false;

		// The flag is set if any tagged enemy stands at x 4.33 or more.
		for ( var i = 0 ; i <= enemies.Length - 1 ; i ++  ) {
			if ( enemies[i].transform.position.x >= 4.33f ) {
				adaangNagKalatNaUnder4 = true;
			}
		}

		// The crowding line plays only with 17 or 18 or more enemies, depending on the random
		// draw, and at least one enemy at x 4.33 or more.
		if ( enemies.Length >= lorravelTools.randomInt( 17 , 18 ) && adaangNagKalatNaUnder4 ) {
			SoundZombyManager.instance.playWagKangManulakMasikipNaNga ( );
		}
	
	}

	public void playSoundAngTagalPaNgNextStation ( ) {

		if ( isDead  )
			return;

		// A random delay of 0.12 to 1 s staggers the line across enemies.
		Invoke ( "playTheTagalSound" , lorravelTools.randomDecimal ( 0.12f , 1 ) );

	}

	/// <summary>
	/// Skipped for enemies that are alerted, dead, inactive or at x 10 or more; girl zombies never
	/// speak it.
	/// </summary>
	void playTheTagalSound () {

		if ( !gameObject.activeSelf || isDead || gatcha || transform.position.x >= 10 ) {
			CancelInvoke ( "playTheTagalSound" );
			return;
		}


		if ( !isGirlZomby )
			SoundZombyManager.instance.playAngTagalPaNgNextStation ( );

	}

	void nakapasokNaNgTrenGalingLabas () {

		isGalingSaLabasNgTrain = false;
	}

	void tanggalFreshness () {

		nagPalitNa  = false;
		isAttacking = false;
		currentlyHitByBaseballBat = false;
		isCurrentlyTransforming = false;
		
		ON_BITING_ZONE = false;
		isWalkingOnAttack = false;
		speedOnTalikod = lorravelTools.randomDecimal ( -0.15f , -0.25f );
		

		if ( isAdictEnemy ) {
			speedOnTalikod = -0.33f;
		}

		wagMunaIHitKcFreshPa = false;
	}

	/// <summary>
	/// Resets the walk animation and a positive facing scale before handing the object back to
	/// ObjectPool.
	/// </summary>
	public void poolMe () {

		mySpriteAnimation.Play ( walkNameAnim  );
		CancelInvoke ( "sugod" );
		lorravelTools.setScaleX ( gameObject , Mathf.Abs ( origScale.x ) );
		ObjectPool.instance.PoolObject ( gameObject ); 

		
	}


	/// <summary>
	/// Runs once per shield: sets the armor to 0, hides the worn shield and spawns a loose
	/// policeShield at its position.
	/// </summary>
	void laglagUngPoliceShield ( ) {

		if ( !isPoliceEnemy)
			return;

		if ( !policeShield.activeSelf )
			return;

		policeArmorVal = 0;
		policeShield.SetActive ( false );
		ObjectPool.instance.GetObjectForType ("policeShield", true , new Vector3 ( policeShield.transform.position.x , policeShield.transform.position.y , 0f ) , 1 , false , false , false );		
	}


	/// <summary>
	/// bulletPnt is read only when isBullet is true and life has reached zero.
	/// </summary>
	public void minusLife ( bool isBullet , GameObject bulletPnt = null ) {

		// Hits are ignored while transforming, during the fresh-spawn window, or while
		// isGalingSaLabasNgTrain is set.
		if ( isCurrentlyTransforming || wagMunaIHitKcFreshPa || isGalingSaLabasNgTrain ) 
			return;

		float dam = GameVars.instance.weaponDamage;

		// The bat uses weapons[0].damage instead of the current weapon's damage.
		if ( GameVars.instance.currentlyOnBat ) {
			dam = WeaponProperties.instance.weapons[0].damage ;
		}

		// Armor absorbs the whole hit, and any excess is not carried into life: at 25 armor and 10
		// damage, the third hit leaves -5, drops the shield and sets armor to 0.
		if ( policeArmorVal >= 1f && isPoliceEnemy  ) {

			policeArmorVal -= dam;
			SoundSystem.instance.playAudioClip ( SoundSystem.instance.metalHit , 1f , false );

                if ( policeArmorVal <= 0f ) {
                    laglagUngPoliceShield();
					policeArmorVal = 0;
				}
        } else {
			life -= dam;
		}

		if ( !gatcha )
			activateAlert ();

		// A charging enemy is nudged forward by 0.12 to 0.33 on each hit.
		if ( !isAttacking && sugodMgaKapatid ) {
			lorravelTools.moveGameObjectX ( gameObject , lorravelTools.randomDecimal( 0.12f , 0.33f )   );
		}

		SoundSystem.instance.playRandomHit ();

		if ( life <= 0 ) {

			if ( isBullet ) {

				// A lethal bullet at or above headPoint becomes a headshot on a random draw.
				if ( bulletPnt.transform.position.y >= headPoint.transform.position.y  && lorravelTools.randomInt ( 1 , 2 ) == 1 ) {

					
					gotoAnimationDead ( true );

				} else {
					

				gotoAnimationDead ( false );

				}
			}

			else { 

			gotoAnimationDead ( false );

			}
			
		}

		// Flashes the sprite red; resetColor restores white 0.072 s later.
		mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.white;
		mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.red;

		 Invoke ( "resetColor" , 0.072f ); 

	}

	void resetColor () {
			mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.white;
	}

	void gotoAnimationIdleAdict () {
		isIdle = true;
		mySpriteAnimation.Play ( "idle" );
	}


	/// <summary>
	/// Kills the enemy without a death animation: counts the kill, spawns the bomb physics object
	/// and pools the enemy at once.
	/// </summary>
	void gotoAnimationGrenade () {

		if ( isCurrentlyTransforming || wagMunaIHitKcFreshPa || isGalingSaLabasNgTrain )
			return;
	
			Manager.instance.comboChecker ();
			isDead = true;
			GameVars.instance.kills++;
			GameVars.instance.enemyCount--;

			if ( isKiller ) {
				GameVars.instance.killerIsAlive = false;
			}

			SoundSystem.instance.playRandomDuterteSound ( false );

			genBombedZombyPhysics ();
			poolMe ();

			// Set after poolMe, so a second explosion trigger does not repeat the kill until
			// reset.
			isNaGranadaNa = true;
	}

	void gotoAnimationDead ( bool isHeadshot ) {

		// The guard stops a second lethal hit from counting the same kill twice.
		if ( isDead == true )
			return;

		GameVars.instance.enemyCount--;
		hideEye ();
		isDead = true;
		mySpriteAnimation.Play ( deadNameAnim );

		if ( hasRotateOnDeath )
			lorravelTools.rotate2d( -90 , mySpriteAnimation.gameObject );

		Manager.instance.comboChecker ();

		// Any kill left of x 4.8 counts as a headshot unless the player is mid-bat swing.
		if ( myTransform.position.x < 4.8f && !GameVars.instance.duterte.isBattingOnAction ) { 
			isHeadshot = true; 
		}



		// The headshot sound drops to 0.33 volume while the station voice line is playing.
		if ( isHeadshot ) {

			if ( SoundZombyManager.instance.nagsasalitaAngGirlStation ) {
				SoundSystem.instance.playAudioClip ( SoundSystem.instance.soundHeadShot , 0.33f , false );
			} else {
				SoundSystem.instance.playAudioClip ( SoundSystem.instance.soundHeadShot , 1f , false );	
			}
			

			headSplash.gameObject.SetActive ( true );
			GameVars.instance.st_headshots++;

			generateBloodHeadshot ();

			Manager.instance.headShotChecker ();
		} else {
			headAnim.gameObject.SetActive ( true );
		}



		GameVars.instance.kills++;

		if ( isKiller ) {
			GameVars.instance.killerIsAlive = false;
		}

		// Death voices play only while the doors are closed. Fat enemies stay silent, and a death
		// in the bite zone plays its own line.
		if ( Station.instance.DOOR_IS_OPEN == false ) {

		if ( !isGirlZomby ) {

			if ( !isFatZomby ) {

				if ( ON_BITING_ZONE ) {
					SoundZombyManager.instance.playArayKoSound ( );
				} else {
						if ( lorravelTools.randomInt ( 1 , 2 ) == 1 )
					SoundZombyManager.instance.playDeadSound ( );
				}
				

			}

			} else {

				if ( lorravelTools.randomInt ( 1 , 2 ) == 1 )
				SoundZombyManager.instance.playGirldDead ( );
			}
		}

		
		// With colliders off, the corpse no longer fires triggers while it drifts away.
		lorravelTools.disableEnableColliders2D ( false , gameObject );
	}

	public void hideEye () {
		eye.SetActive ( false );
	}

	public void showEye () {

		if ( isDead )
			return;

		// An addict's eye stays hidden until the addict has been alerted.
		if ( isAdictEnemy && !gatcha )
			return; 

		eye.SetActive (  true );
	}

	public void ON_SUBWAY () {
		
		if ( !GameVars.instance.isNightVisionOn )
			showEye();
	}

	/// <summary>
	/// The pool type comes from the object name captured in Start.
	/// </summary>
	public void genBombedZombyPhysics () {

		ObjectPool.instance.GetObjectForType ("bomb_" + bombZombyName , true , new Vector2 ( bombedZombyPoint.transform.position.x , bombedZombyPoint.transform.position.y ) , 1 , false , false , false );		

	}

	
	/// <summary>
	/// Each bat hit opens a short window during which further bat hits are ignored and FixedUpdate
	/// applies knockback.
	/// </summary>
	public void baseBallBatHit () {

		if ( currentlyHitByBaseballBat || isDead )
			return;

		currentlyHitByBaseballBat = true;

		// Character kind 2 adds an extra knock of 0.55 to 1.72 units.
		if ( CharacterManager.instance.CHAR_KIND == 2 )
			lorravelTools.moveGameObjectX ( gameObject , lorravelTools.randomDecimal ( 0.55f  , 1.72f ) );

		minusLife ( false );

		Duterte.instance.baseBallHitSound();

		// The window closes after a random 0.072 to 0.17 s.
		Invoke ( "resetCurentHitByBat" , lorravelTools.randomDecimal ( 0.072f , 0.17f  ) );
	}

	void resetCurentHitByBat () {
		currentlyHitByBaseballBat = false;
	}

	void gotoAnimationWalk () {
		
		isIdle = false;
		mySpriteAnimation.Play( walkNameAnim );
	}

	void setIsAttacking() {

	}
	
	/// <summary>
	/// Sets a shared flag that changes every enemy's movement in FixedUpdate.
	/// </summary>
	void stopGround () {
			GameVars.instance.stopGroundSpeed = true;
	}

}
