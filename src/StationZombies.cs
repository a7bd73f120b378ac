/*
 * Spawns a walking enemy on one side of the station and walks it toward the center entrance, where
 * it hands off to a new pooled object of the same kind. OnEnable picks the speed, the side, the
 * kind and the hand-off point, then places and faces the sprite. FixedUpdate moves it each physics
 * step until its x passes the entrance. At that point it requests the pooled object and returns
 * itself to the pool. Both steps read shared singletons: Station for positions and stage, GameVars
 * for the enemy list and game-over flag, Manager for pause.
 */
using UnityEngine;


public class StationZombies : MonoBehaviour {

	public Animator spriteAnim;
	public string kind;
	public string leftOrRight;
	public Vector2 vector2GenCenterEntrance;
	/// <summary>
	/// Signed speed added to x on every physics step. It is negated for the right side, so the
	/// enemy always heads toward the center.
	/// </summary>
	private float randSpeed;
	private bool isGirl=false;

	
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	private bool isFirstTime = true;

	void Start() {
	
	}
	public void OnEnable(){
		//------------------------------------------
		isGirl=false;
		// Example: a roll of 0.15 stays 0.15 on the left side and becomes -0.15 on the right.
		randSpeed=lorravelTools.randomDecimal(0.12f, 0.18f);
		// The hand-off point is jittered by up to 0.15 around the entrance x, so successive
		// arrivals do not stack exactly.
		vector2GenCenterEntrance.x=Station.instance.centerEntrance.transform.position.x+lorravelTools.randomDecimal(-0.15f,0.15f);
		vector2GenCenterEntrance.y=lorravelTools.randomDecimal(1.86f, 1.9f)+1.2f;

		//LEFT OR RIGHT SIDE ---------------------
		if(lorravelTools.randomInt(0, 1)==1){
			leftOrRight="right";
		}else{
			leftOrRight="left";
		}

		//KIND ---------------------
		if(GameVars.instance.ENEMY_ARRAY.Count <= 0){
			// With an empty list, kind, animation and position are not refreshed, so a reused
			// object keeps the values from its previous activation.
			return;
		}
		// Each "generateEnemyX" entry maps to the "enemyX" pool type, which also names the walk
		// animation. An entry not matched here leaves kind unchanged.
		switch(GameVars.instance.ENEMY_ARRAY[lorravelTools.randomInt(0, GameVars.instance.ENEMY_ARRAY.Count-1)]){
			case "generateEnemyThief":
				kind="enemyThief";
				break;
			case "generateEnemyPolice":
				kind="enemyPolice";
				break;
			case "generateEnemyGirl":
				kind="enemyGirl";
				// Girls skip the arrival sound in FixedUpdate.
				isGirl=true;
				break;
			case "generateEnemyKiller":
				kind="enemyKiller";
				break;
			case "generateEnemyAdict":
				kind="enemyAdict";
				break;
		}
		//---------------------
		playWalkAnim();
		//--------------------------------------POSITIONING--------
		float scaleX=gameObject.transform.localScale.x;
		switch(leftOrRight){
			case "left":
				lorravelTools.setScaleX(gameObject, Mathf.Abs(scaleX));
				lorravelTools.setGameObjectXY(gameObject, Station.instance.leftSideGenZomby.transform.position.x, Station.instance.leftSideGenZomby.transform.position.y, false);
				break;
			case "right":
				// Making the x scale negative mirrors the sprite so the right-side spawn faces
				// left.
				lorravelTools.setScaleX(gameObject, Mathf.Abs(scaleX)*-1);
				randSpeed*=-1;
				lorravelTools.setGameObjectXY(gameObject, (Station.instance.rightSideGenZomby.transform.position.x), Station.instance.rightSideGenZomby.transform.position.y, false);
				break;
		}
	}
	private void playWalkAnim(){
		// The animation state name must be "station_" followed by the pool type, for example
		// "station_enemyThief".
		spriteAnim.Play("station_"+kind);
	}



	void  FixedUpdate (){
		// Returning early freezes the enemy in place while the game is paused or over.
		if(!isActiveAndEnabled || GameVars.instance.isGameOver || Manager.instance.gameIsPaused){
			return;
		}
		//--------------------
		if(leftOrRight == "right"){//right--------------
			// Right-side walkers move toward smaller x, so arrival is reaching or passing the
			// entrance from above.
			if(transform.position.x <= Station.instance.centerEntrance.transform.position.x){//kapag nagdugtong na ang battle at ang na isa
				ObjectPool.instance.GetObjectForType(kind, true, new Vector2(vector2GenCenterEntrance.x, vector2GenCenterEntrance.y), 1, false, true, false);
				//--------------------
				if(Station.instance.stage_num <= 5 && !isGirl) {
					SoundZombyManager.instance.playBagongSakay();
				}else{
					//wala bang others
				}
				//---------------
				poolMe();
			}
		}else{//left---------------
			// Left-side walkers move toward larger x, so arrival is reaching or passing the
			// entrance from below.
			if(transform.position.x >= Station.instance.centerEntrance.transform.position.x){//kapag nagdugtong na ang battle at ang na isa
				if(Station.instance.stage_num <= 5 && !isGirl) {
					SoundZombyManager.instance.playBagongSakay();
				}else{
					//wala bang others
				}
				ObjectPool.instance.GetObjectForType(kind, true, new Vector2(vector2GenCenterEntrance.x, vector2GenCenterEntrance.y), 1, false, true, false);
				poolMe();
			}
		}
		lorravelTools.moveGameObjectX(gameObject, randSpeed);
	}
	
	private void poolMe(){
		// Deactivates the object. OnEnable then re-rolls every value when the pool reuses it.
		ObjectPool.instance.PoolObject(gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
