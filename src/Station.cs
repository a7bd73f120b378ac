/*
 * Runs the train's stop cycle and its station timers. reset sets the starting state and schedules
 * the first HINTO_SA_STATION. Each stop then goes HINTO_SA_STATION (rolls the station's contents
 * and starts zombie spawning), StopOnStation and apearStation (shows that station's objects), then
 * LeaveStation, which schedules the next stop and its sounds. 2.5 s after leaving, visibleCityBG
 * calls NextStage to advance stage_num and schedule a subway. stage_num indexes
 * eachStationProperties throughout. Timers are started and cancelled by method-name strings, so
 * renaming any invoked method silently breaks its schedule.
 */
using UnityEngine;

/// <summary>
/// THIS SCRIPT has Train's station stops and SOUNDS
/// </summary>

public class Station : MonoBehaviour {

    /// <summary>
    /// When true, generateEnemiesOnStation spawns nothing; reset clears it.
    /// </summary>
    public bool BAWAL_NA_PUMASOK_ZOMBY = true;
    /// <summary>
    /// Duration in seconds of the bgStation slide in apearStation.
    /// </summary>
    public float delayTimeOnStationBeforeDoorOpen = 12.0f;

    /// <summary>
    /// Assigned in Start by FindObjectOfType, so it is null for any caller that runs before this
    /// Start.
    /// </summary>
    public static Station instance;

    //FIRST station to start  sa pag RESET
    public int samp_stagenum;
    /// <summary>
    /// Index into eachStationProperties. reset loads it from samp_stagenum and NextStage adds one.
    /// </summary>
    public int stage_num = 0;

    /// <summary>
    /// UNANG HINTO TO START THE GAME/
    /// </summary>
    public int FIRST_HINTO;

    /// <summary>
    /// current station num
    /// </summary>
    public int CURRENT_STATION_NUM;
    public GameObject STATION_ZOMBIES, STATION_DUCKS, STATION_SURVIVOR;
    /// <summary>
    /// Set true by HINTO_SA_STATION and false by reset; nothing in this class reads it.
    /// </summary>
    public bool HIHINTO_MAGREADY = false; /// tell station to getREady next stop.
    public GameObject bgStation;

    public bool CURRENTLY_ON_STATION = false;
    /// <summary>
    /// Set true 7.2 s after apearStation and cleared by LeaveStation and reset.
    /// </summary>
    public bool trainIsOnStop = false; // si train ag hihnto 

    public TrainBox[] trainBox;
    public GameObject cityBG, BG_train, BG_station;
    public GameObject rightSideGenZomby;
    public GameObject leftSideGenZomby;
    public GameObject centerEntrance;
    /// <summary>
    /// Read here only as the gate in generateEnemiesOnStation; reset clears it.
    /// </summary>
    public bool DOOR_IS_OPEN = false;

    /// <summary>
    /// Indexed by stage_num for the log lines, so it needs at least as many entries as there are
    /// stages reached.
    /// </summary>
    public string[] stationNames;

    /// <summary>
    /// CURRENT LEVEL PROPERTIES for stations
    /// </summary>
    [System.Serializable]
    public class StationLevelProperties
    {
        public string stationName;
        /// <summary>
        /// HINTO_SA_STATION deactivates every entry's billboard before showing the current one, so
        /// every entry needs one assigned.
        /// </summary>
        public GameObject stationNamesBillBoard;

        public float secondsOpenDoor = 25f;

        /// <summary>
        /// Used as both the first delay and the repeat period of generateEnemiesOnStation; a value
        /// of 0 or less turns zombie spawning off for the station.
        /// </summary>
        public float intervalZombyGenOnStation = 1.25f;

        // weaponss
        public string weaponToUnlockName;
        public string weaponToUnlckNme2;

        // zomby spawn
        public bool hasZombieStation = false;
        /// <summary>
        /// Only zombyMaxGenStation is read in this class, as the upper bound of each spawn draw.
        /// </summary>
        public ZombyLevelProperties ZOMBY;

