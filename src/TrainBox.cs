/*
 * Runs a train car's station stop, driven by the car's world x position. Each frame `Update`
 * watches for the car entering a 0.25-wide band just below `passX`, then `Invoke` schedules a
 * timed chain: approach sound, `stopOnStation`, door sound and `openDoor`. `openDoor` then
 * schedules either the ending sequence (`dimAll`, `FINSHGAME`) or the close chain (`closeDoor`,
 * then `leaveStation`). `isDoorOpen` and `alreadyPassX` keep each stop from firing twice.
 * `CANCEL_ALL_INVOKE` can stop the chain at any point.
 */
using UnityEngine;

public class TrainBox : MonoBehaviour {
	
	/// <summary>
	/// When true, `Start`, `Update` and `openDoor` return at once, so this car never stops or opens
	/// its doors.
	/// </summary>
	public bool notIncluded=false;
	private float passX;
	public GameObject leftDoor;
	public GameObject rightDoor;
	public GameObject leftPoint;
	public GameObject rightPoint;
	/// <summary>
	/// Overwritten in `openDoor` from the current stage's `secondsOpenDoor` (or 5 at survivor
	/// stations) before any use here.
	/// </summary>
	public float closeDoorSec;
	/// <summary>
	/// True from the arrival trigger until `closeDoor` or `tweenCloseDoor`; while true the trigger
	/// cannot fire again.
	/// </summary>
	private bool isDoorOpen=false;
	private bool alreadyPassX=false;
	/// <summary>
	/// Packs two unrelated values: x is the left door's starting local x, y is the right door's
	/// starting local x.
	/// </summary>
	private Vector2 origPos;
	
	// Use this for initialization
	void Start () {
		if(notIncluded==true){
			return;
		}
		// Captured before any tween moves the doors; `closeDoor` and `tweenCloseDoor` return the
		// doors to these values.
		origPos.x=leftDoor.transform.localPosition.x;
		origPos.y=rightDoor.transform.localPosition.x;
		passX=2.964578f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(notIncluded==true || Manager.instance.gameIsPaused==true 
		 || Station.instance.HIHINTO_MAGREADY==false 
		 || GameVars.instance.isGameOver) 
			return;
		
		if(transform.position.x<passX)
		{
			// With `passX` at 2.964578 the trigger needs x between 2.714578 and 2.964578. It also
			// requires that this stop has not already fired.
			if(transform.position.x>(passX-0.25f)
			&& alreadyPassX==false && isDoorOpen==false){
				SoundSystem.instance.StopAllSounds();
                GameVars.instance.balikSaTunogAngPhoneKapag();
                // At a zombie station the approach sound waits 3.3s instead of 0.33s, and the
                // `PadatingNaSaStation` clip plays immediately.
                if (!Station.instance.eachStationProperties[Station.instance.stage_num].hasZombieStation)
                {
                    Invoke("playTrainApproachingSound", 0.33f);
                }else
                {
                    Invoke("playTrainApproachingSound", 3.3f);
                }

				if(Station.instance.eachStationProperties[Station.instance.stage_num].hasZombieStation){
					SoundSystem.instance.playAudioClip(SoundSystem.instance.PadatingNaSaStation,1f,false);
				}

				// Set before scheduling so later frames still inside the band do not schedule the
				// chain again.
				isDoorOpen=true;
				// Door sound starts at delay+1.105s, just 0.195s before the doors move at
				// delay+1.3s; `stopOnStation` runs at 1.2s regardless of the delay.
				Invoke("openDoor",Station.instance.delayTimeOnStationBeforeDoorOpen+1.3f);
				Invoke("openDoorSound",Station.instance.delayTimeOnStationBeforeDoorOpen+1.105f);
				Invoke("stopOnStation",1.2f);

				malapitNaAngStation();
			}
		}

		// Runs after the trigger check, so the trigger can fire on the same frame this flag first
		// becomes true.
		if(transform.position.x<passX&&alreadyPassX==false){
				alreadyPassX=true;
		}
		// Re-arms the trigger once the car is back at or above x 2.8 with the doors closed.
		if(transform.position.x>=2.8f){
			if(alreadyPassX==true && isDoorOpen==false){
				alreadyPassX=false;
			}
		}
	}

