/*
 * Runs a short timed mini-game in which each tap spends one survivor from Manager's total, and
 * ducks are counted as addDucks is called. startIt runs on every enable, resetting counters, the
 * 10-second clock and the skip timer, choosing which ad will follow and rolling bonus counts. The
 * first valid tap starts minusTime; at zero, checkItBaby polls once a second for remaining
 * conv_sur objects and opens the results screen when none are left, or USE_SKIP jumps straight
 * there. closeDoneNaScreen then pools leftovers, pays out ducks and bonus items, saves survivors,
 * returns to the menu or game-over view and shows the chosen ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConvertionSurvGame : MonoBehaviour {

    public GameObject genPnt;

    public Text timeText;
    public Text counterDuck;
    public Text survivorText;
    public GameObject tapit;

    /// <summary>
    /// Copied from Manager.instance.TOTAL_SURVIVOR in startIt and written back in
    /// closeDoneNaScreen, so survivors spent here stay spent.
    /// </summary>
    public int survivorCount;

    /// <summary>
    /// Ad kind picked in startIt and matched in closeDoneNaScreen's switch.
    /// </summary>
    private string whatAds = "vungle";

    //------------------ INSTANCE

    public static ConvertionSurvGame instance;

    public GameObject doneNaScreen;
    public Text doneNaDuckText;
    public Image doneNaDim;

    private bool canCloseDoneNa;
    public GameObject skipButton;

    public AudioClip[] soundPlate;
    public AudioClip[] soundDuckPop;
    public AudioClip clap;


    //------------------ATTACH TO BONUS POP ANIMATION
    public int bonus_injection;
    public int bonus_healthBag;
    public int bonus_medicKit;

	// Use this for initialization

    public Text bonusHealthBagText;
    public Text bonusInjectText;
    public Text bonusMedicText;

	void Start () {
        instance = FindObjectOfType(typeof(ConvertionSurvGame)) as ConvertionSurvGame;
	}

    /// <summary>
    /// Calls startIt on each enable, so every round starts from fresh counters and timers.
    /// </summary>
    public void OnEnable()
    {
        startIt();
    }

    /// <summary>
    /// Seconds left; generateTao ignores taps once it reaches 0.
    /// </summary>
    int sec;
    
    public int ducksNum;

    private bool willShowUnityAds;

    /// <summary>
    /// Rolled in startIt from the weighted tables; they stay zero when the matching item is still
    /// locked.
    /// </summary>
    public int howManyBonusInjection;
    public int howManyBonusMedic;
    public int howManyBonusHealthB;

	public void startIt () {

        //ADD MUSIC
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playPopcornMusic();

        // Cancels any clock left from a previous round before sec is reset.
        CancelInvoke("minusTime");
        sec = 10;
        ducksNum = 0;
        survivorCount = Manager.instance.TOTAL_SURVIVOR;
        canCloseDoneNa = false;

        timeText.text = "TIME LEFT " + sec;
        counterDuck.text = "x" + ducksNum;
        survivorText.text = "" + survivorCount;

        doneNaScreen.SetActive(false);

        lorravelTools.setScaleXY(timeText.gameObject, 0.75f, 0.75f);

        tapit.SetActive(true);


        // With starting false, the next valid tap in generateTao starts the clock.
        starting = false;
        skipButton.SetActive(false);
        CancelInvoke("minusTime");
        CancelInvoke("showSkip");
        // Skip appears after 20 s. The 10-second timer starts on the first tap, so it may still
        // be running then; USE_SKIP stops it.
        Invoke("showSkip", 20f);

        //number check if may ads
        if((GameVars.gameOverCount - 3) % 3 == 0) {
            // With gameOverCount 4, (4-1)%3 is 0 and the result is unity; with 5, (5-2)%3 is 0 and
            // it is vungle. C# keeps the sign of the left operand, so at 0 only the first test
            // holds, since (0-3)%3 is 0 while (0-2)%3 is -2.
            whatAds = "unity";
        }

        if((GameVars.gameOverCount - 2) % 3 == 0) {
            whatAds = "vungle";
        }

        if((GameVars.gameOverCount - 1) % 3 == 0) {
            whatAds = "unity";
        }

        // The checks run in order and each overrides the earlier ones: this flag forces unitySkip,
        // an early first loss forces unitySkip, and a first round with 20 or fewer survivors
        // forces none.
        if(GameVars.instance.katataposLngNgAdmobAds) {
            whatAds = "unitySkip";
        }

        //to skip unityads First time they lose
        if(GameVars.instance.overAllBestStation <= 2 && GameVars.gameOverCount <= 1) {
            whatAds = "unitySkip";
        }

        if(GameVars.gameOverCount == 0 && survivorCount <= 20) {
            whatAds = "none";
        }

        //--------------------RANDOM BONUSSS

        bonus_injection = 0;
        bonus_healthBag = 0;
        bonus_medicKit = 0;



        howManyBonusInjection = 0;
        howManyBonusHealthB = 0;
        howManyBonusMedic = 0;

        //inject
        if (Upgrades.instance.itemUpgrade[0].isLock == false)
        {
            // One slot is picked at random, so repeated values set the weights: fifteen of twenty
            // slots give 1, four give 2 and one gives 3.
            int[] ri = new int[]{
            1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,2,2,2,2,3
        };
            howManyBonusInjection = ri[lorravelTools.randomInt(0, ri.Length - 1)];
        }

        //healthbag
        if (Upgrades.instance.itemUpgrade[2].isLock == false)
        {

            int[] ri = new int[]
            { 
                1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,2,2,2,2,2,2,2,2,2,3,3,4,5,7
            };

            // The stage 11 check runs last and replaces the stage 6 table, so from stage 11 on
            // only the last table is used.
            if (Station.instance.stage_num >= 6)
            {
                ri = new int[]{
                    1,1,1,1,1,1,1,1,1,2,2,2,2,2,2,
                    3,3,3,3,3,3,3,3,3,3,3,4,4,4,5,7
                };
            }

            if (Station.instance.stage_num >= 11)
            {
                ri = new int[]{
                    2,2,2,3,3,3,3,3,3,3,3,3,3,4,4,4,5,6,7
                };
            }

            // The index range 0 to Length-1 covers every slot of whichever table is active.
            howManyBonusHealthB = ri[lorravelTools.randomInt(0,ri.Length-1)];
        }

        //medicKit
        if (Upgrades.instance.itemUpgrade[5].isLock == false)
        {
            int[] ri = new int[]{
            1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,
            1,1,1,1,1,1,2,2,2,2,2,2,2,2,3,3,3,3,5
        };

            if (Station.instance.stage_num >= 6)
            {
                ri = new int[]{
                2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,
                3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,
                3,3,3,3,4,4,5
            };
            }

            if (Station.instance.stage_num >= 11)
            {
                ri = new int[]{
                3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,4,4,4,4,4,4,4,5,5,7
            };
            }

            howManyBonusMedic = ri[lorravelTools.randomInt(0, ri.Length - 1)];
        }


        print("BONUS_INJ:" + howManyBonusInjection + "   bonusHealthB:" + howManyBonusHealthB + "   bonusMed:" + howManyBonusMedic);




        // Hides both non-UI backdrops; closeDoneNaScreen turns one of them back on.
        Manager.instance.mainMenuNotUISCreen.SetActive(false);
        Manager.instance.gameOverScreenNotUI.SetActive(false);



    }

    private void showSkip()
    {
        // Skip is not offered once the results screen is up.
        if(doneNaScreen.activeSelf) return;

        skipButton.SetActive(true);
    }

    public void minuSurvivor()
    {
        survivorCount--;
        survivorText.text = "" + survivorCount;
    }

    void minusTime()
    {

        // Starting from sec 10, the ticks show TIME LEFT 10 down to 1 while sec drops to 0, then
        // the eleventh tick shows TIME'S UP and starts the polling.
        if (sec <= 0)
        {
            CancelInvoke("minusTime");
            tapit.SetActive(false);


            lorravelTools.setScaleXY(timeText.gameObject, 1, 1);
            timeText.text = "TIME'S UP!";

            startCheckingIfNoMoreNa();
        }
        else
        {
            timeText.text = "TIME LEFT " + sec;
            sec--;
        }
    }

    

    void startCheckingIfNoMoreNa() {
        // Polls first after one second, then every second.
        InvokeRepeating("checkItBaby", 1, 1f);
    }

    void checkItBaby() {

        GameObject[] conv_survs;
            // FindGameObjectsWithTag returns only active objects, so an empty result means no
            // survivor is left in play.
            conv_survs = GameObject.FindGameObjectsWithTag("conv_sur");

            bool anySurvivorLeft = false;

            for (int i = 0; i <= conv_survs.Length - 1; i++)
            {
                if (conv_survs[i])
                {
                    anySurvivorLeft = true;
                }
            }


            if (anySurvivorLeft == false)
            {
                CancelInvoke("checkItBaby");
                // Opens the results screen 1.23 s after the last survivor is gone.
                Invoke("showDoneNaScreen", 1.23f);
            }
    }

    /// <summary>
    /// Can run while the clock or the polling is still active, so all three timers are cancelled
    /// before showDoneNaScreen is called directly.
    /// </summary>
    public void USE_SKIP()
    {
        CancelInvoke("checkItBaby");
        CancelInvoke("showDoneNaScreen");
        CancelInvoke("minusTime");
        tapit.SetActive(false);

        GameObject[] conv_survs;
        conv_survs = GameObject.FindGameObjectsWithTag("conv_sur");

        // Each survivor still in play is paid at 15 ducks; for example 4 left adds 60.
        ducksNum += conv_survs.Length*15;

        for (int i = 0; i <= conv_survs.Length - 1; i++) {
            if (conv_survs[i]) {
                ObjectPool.instance.PoolObject(conv_survs[i]);
            }
        }

        showDoneNaScreen();
    }

    public void showDoneNaScreen()
    {

        SoundSystem.instance.StopAllSounds();

        // Makes the dim fully transparent at once; fadeToBlackFinish then fades it to opaque over
        // 0.7 s, starting 0.12 s later.
        doneNaDim.CrossFadeAlpha(0, 0, false);
        doneNaScreen.SetActive(true);
        Invoke("fadeToBlackFinish", 0.12f);
        doneNaDuckText.text = "" + ducksNum;


        // Until canCloseNa runs 1.33 s later, closeDoneNaScreen returns without doing anything.
        Invoke("canCloseNa",1.33f);




        bonusInjectText.text = "x" + bonus_injection;
        bonusHealthBagText.text = "x" + bonus_healthBag;
        bonusMedicText.text = "x" + bonus_medicKit;

        SoundSystem.instance.playAudioClip(clap,0.33f,false);

    }

    void fadeToBlackFinish()
    {
        doneNaDim.CrossFadeAlpha(1, 0.70f, false);
    }
    void canCloseNa()
    {
        canCloseDoneNa = true;
    }

    public void closeDoneNaScreen()
    {
        if(canCloseDoneNa == false) return;

        // Leftover ducks, survivors and bonus pops go back to the pool so the next round starts
        // empty.
        GameObject[] duckss;
        duckss = GameObject.FindGameObjectsWithTag("duck_convSur");
        for (int i = 0; i <= duckss.Length - 1; i++)
        {
            if (duckss[i])
            {
                ObjectPool.instance.PoolObject(duckss[i]);
            }
        }

        GameObject[] conv_survs;
        conv_survs = GameObject.FindGameObjectsWithTag("conv_sur");

        for (int i = 0; i <= conv_survs.Length - 1; i++)
        {
            if (conv_survs[i])
            {
                ObjectPool.instance.PoolObject(conv_survs[i]);
            }
        }


        GameObject[] conv_bonus;
        conv_bonus = GameObject.FindGameObjectsWithTag("bonus_pop");

        for (int i = 0; i <= conv_bonus.Length - 1; i++)
        {
            if (conv_bonus[i])
            {
                ObjectPool.instance.PoolObject(conv_bonus[i]);
            }
        }


        //BONUSSS=)

        for (int b = 0; b < bonus_healthBag; b++) {
            // Items are granted one call at a time, so a count of 3 calls addBonusHealthBag three
            // times.
            Upgrades.instance.addBonusHealthBag();
            print("hbag++");
        }

        for (int b = 0; b < bonus_injection; b++) {
            Upgrades.instance.addBonusInjection();
            print("inj++");
        }

        for (int b = 0; b < bonus_medicKit; b++)
        {
            Upgrades.instance.addBonusMedicKit();
            print("med++");
        }

        

        //BONUSSS=)

        Manager.instance.addDuck(ducksNum);


        // Writes the reduced survivor total back to Manager and saves it.
        Manager.instance.TOTAL_SURVIVOR = survivorCount;
        Manager.instance.saveTotalSurvivor();



        Manager.instance.CLOSE_POPCORN_GAME();

        GameVars.instance.updateDuckNotifyCounter();

        // Returns to whichever screen the mini-game was opened from.
        if (GameVars.instance.isOnGameOverScreen == false)
        {
            SoundSystem.instance.playMainMenuMusic();
            Manager.instance.mainMenuNotUISCreen.SetActive(true);
        }
        else
        {
            Manager.instance.gameOverScreenNotUI.SetActive(true);
        }

        // ducksNum is also added to the overall badge stat before all stats are saved.
        GameVars.instance.overAllBadges += ducksNum;
        GameVars.instance.saveAllStats();



        // Ads play only when the game has ads; none and any other value match no case and show
        // nothing.
        if (Manager.instance.GAME_HAS_ADS == true)
        {
            switch (whatAds) {
                case "vungle":
                    VungleAds.instance.showVungleAds();
                    break;
                case "unity":
                    UnityAds.instance.showPopCornVideoAds();
                    break;
                case "unitySkip":
                    UnityAds.instance.showPopCornSkippable();
                    break;
                case "admob":
                    GameVars.instance.adMob.showInterAds();
                    break;
            }
        }
    }



    public void addDucks()
    {
        ducksNum++;
        counterDuck.text = "x" + ducksNum;
    }

    public void generateTao()
    {
        // A tap counts only while survivors remain and time is left; the first one that counts
        // starts the one-second clock.
        if(survivorCount > 0 && sec > 0 ) {

            if (starting == false)
            {
                InvokeRepeating("minusTime", 1f, 1f);
                
                starting = true;
            }


                    minuSurvivor();

                    // Spawns from the pool at genPnt's height, shifted sideways by a random amount
                    // between -7 and 7.
                    ObjectPool.instance.GetObjectForType("conv_surv", true, new Vector2(genPnt.transform.position.x + lorravelTools.randomDecimal(-7f, 7f), genPnt.transform.position.y), 1, false, false, false);
        }
    }


    public void playPlateSound()
    {
        SoundSystem.instance.playAudioClip(soundPlate[lorravelTools.randomInt(0, soundPlate.Length - 1)], 1, false);
    }

    public void playPopDuckSound()
    {

        // Returns without a sound when the roll equals 1.
        if (lorravelTools.randomInt(1, 3) == 1) return;

        SoundSystem.instance.playAudioClip(soundDuckPop[lorravelTools.randomInt(0, soundDuckPop.Length - 1)], 1, false);
    }



    /// <summary>
    /// Set by the first valid tap in generateTao and cleared by startIt.
    /// </summary>
    private bool starting;

    void Update () {
	
	}
}