        // paglabas ng ducks sa station
        public int duckCountStation = 5;
        /// <summary>
        /// Toggles STATION_DUCKS in apearStation and can be overwritten by either random roll in
        /// HINTO_SA_STATION.
        /// </summary>
        public bool hasDuckStation = false;
        public bool isEndingStation = false;

        // Survivors
        public bool hasSurvivorStation = false;
        /// <summary>
        /// Each stop rolls duck-only or survivor-only. The result is written into the flags and
        /// stays there.
        /// </summary>
        public bool isSurpriseStation = false; // randomizer towards survivor/duck
        /// <summary>
        /// Rolled after isSurpriseStation and only once overAllBday is at least 1, so it overrides
        /// the surprise roll when both are set.
        /// </summary>
        public bool isRandomSurvivorOrZom = false; // randomizer towards survivor/zomby
        public SurvivorLevelProperties SURVIVOR;

        //subway time options lamang
        public bool hasSubway = false;
        /// <summary>
        /// Read for the station before the current stage_num in CHECK_SUBWAY_OR_PHONE_IF_HAS.
        /// </summary>
        public bool isRandomSubwayApearance = false;
        public int rndSbwayOnUnlockStation;

        /// <summary>
        /// Base delay of the next stop. LeaveStation adds randomInt(-5, 7) to it.
        /// </summary>
        public int timeBeforeNextStopStation = 30;
    }

    /// <summary>
    /// NOTE: SINGLE level properties, multyped by number of lvls
    /// </summary>
    [System.Serializable]
    public class ZombyLevelProperties
    {
        public int prcentZomby1;

        public int prcentFormal;

        public int prcentGirl;

        public int prcentFat;

        public int prcentPolice;

        [Header("NOTE: ZOMBY to ng PREV STATION! hindi ng station nato")]
        public int zombyMaxGenStation = 3;
    }

    /// <summary>
    /// SURVIVOR  spawner
    /// </summary>
    [System.Serializable]
    public class SurvivorLevelProperties
    {

        public int survivorMaxGen = 3;
        /// <summary>
        /// Upper bound of the survivor count in generateSurvivor; the lower bound is derived from
        /// it.
        /// </summary>
        public int survivorMaxGenStation = 3;
        public bool survivorGirl = true;
        public bool survivorFat = true;
        public bool survivorWatchGuy = true;

    }

    /// <summary>
    /// LeaveStation also reads entry stage_num + 1, so the array needs an entry past each stage
    /// that is left.
    /// </summary>
    public StationLevelProperties[] eachStationProperties;

    // Use this for initialization
    void Start()
    {

        // Every class reaches this one through the static instance.
        instance = FindObjectOfType(typeof(Station)) as Station;

    }