	void elevatorSound(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.doorCloseSound,1f,false);
	}
	void openDoorSound(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.doorOpenSound,2f,false);
	}
	void closeDoorSound(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.doorCloseSound,1.5f,false);
	}
	void playCurrentStatioName(){
		SoundZombyManager.instance.playStationNme();
	}

	/// <summary>
	/// Cancels every name this class schedules with `Invoke`, halting a stop midway; flags and door
	/// positions are left unchanged.
	/// </summary>
	public void CANCEL_ALL_INVOKE(){
		CancelInvoke("openDoor");
        CancelInvoke("stopOnStation");
        CancelInvoke("dimAll");
        CancelInvoke("FINSHGAME");
        CancelInvoke("genNgongo");
        CancelInvoke("restricZombyEnter");
        CancelInvoke("closeDoor");
        CancelInvoke("playTrainApproachingSound");
        CancelInvoke("leaveStation");
        CancelInvoke("elevatorSound");
		CancelInvoke ("playSoundNextStation");
		CancelInvoke ("playCurrentStatioName");
		CancelInvoke ("closeDoorSound");
		CancelInvoke ("openDoorSound");
	}

	public void playTrainApproachingSound(){
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundTrainApproaching,1f,false);
	}
	public void playSoundNextStation(){
		SoundZombyManager.instance.playNEXTStation ();
	}

	/// <summary>
	/// Called at the trigger; the ground stays stopped until `leaveStation` clears
	/// `stopGroundSpeed`.
	/// </summary>
	public void malapitNaAngStation(){
		Station.instance.CURRENTLY_ON_STATION=true;
		Duterte.instance.gotoAnimationIdle();
		GameVars.instance.stopGroundSpeed=true;
	}
	public void stopOnStation(){
        if (GameVars.instance.isGameOver)
            return;
		Station.instance.StopOnStation();
	}
	
	public void openDoor(){
		if(notIncluded==true || GameVars.instance.isGameOver) 
			return;
		Station.instance.DOOR_IS_OPEN=true;
		Station.instance.BAWAL_NA_PUMASOK_ZOMBY=false;
		lorravelTools.tweenPosition(leftDoor,1.2f,leftPoint.transform.localPosition.x,leftPoint.transform.localPosition.y,0f,"bounce",true,true,"none");
		lorravelTools.tweenPosition(rightDoor,1.2f,rightPoint.transform.localPosition.x,rightPoint.transform.localPosition.y,0f,"bounce",true,true,"none");
		// Example: `secondsOpenDoor` 10 gives `genNgongo` at 9.23s, `restricZombyEnter` at 5s,
		// `closeDoor` and its sound at 10s, and next-station audio at 12.33s. At survivor stations
		// the value is 5, so `restricZombyEnter` is scheduled with zero delay.
		closeDoorSec=Station.instance.eachStationProperties[Station.instance.stage_num].secondsOpenDoor;
		if(Station.instance.eachStationProperties[Station.instance.stage_num].hasSurvivorStation){
			closeDoorSec=5f;
			Station.instance.survivorGoInside();
		}

		// The ending station schedules no `closeDoor`, so the doors stay open while the screen
		// fades and the ending shows.
		if(Station.instance.eachStationProperties[Station.instance.stage_num].isEndingStation==true){
			Station.instance.BAWAL_NA_PUMASOK_ZOMBY=true;
			GameVars.instance.IS_FINISH_GAME=true;
			Station.instance.CURRENT_STATION_NUM=Station.instance.stage_num+1;
			Invoke("dimAll",1.2f);
			Invoke("FINSHGAME",3.3f);
            SubwayManager.instance.SUBWAY_FINISH();
		}else{
			Invoke("genNgongo",closeDoorSec-0.77f);
			Invoke("restricZombyEnter",closeDoorSec-5f);
			Invoke("closeDoor",closeDoorSec);
			Invoke ("playSoundNextStation",closeDoorSec+2.33f);
			Invoke("closeDoorSound",closeDoorSec);
		}

		if(Station.instance.eachStationProperties[Station.instance.stage_num].hasZombieStation){
			SoundSystem.instance.playStationMusicLoop();
			
			// Returns every object tagged `bonusWeapon` to its pool, then generates a fresh one.
			if(GameVars.instance.isUsingMainHandgun==true){
				Manager.instance.cancelInvokGenAnotherBonusWeapon();
				GameObject[] bonusWeapons=GameObject.FindGameObjectsWithTag("bonusWeapon");
				for(int p=0;p<=bonusWeapons.Length-1;p++){
					bonusWeapons[p].GetComponent<BonusItem>().balikSaPool();
				}
				GameVars.instance.generateBonusWeapon();
			}
		}

		if(Station.instance.eachStationProperties[Station.instance.stage_num].hasDuckStation){
			Station.instance.generateDuck();
		}
	}

	/// <summary>
	/// `genNgongo`, `dimAll`, `FINSHGAME`, `closeDoor` and `leaveStation` all skip their work once
	/// the game is over.
	/// </summary>
	void genNgongo(){
        if (GameVars.instance.isGameOver)
            return;
		if(Station.instance.eachStationProperties[Station.instance.stage_num].hasSurvivorStation){
			GameVars.instance.generate1ZombieOnStation();
		}
	}
	void dimAll(){
        if (GameVars.instance.isGameOver)
            return;
        Manager.instance.FADE_IN_BLACK(1.33f);
	}
	void FINSHGAME(){
        if (GameVars.instance.isGameOver)
            return;
		Manager.instance.FADE_OUT_BLACK(1.77f);
		GameVars.instance.showEndingScreen();
	}
	void restricZombyEnter(){
		Station.instance.BAWAL_NA_PUMASOK_ZOMBY=true;
	}

	/// <summary>
	/// Clearing `HIHINTO_MAGREADY` makes `Update` return early until `Station` sets it again.
	/// </summary>
	public void closeDoor(){
        if (GameVars.instance.isGameOver)
            return;
		Station.instance.DOOR_IS_OPEN=false;
		Station.instance.HIHINTO_MAGREADY=false;

		SoundSystem.instance.StopAllSounds();
		GameVars.instance.balikSaTunogAngPhoneKapag();
		SoundSystem.instance.playGameplayMusic();
		
		isDoorOpen=false;
		// Only x is restored; each door keeps its current local y.
		lorravelTools.tweenPosition(leftDoor,1.5f,origPos.x,leftDoor.transform.localPosition.y,0f,"bounce",true,true,"none");
		lorravelTools.tweenPosition(rightDoor,1.5f,origPos.y,rightDoor.transform.localPosition.y,0f,"bounce",true,true,"none");
		
		alreadyPassX=false;
		Invoke("leaveStation",3f);
	}
	
	/// <summary>
	/// Snaps the doors straight to their start x without a tween, and skips any door reference that
	/// is missing.
	/// </summary>
	public void tweenCloseDoor(){
        // walang tweening dahil magcacause ng error na di makapasok people sa tren.
        isDoorOpen=false;
        if (this.leftDoor)
            lorravelTools.setGameObjectX(this.leftDoor, origPos.x, true);

        if (this.rightDoor)
            lorravelTools.setGameObjectX(this.rightDoor, origPos.y, true);
	}

	/// <summary>
	/// Chooses the walk animation by whether an injection is in progress, then restores ground
	/// movement.
	/// </summary>
	public void leaveStation(){
        if (GameVars.instance.isGameOver)
            return;
        if (!Duterte.instance.isInjecting)
        {
            Duterte.instance.playWalkAnimation2();
        }else
        {
            Duterte.instance.playWalkAnimationAfterInject();
        }
		GameVars.instance.stopGroundSpeed=false;

		Station.instance.LeaveStation();
	}
}