    /// <summary>
    /// Rolls the station contents, sets the displayed station number, pools far survivors, swaps
    /// the billboard and restarts the zombie repeater.
    /// </summary>
    public void HINTO_SA_STATION()
    {

        // Past the last entry the stop does nothing at all: no billboard, no flags, no spawning.
        if (stage_num >= eachStationProperties.Length) return;
        // Case 1 gives ducks only and case 2 survivors only. Zombies are always off here.
        if (this.eachStationProperties[stage_num].isSurpriseStation)
        {
            int rnd = lorravelTools.randomInt(1, 2);
            switch (rnd)
            {
                case 1:
                    eachStationProperties[stage_num].hasDuckStation = true;
                    eachStationProperties[stage_num].hasZombieStation = false;
                    eachStationProperties[stage_num].hasSurvivorStation = false;
                    break;
                case 2:
                    eachStationProperties[stage_num].hasDuckStation = false;
                    eachStationProperties[stage_num].hasZombieStation = false;
                    eachStationProperties[stage_num].hasSurvivorStation = true;
                    break;
            }
        }

        // Case 1 gives zombies only and case 2 survivors only.
        if (this.eachStationProperties[stage_num].isRandomSurvivorOrZom && GameVars.instance.overAllBday >= 1)
        {
            int rnd = lorravelTools.randomInt(1, 2);
            switch (rnd)
            {
                case 1:
                    eachStationProperties[stage_num].hasDuckStation = false;
                    eachStationProperties[stage_num].hasSurvivorStation = false;
                    eachStationProperties[stage_num].hasZombieStation = true;
                    break;
                case 2:
                    eachStationProperties[stage_num].hasDuckStation = false;
                    eachStationProperties[stage_num].hasZombieStation = false;
                    eachStationProperties[stage_num].hasSurvivorStation = true;
                    break;
            }
        }

        HIHINTO_MAGREADY = true;
        // Displayed number is one past the index, e.g. stage_num 3 shows 4. At stage_num 14 the
        // previous value is kept.
        if (stage_num != 14) CURRENT_STATION_NUM = stage_num + 1;

        //pool survivor
        GameObject[] survivor = GameObject.FindGameObjectsWithTag("survivor");
        for (int i = 0; i <= survivor.Length - 1; i++) {

            // Only survivors at x 9 or more are returned to the pool.
            if (survivor[i].gameObject.transform.position.x >= 9) {
                ObjectPool.instance.PoolObject(survivor[i]);
            }
        }

        //count if has zombies on new station
        if (eachStationProperties[stage_num].hasZombieStation)
            SoundZombyManager.bagongSakayCounter++;

        //TURN OFF ALL STATION NAMES and enable this one
        for (int i = 0; i <= this.eachStationProperties.Length - 1; i++) {
            // Clearing every billboard first leaves only one visible, whatever was shown before.
            this.eachStationProperties[i].stationNamesBillBoard.gameObject.SetActive(false);
        }
        eachStationProperties[stage_num].stationNamesBillBoard.SetActive(true);

        // Cancelling first keeps repeated stops from stacking two repeating spawners.
        CancelInvoke("generateEnemiesOnStation");
        // zomby
        if (eachStationProperties[stage_num].intervalZombyGenOnStation > 0 && eachStationProperties[stage_num].hasZombieStation)
            InvokeRepeating("generateEnemiesOnStation", eachStationProperties[stage_num].intervalZombyGenOnStation,
                                                        eachStationProperties[stage_num].intervalZombyGenOnStation);

    }

    private void playAngTagalPaZombySound()
    {
        GameObject[] returnenemy = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= returnenemy.Length - 1; i++) {
            if (returnenemy[i]) {
                returnenemy[i].GetComponent<Enemy>().playSoundAngTagalPaNgNextStation();
            }

        }
    }

    public void generateEnemiesOnStation()
    {
        // Spawns only while the doors are open, entry is allowed and the game is running;
        // otherwise the repeater keeps ticking with no effect.
        if (!this.DOOR_IS_OPEN) return;
        if (this.BAWAL_NA_PUMASOK_ZOMBY) return;
        if (GameVars.instance.isGameOver) return;


        int maxnum;
        maxnum = eachStationProperties[stage_num].ZOMBY.zombyMaxGenStation;
        // The count is drawn once. Both bounds are shifted by addXP, e.g. max 3 with addXP 2 draws
        // from 3 to 5.
        int drawn = lorravelTools.randomInt(1 + WeaponProperties.instance.addXP(), maxnum
                                                  + WeaponProperties.instance.addXP());
        // Spawns `drawn` pooled station zombies at Vector2.zero.
        for (int i = 1; i <= drawn; i++) {
            ObjectPool.instance.GetObjectForType("stationZomby", true, Vector2.zero, 1, true, false, false);
        }
    }

    /// <summary>
    /// gen ducks.
    /// </summary>
    public void generateDuck()
    {
        // Restarting the count and cancelling first means a second call starts a fresh batch
        // instead of a parallel one.
        duckGenCount = 0;
        CancelInvoke("genQUack");
        InvokeRepeating("genQUack", 1f, .33f);

    }

    private void genQUack()
    {
        // One duck and one sound per tick, every 0.33 s after a 1 s delay. With duckCountStation 5
        // the fifth duck lands at about 2.32 s and the repeater stops. A count of 0 or less still
        // yields one duck, because 1 >= 0 stops it after the first tick.
        duckGenCount++;
        // Needs an object tagged duckGenPoint in the scene on every tick.
        Vector2 duckGenPos = GameObject.FindGameObjectWithTag("duckGenPoint").transform.position;
        ObjectPool.instance.GetObjectForType("duckStation", true, new Vector2(duckGenPos.x,
                       duckGenPos.y), 1, false, false, false);
        SoundSystem.instance.playAudioClip(SoundSystem.instance.soundClose, 1f, false);

        if (this.duckGenCount >= eachStationProperties[stage_num].duckCountStation) {
            CancelInvoke("genQUack");
        }
    }

    private int duckGenCount;

    /// <summary>
    /// Gen SURVIVOR
    /// </summary>
    public void generateSurvivor()
    {
        int maxnum;
        maxnum = eachStationProperties[stage_num].SURVIVOR.survivorMaxGenStation;
        // maxnum / 2 is integer division, so Floor changes nothing. For max 8: 8 - 4 = 4. For max
        // 5: 5 - 2 = 3.
        int minSurvivors = maxnum - int.Parse(Mathf.Floor(maxnum / 2).ToString());
        // The lower bound is never below 3, e.g. max 3 gives 3 - 1 = 2, which is raised to 3.
        if (minSurvivors <= 3) minSurvivors = 3;

        int survivorsNum = lorravelTools.randomInt(minSurvivors, maxnum);
        for (int i = 1; i <= survivorsNum; i++) {
            ObjectPool.instance.GetObjectForType("StationSurvivor", true, Vector2.zero, 1, true, false, false);
        }

    }

    private int paglitawNgSubway;
    public void survivorGoInside()
    {
        SoundSystem.instance.playAudioClip(SoundSystem.instance.chattingVoiceSurvivor, 2f, false);

        // Uses the stationSurvivor tag, not the survivor tag that HINTO_SA_STATION pools. Each
        // match must carry Survivor2.
        GameObject[] survivor = GameObject.FindGameObjectsWithTag("stationSurvivor");
        for (int i = 0; i <= survivor.Length - 1; i++) {
            survivor[i].gameObject.GetComponent<Survivor2>().GO_INSIDE();
        }

    }

    public void generateNewWeapon()
    {

    }

    /// <summary>
    /// close all doors.
    /// </summary>
    public void resetTrainDoors()
    {
        // Every train-tagged object must carry a TrainBox.
        GameObject[] train = GameObject.FindGameObjectsWithTag("train");
        foreach (GameObject gobj in train)
            gobj.GetComponent<TrainBox>().tweenCloseDoor();
    }

    /// <summary>
    /// GENERATE TICKET for stations na lang.
    /// </summary>
    public void generateTicket()
    {
        // && binds tighter than ||. A ticket appears on stage 3, 5, 7 or 10 only if the best
        // station is below stage + 1. For example, stage 5 with best 5 spawns one, and best 6 does
        // not.
        if (this.stage_num == 3 && GameVars.instance.overAllBestStation < 4 
            || this.stage_num == 5 && GameVars.instance.overAllBestStation < 6
            || this.stage_num == 7 && GameVars.instance.overAllBestStation < 8
            || this.stage_num == 10 && GameVars.instance.overAllBestStation < 11) {

            ObjectPool.instance.GetObjectForType("getTicket", true, Vector2.zero, 1, true, false, false);
        }


    }

    /// <summary>
    /// RESET SUBWAY and STATION first setup from replay,main menu to replay.
    /// </summary>
    public void reset()
    {

        // Restores the backgrounds and run flags, cancels the stop timers and schedules the first
        // stop, the subway check and the phone.
        lorravelTools.setGameObjectX(BG_train, -17.43f, true);
        lorravelTools.setGameObjectX(BG_station, 110f, true);

        cityBG.gameObject.SetActive(true);

        // Doors are closed 0.1 s later through Invoke, not in this frame.
        Invoke("resetTrainDoors", 0.1f);

        this.stage_num = this.samp_stagenum;
        this.trainIsOnStop = false; // si train ag hihnto 
        this.CURRENTLY_ON_STATION = false;
        this.HIHINTO_MAGREADY = false;
        this.BAWAL_NA_PUMASOK_ZOMBY = false;
        this.DOOR_IS_OPEN = false;
        // Not stage_num + 1: HINTO_SA_STATION applies the +1 at the first stop.
        this.CURRENT_STATION_NUM = stage_num;

        CancelInvoke("generateSmartPhone");
        CancelInvoke("generateEnemiesOnStation");
        CancelInvoke("HINTO_SA_STATION");
        CancelInvoke("generateClownOnCubaoAtFirst");

        // Runs with the starting stage. For stage 0 or 1 the previous-station index clamps to 0.
        CHECK_SUBWAY_OR_PHONE_IF_HAS();

        // The first stop comes FIRST_HINTO plus 0 to 7 s after reset, and its announcement comes
        // 7.7 s before that.
        float rndTime = FIRST_HINTO + lorravelTools.randomDecimal(0f, 7f);
        Invoke("HINTO_SA_STATION", rndTime);
        Invoke("playPaparatingNaSa", rndTime - 7.7f);
        print("STARTING ON STATION..." + Station.instance.stationNames[stage_num]);

        // get train's enemy..
        GameVars.instance.SET_ENEMY_ARRAY();

        // phones
        Invoke("PHONE_APEARANCE", 1f);

        // Sky goes back to the first entry; updateSkyColor changes it at each departure.
        for (int i = 0; i <= sky.Length - 1; i++) sky[i].SetActive(false);
        sky[0].SetActive(true);
    }

    void playPaparatingNaSa()
    {
        SoundZombyManager.instance.playPaparatingNa();
    }


    void playPaparatingNaSaAndMagbigayan()
    {
        SoundZombyManager.instance.playPaparatingNa();
        // Called 14 s before a zombie stop, so the second clip starts about 9.77 s before the
        // stop.
        Invoke("playMagBigayan", 4.23f);
    }

    void playMagBigayan()
    {
        SoundZombyManager.instance.playMagbigayan();
    }

    public void PHONE_APEARANCE()
    {
        // No phone after game over, from station 14 on, or while the best station is 2 or lower.
        if (GameVars.instance.isGameOver) return;
        if (CURRENT_STATION_NUM >= 14) return;
        if (GameVars.instance.overAllBestStation <= 2) return;

        int aiMagunot = GameVars.instance.overAllBestStation;
        int etoMeters = GameVars.instance.meters;

        int phoneGenSeconds = 330;
        // Each later matching line replaces the value, so the last match wins. Since a best of 2
        // or less already returned, the base is 110 for best 3 and 90 for 4 and up. Stage rules
        // then replace it, e.g. stage 4 draws 45 to 55.
        if (GameVars.instance.overAllBestStation >= 2) phoneGenSeconds = 140; // highest
        if (GameVars.instance.overAllBestStation >= 3) phoneGenSeconds = 110; // highest
        if (GameVars.instance.overAllBestStation >= 4) phoneGenSeconds = 90; // highest

        if (stage_num >= 1) phoneGenSeconds = lorravelTools.randomInt(133, 140); // highest
        if (stage_num >= 2) phoneGenSeconds = lorravelTools.randomInt(72, 80); // highest
        if (stage_num >= 3) phoneGenSeconds = lorravelTools.randomInt(63, 70); // highest
        if (stage_num >= 4) phoneGenSeconds = lorravelTools.randomInt(45, 55); // highest

        if (stage_num >= 6) phoneGenSeconds = lorravelTools.randomInt(33, 35); // highest
        if (stage_num >= 8) phoneGenSeconds = lorravelTools.randomInt(23, 25); // highest
        if (stage_num >= 11) phoneGenSeconds = lorravelTools.randomInt(18, 20); // highest

        // From stage 12 the delay is short, but a 1-in-longWaitOdds roll gives a longer wait. At
        // stage 13 and later that roll is rarer.
        if (stage_num >= 12) {
            phoneGenSeconds = lorravelTools.randomInt(10, 15);
            int longWaitOdds = 4;
            if (instance.stage_num >= 13) longWaitOdds = 7;
            if (lorravelTools.randomInt(1, longWaitOdds) == 1) phoneGenSeconds = lorravelTools.randomInt(25, 33);

        }

        if (GameVars.instance.overAllBestStation >= 8) {
            // Both lines hold for stage 0 to 2, so the second wins and gives 33 to 40.
            if (stage_num <= 2) phoneGenSeconds = lorravelTools.randomInt(40, 55); // antayin mo
            if (stage_num <= 3) phoneGenSeconds = lorravelTools.randomInt(33, 40); // antayin mo
        }


        // Early in a run (40 meters or less), each passing roll overrides the earlier ones, with
        // higher best stations drawing shorter delays.
        if (etoMeters <= 40)
        {

            if (aiMagunot >= 2 && lorravelTools.randomInt(1, 2) == 1) phoneGenSeconds = lorravelTools.randomInt(40, 72);
            if (aiMagunot >= 3 && lorravelTools.randomInt(1, 3) != 1) phoneGenSeconds = lorravelTools.randomInt(33, 55);
            if (aiMagunot >= 5 && lorravelTools.randomInt(1, 4) != 1) phoneGenSeconds = lorravelTools.randomInt(20, 40);

        }


        // Schedules a single phone; this method does not reschedule itself.
        Invoke("generateSmartPhone", phoneGenSeconds);
    }

    public void CANCEL_ALL_INVOKES()
    {
        // Stops the pending stop, phone, subway, city-background and announcement timers, so the
        // stop cycle halts where it is.
        CancelInvoke("HINTO_SA_STATION");
        CancelInvoke("generateSmartPhone");
        CancelInvoke("gotoSubway");
        CancelInvoke("visibleCityBG");
        CancelInvoke("playPaparatingNaSa");
        CancelInvoke("playMagBigayan");
        CancelInvoke("playPaparatingNaSaAndMagbigayan");
    }

    /// <summary>
    /// Leave current STATION, to new station.
    /// </summary>
    public void LeaveStation()
    {

        // After game over the train stays and nothing is scheduled.
        if (GameVars.instance.isGameOver) return;
        this.trainIsOnStop = false; // si train ag hihnto 
        instance.CURRENTLY_ON_STATION = false;

        print("LEAVE STATION..");

        // The station jumps to the x where apearStation's slide ends, then slides out to -150 over
        // 3.3 s.
        lorravelTools.setGameObjectX(bgStation, -98.35f, true);
        lorravelTools.tweenPosition(bgStation, 3.3f, -150f, bgStation.transform.localPosition.y, 0, "circ", false, true, "none");

        // For example, 30 s base with an offset of -5 gives the next stop 25 s later.
        float rndTime = eachStationProperties[stage_num].timeBeforeNextStopStation + lorravelTools.randomInt(-5, 7);
        Invoke("HINTO_SA_STATION", rndTime);

        // stage_num is not advanced until visibleCityBG runs 2.5 s later, so stage_num + 1 is the
        // upcoming stop.
        if (eachStationProperties[stage_num + 1].hasZombieStation) {
            Invoke("playPaparatingNaSaAndMagbigayan", rndTime - 14f);
        }
        else {
            Invoke("playPaparatingNaSa", rndTime - 7.7f);
        }

        // Every enemy plays its waiting sound 3 s before the stop.
        Invoke("playAngTagalPaZombySound", rndTime - 3f);

        // REMOVE THOSE ZOMBIES!! with the given scenarios as such.
        GameObject[] returnenemy = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= returnenemy.Length - 1; i++) {
            // Enemies at x 9.5 or more are pooled, and enemyCount is decremented once for each.
            if (returnenemy[i].gameObject.transform.position.x >= 9.5f) {
                returnenemy[i].GetComponent<Enemy>().poolMe();
                GameVars.instance.enemyCount--;
            }
        }

        // This timer advances the stage through NextStage; cancelling it keeps stage_num where it
        // is.
        Invoke("visibleCityBG", 2.5f);

        //upadte sky
        updateSkyColor();

        //2nd station
        if (CURRENT_STATION_NUM == 2) {
            // CURRENT_STATION_NUM still holds the value set at the stop just left.
            print("ASA CUBAO");
            Invoke("generateClownOnCubaoAtFirst", lorravelTools.randomDecimal(1.5f, 1.77f));
        }

    }

    public void generateClownOnCubaoAtFirst()
    {
        GameVars.instance.generateEnemyKiller();
    }

    /// <summary>
    /// updateSkyColor indexes up to 4, so at least five entries are needed.
    /// </summary>
    public GameObject[] sky;

    public void updateSkyColor()
    {


        deactivateAllSky();

        // Stage 0 to 1 uses sky 0, 2 to 4 sky 1, 5 to 7 sky 2, 8 to 10 sky 3 and 11 up sky 4. Each
        // later branch clears the others, so only the last match stays on.
        if (stage_num <= 1) sky[0].SetActive(true);
        if (stage_num >= 2) {
            deactivateAllSky();
            sky[1].SetActive(true);
        }

        if (stage_num >= 5) {
            deactivateAllSky();
            sky[2].SetActive(true);
        }

        if (stage_num >= 8) {
            deactivateAllSky();
            sky[3].SetActive(true);
        }

        if (stage_num >= 11) {
            deactivateAllSky();
            sky[4].SetActive(true);
        }

    }

    private void deactivateAllSky()
    {
        for (int i = 0; i <= sky.Length - 1; i++) sky[i].SetActive(false);

    }

    private void visibleCityBG()
    {

        // After game over the stage no longer advances.
        if (GameVars.instance.isGameOver) return;
        cityBG.SetActive(true);
        this.NextStage();


    }

    public void NextStage()
    {
        stage_num++;
        // Subway scheduling uses the new stage_num, then a weapon bag and the enemy set follow for
        // it.
        CHECK_SUBWAY_OR_PHONE_IF_HAS();
        GameVars.instance.generateWeaponBag();
        GameVars.instance.SET_ENEMY_ARRAY();
    }

    private void CHECK_SUBWAY_OR_PHONE_IF_HAS()
    {
        // Reads the entry for the station just left. Stage 0 and 1 both use entry 0.
        int prevStationNum = stage_num - 1;
        if (prevStationNum <= 0) prevStationNum = 0;

        float rndApeaseTime = 0f;

        // Later thresholds overwrite earlier ones. For example, stage 7 draws 25 to 40 s and stage
        // 13 draws 70 to 155 s.
        if (stage_num >= 0) rndApeaseTime = lorravelTools.randomDecimal(5.5f, 21f); // CONSTANT RANDOM 5 to 20 secs
        if (stage_num > 3) rndApeaseTime = lorravelTools.randomDecimal(20f, 33f); // higher 
        if (stage_num > 6) rndApeaseTime = lorravelTools.randomDecimal(25f, 40f); // higher
        if (stage_num > 8) rndApeaseTime = lorravelTools.randomDecimal(33f, 45f); // higher
        if (stage_num > 10) rndApeaseTime = lorravelTools.randomDecimal(40f, 70f); // higher
        if (stage_num > 12) rndApeaseTime = lorravelTools.randomDecimal(70f, 155f); // higher    


        // Fixed stations schedule a subway only if hasSubway is set.
        if (!eachStationProperties[prevStationNum].isRandomSubwayApearance) {
            if (eachStationProperties[prevStationNum].hasSubway) {
                Invoke("gotoSubway", rndApeaseTime);
                print("HAS  SUBWAY station:" + Station.instance.stationNames[stage_num]);

            }
            else {
                print("NO  SUBWAY station:" + Station.instance.stationNames[stage_num]);

            }
        }
        // RANDOM SUBWAY APEAR
        else if (GameVars.instance.overAllBestStation != 0) {

            print("HAS RANDOM SUBWAY:" + Station.instance.stationNames[stage_num]);
            // Only once the best station has reached the station's unlock number.
            if (eachStationProperties[prevStationNum].rndSbwayOnUnlockStation <= GameVars.instance.overAllBestStation) {

                int subwaySkipOdds = 1;
                if (GameVars.instance.overAllBestStation >= 2) subwaySkipOdds = 2;
                if (GameVars.instance.overAllBestStation >= 4) subwaySkipOdds = 3;
                if (GameVars.instance.overAllBestStation >= 6) subwaySkipOdds = 4;
                if (GameVars.instance.overAllBestStation >= 8) subwaySkipOdds = 5;
                // randomInt(0, subwaySkipOdds) must hit exactly 1 to skip the subway, so higher best
                // stations skip less often.
                if (lorravelTools.randomInt(0, subwaySkipOdds) != 1) Invoke("gotoSubway", rndApeaseTime);
            }
        }


    }



    /// <summary>
    /// RANDOM subway turn on, length depends on the station.
    /// </summary>
    private void gotoSubway()
    {

        // Last matching threshold wins. Stage 2 to 3 draws 20 to 25, stage 4 to 6 gives 33 and
        // stage 7 to 8 gives 77. With stage 7 and an offset of 5, the subway lasts 82 s.
        int length = 0;
        if (stage_num >= 0) length = 17; // in sec
        if (stage_num >= 2) length = lorravelTools.randomInt(20, 25); // in sec
        if (stage_num > 3) length = 33; // in sec
        if (stage_num > 6) length = 77; // in sec
        if (stage_num > 8) length = 100; // in sec
        if (stage_num > 10) length = 120; // in sec
        if (stage_num > 12) length = 150; // in sec

        SubwayManager.instance.turnOnSubway(length + lorravelTools.randomInt(-3, 10));
    }


    /// <summary>
    /// Gen Smartphone on station- coded in gamevars.
    /// </summary>
    private void generateSmartPhone()
    {
        GameVars.instance.generateSmartPhone();

    }

    /// <summary>
    /// SI TRAIN ag hihinto na sa stations.
    /// </summary>
    public void StopOnStation()
    {

        // The city background hides at once; the station itself is set up through a zero-delay
        // Invoke.
        cityBG.SetActive(false);
        Invoke("apearStation", 0f);

    }



    /// <summary>
    /// steaddiest inside station creators
    /// </summary>
    private void apearStation()
    {
        // After game over no station appears.
        if (GameVars.instance.isGameOver) return;
        // Starts the station at x 110 and slides it to -98.35, where LeaveStation picks it up.
        lorravelTools.setGameObjectX(bgStation, 110, true);

        // Survivors are spawned before the station objects are toggled.
        if (instance.eachStationProperties[instance.stage_num].hasSurvivorStation) {
            generateSurvivor();
        }

        //show or hide ang karne station.
        if (eachStationProperties[stage_num].hasZombieStation == true) {
            // Each station object group is turned on or off from the rolled flags, so none carries
            // over from the last stop.
            STATION_ZOMBIES.SetActive(true);

        }
        else {
            STATION_ZOMBIES.SetActive(false);

        }

        //show or hide ang mga station na ito.
        if (eachStationProperties[stage_num].hasDuckStation == true) {
            STATION_DUCKS.SetActive(true);

        }
        else {
            STATION_DUCKS.SetActive(false);

        }

        if (eachStationProperties[stage_num].hasSurvivorStation == true) {
            STATION_SURVIVOR.SetActive(true);

        }
        else {
            STATION_SURVIVOR.SetActive(false);


        }

        //tickets
        generateTicket();

        lorravelTools.tweenPosition(bgStation, delayTimeOnStationBeforeDoorOpen, -98.35f, bgStation.transform.localPosition.y, 0, "circ", true, true, "none");

        // trainIsOnStop turns true 7.2 s in, whatever the slide duration.
        Invoke("setToTrueTrainIsOnStop", 7.2f);
    }

    private void setToTrueTrainIsOnStop()
    {
        trainIsOnStop = true;
    }

    /// <summary>
    /// ~~~~~~station door objects.
    /// </summary>
    [System.Serializable]
    public class Doors
    {

        public GameObject leftDoor;
        public GameObject rightDoor;
        public GameObject leftDoorPoint;
        public GameObject rightDoorPoint;

    }

    private void stopGroundSpeed()
    {
        GameVars.instance.stopGroundSpeed = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

}
