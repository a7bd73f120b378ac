/*
 * Scene controller for the game's HUD, overlay screens and saved duck and survivor totals, reached
 * by other classes through Manager.instance, which Awake sets. It owns the intro sequence, the
 * kill and headshot combo banners, the health, infection and night-vision bars and the bullet
 * icons. Most timing uses Invoke and CancelInvoke by method-name string, so renaming an invoked
 * method breaks its timer. Start loads saved counts, schedules the intro and character load, and
 * starts a health-item check every 3.3 s. reset reloads item counts, locks and full life from
 * Upgrades.instance and captures origLife, the cap updateUIHealthBar enforces. Update refreshes
 * text each frame, while FixedUpdate advances the infection meter and battery, so both freeze
 * while Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Manager : MonoBehaviour {

  /// <summary>
  /// Assigned in Awake from FindObjectOfType rather than from this; other classes and this one
  /// (through instance.) reach the manager through it.
  /// </summary>
  public static Manager instance = null;
	
  public bool  IS_IOS;
  public bool  IS_IPAD;
	public bool HAS_INTERNET;
	public bool IS_UNITY_EDITOR;

	public bool CHEAT_IS_ON;
	/// <summary>
	/// Stays 1 unless Start finds a saved best station of 2 or more, which makes it 2.
	/// </summary>
	public int ADMOB_SETTINGS = 1;

  //Adsetting for devices
  public bool GAME_HAS_ADS = true;

	public int TOTAL_DUCK;
	public int TOTAL_SURVIVOR;

	public bool IS_ON_LIVE_GAME;

  public GameObject BUYDUCK_SCREEN;

	public GameObject mainMenuNotUISCreen;
	public GameObject gameOverScreenNotUI;

	public Text versionNum;

	public Image blackFade;

	#region statProperties
	[System.Serializable]
	public class StatsProperties{
		public Text zombieKilled;
		public Text headshots;
		public Text birthdays;
		public Text bestScore;
		public Text bestStation;
		public Text survivorSaved;
		public Text ducksGeted;
	}
	public StatsProperties statProperties;
	#endregion


	#region uiNewWeaponNote
	[System.Serializable]
	public class UINewWeapon{
		public GameObject imageWeapon;
		public GameObject upperBar;
		public GameObject lowerBar;
		public Text weaponName;
		public Image whiteCenter;
		public GameObject screen;
	}
	public UINewWeapon uiNewWeaponNote;
	#endregion

	public GameObject upgradeScreen;
	public GameObject commercialBreak;

	#region nightVissionProperties
	[System.Serializable]
	public class NightVissionProperties{
		public GameObject uiContainer;
		public GameObject tutorial;

    public GameObject triagleButton;

		public GameObject warningSign;
		public Image batteryBar;
		public GameObject icon;
	}
	public NightVissionProperties nightVissionProperties;
	public string isFirstTry = "yes";
	/// <summary>
	/// Despite the name, this is added to infectedMeterVal each fixed step while infected; at
	/// Unity's default 0.02 s step the meter goes from 0 to 1 in about 1299 steps, roughly 26 s.
	/// </summary>
	public float INFECTION_DECREASE_RATE = 0.00077f;
	/// <summary>
	/// Subtracted from the battery each fixed step while night vision is on; a full charge of 1
	/// lasts about 1818 steps, roughly 36 s at the default 0.02 s step.
	/// </summary>
	public float nightVissionBatteryDischarge = 0.00055f;
	/// <summary>
	/// False when the battery is empty or the night-vision upgrade is locked; updateNightVBattery
	/// and showNVTutorial do nothing then.
	/// </summary>
	public bool nightVissionHasCharge = true;
	public float nightVissionBatteryCharge = 1f;
	#endregion



	public GameObject tutorialInjection;
	public GameObject injectionCounterContainer;
	public Animator injectionAnimator;
	public Text injectionTextUI;
	public GameObject buttonCircleUI;
	public GameObject buttonTriangleUI;

	public GameObject phoneUI;
	public GameObject phoneNoteTextUI;
	/// <summary>
	/// A saved value of 3 or more hides the intro in Start and sends startIntro straight to
	/// gotoMainMenu.
	/// </summary>
	public int howOldAreYou;

	public Text survivorCounterTxt;
	public static bool isMute;

	/// <summary>
	/// Set by PAUSE_GAME and cleared by UNPAUSE_GAME; Update and checkLifeIfNeedHealthBag return
	/// early while it is true.
	/// </summary>
	public bool gameIsPaused;

	public bool hasGameplayStar;

	#region counterTXTforPOP

	[System.Serializable]
	public class UIWaeponCounter{
		public GameObject littleBullet;
		public GameObject rifleBullet;
		public GameObject shotgunBullet;
		public GameObject bazookaRocket;
		public GameObject grenade;
		public GameObject iceBomb;
		public GameObject fireBomb;
	}
	public UIWaeponCounter uiweaponCounter;

	#endregion counterTXTforPOP

	public GameObject uiInfectedMeterContainer;
	public Image ui_infectedMeterBar;
	/// <summary>
	/// Rises from 0 while infected and triggers the zombie transform at 1; reset puts it back to 0.
	/// </summary>
	public float infectedMeterVal;

	public Image ui_healthBar;
	public GameObject ui_hBarBg;


	public Image introBlack;
	public GameObject INTRO_SCREEN;
	public GameObject[] introScenes;
	public GameObject tapToSkipIntro;
	public GameObject buttonSkipIntro;

	/// <summary>
	/// One icon group per weapon kind; each group's children must be named "bulletIcon (1)" to
	/// "bulletIcon (n)" for updateUIBullet to find them.
	/// </summary>
	public GameObject[] UI_BULLETS;
	/// <summary>
	/// Index into UI_BULLETS used by updateUiBulletKind and updateUIBullet; it must be within the
	/// array.
	/// </summary>
	public int uiBulletKind;

	#region endingScreen

	[System.Serializable]
	public class EndingScreen{
		public GameObject UIContainer;
		public GameObject blackFade;
		public GameObject screen;
		public GameObject button;
		public Text text1;
		public Text StatsText;
		public Text congrats;
	}
	public EndingScreen endingScreen;

	#endregion

	public GameObject pauseScreen;
  /// <summary>
  /// These three counts are copied from Upgrades.instance.itemUpgrade buy counts in reset: index 0
  /// antidote, 2 health bag, 5 medic kit.
  /// </summary>
  public int antidote_count;
  public int healthbag_count;
  public int medicKit_count;

  #region comboHits 

  [System.Serializable]
  public class ComboHits
  {
    public Text killsText;
    public Text COMBOText;

    public Text doubleText;
    public Text tripleText;
    public Text headshotText;
    public Text wow;
    public Text great;
    public Text cool;
    public GameObject comboHitsContainer;
    public GameObject headShotContainer;
  };
  public ComboHits comboHits;

  /// <summary>
  /// True while a 1.12 s kill-counting window is pending.
  /// </summary>
  private bool isCheck1SecCombo;
  private int counterCombo;
  private int headShotCounter;
  private bool isCheckingHeadCombo;
  /// <summary>
  /// False while a kill banner animates; neither checker opens a new window until
  /// setDoneAnimationCombo restores it, 1.7 s after the window closes.
  /// </summary>
  private bool doneAnimationCombo = true;
  /// <summary>
  /// The same gate for headshot banners, restored by doneAnimationHeadShotUI 2.33 s after the
  /// headshot window closes.
  /// </summary>
  private bool isDoneHeadAnimUI = true;



  #endregion comboHits

  public GameObject optionScreen;

  #region popCornGame
  [System.Serializable]
  public class PopCornGame
  {
    public GameObject UIScreen;
    public GameObject GameScreen;
  }
  public PopCornGame popCornGameScreen;
  #endregion

  public GameObject warnNoSurvivor;
  public GameObject screenStageSelect;
  public GameObject TICKET_SCREEN;//BUY TICKET
  public GameObject noInternetScreen;

  /// <summary>
  /// Number of bullet icons updateUIBullet shows on its next call; it counts down by one per call
  /// and refills from the group's child count.
  /// </summary>
  public int ui_bulletDeduct;



  /// <summary>
  /// Index of the intro scene showing; nextIntroScene ends the intro once it reaches 2.
  /// </summary>
  private int introCnt;


  public Text ammoCountTxt;

	#region unlockableWeapons

  private bool isAtFirst;

	/// <summary>
	/// Max life captured in reset; updateUIHealthBar clamps life to it.
	/// </summary>
	private float origLife;
  public bool isLockAntidote;
  public bool isMedicKitLock;
  public bool isHealthBagLock;

	#endregion unlockableWeapons

  /// <summary>
  /// PlayerPrefs key suffix, after saveFileName, marking that this save has seen the intro once.
  /// </summary>
  private string introSaveName = "1stIntroDone3";

  /// <summary>
  /// Unity runs Awake before any Start in the scene, so instance, the SecurePrefs keys and the
  /// no-ads flag are set before Start methods read them.
  /// </summary>
  void Awake()
  {
    instance = GameObject.FindObjectOfType(typeof(Manager)) as Manager;
    SecurePrefs.keys = new string[5]{ "PLACEHOLDER_KEY_1", "PLACEHOLDER_KEY_2", "PLACEHOLDER_KEY_3", "PLACEHOLDER_KEY_4", "PLACEHOLDER_KEY_5" };
    // This key has no saveFileName prefix, so the no-ads state applies to every save.
    if(PlayerPrefs.GetInt("SAVE_DATA_NO_ADS") == 1) GAME_HAS_ADS = false;

    instance.IS_IOS = false;
#pragma warning disable 0618
    if (instance.IS_IOS && SystemInfo.deviceModel.Contains("iPad")) IS_IPAD = true;
#pragma warning restore 0618  
  }

  // Use this for initialization
  void Start () {
    print("Manager.cs == starting..");
		IS_ON_LIVE_GAME = false;
    // Keys are saveFileName plus a name, so each save file keeps its own age, ducks and survivors.
    howOldAreYou = PlayerPrefs.GetInt(GameVars.instance.saveFileName + "howOldAreYou");
		TOTAL_DUCK = PlayerPrefs.GetInt(GameVars.instance.saveFileName + "SAVE_TOTAL_DUCKS");
		TOTAL_SURVIVOR = PlayerPrefs.GetInt(GameVars.instance.saveFileName + "SAVE_TOTAL_SURVIVOR");

    // Shown first, then hidden again when howOldAreYou is 3 or more; startIntro repeats that check
    // 0.98 s later.
    INTRO_SCREEN.SetActive(true);
    if(PlayerPrefs.GetInt(GameVars.instance.saveFileName + "howOldAreYou") >= 3){
      INTRO_SCREEN.SetActive(false);
    }

    Invoke("startIntro", 0.98f);

    versionNum.text = "v." + Application.version;

    comboHits.comboHitsContainer.SetActive(false);

    HAS_INTERNET = lorravelTools.checkInternet();

    // The character object is activated at 0.075 s, and the last used character loads 0.77 s after
    // that, about 0.845 s after Start.
    Invoke("showMommyDForOptimize", 0.075f);

    // This key puts saveFileName after the name, unlike the other save keys here.
    if(PlayerPrefs.GetInt("ov_bestStation" + GameVars.instance.saveFileName) >= 2 ){
      ADMOB_SETTINGS = 2;        
    }

    QualitySettings.currentLevel = QualityLevel.Fastest;

    print("ADMOB SETTINGS: " + ADMOB_SETTINGS + "   best station:" + PlayerPrefs.GetInt("ov_bestStation" + GameVars.instance.saveFileName));

    // First check at 3.3 s, then every 3.3 s; the check itself skips paused and game-over states.
    InvokeRepeating("checkLifeIfNeedHealthBag", 3.3f, 3.3f);
  }

  public void checkLifeIfNeedHealthBag()
  {
    if(gameIsPaused || GameVars.instance.isGameOver)return; // no recovery if game paused or gameover.

    // currentLevel is 1-based, so [currentLevel - 1] is the current entry; its value is the max
    // life that reset and fullChargeLife also use.
    float maxLife = Upgrades.instance.itemUpgrade[3].level[Upgrades.instance.itemUpgrade[3].currentLevel - 1].value;   
    float percLife = Duterte.instance.life / maxLife;

    // Example with max life 1: life 0.4 is 40%, passing both the 45% and 70% tests, so a medic kit
    // and a health bag are both generated; life 0.6 generates only the bag. Counts are checked
    // here, not decremented.
    if(percLife <= 0.45f && medicKit_count >= 1 && !Upgrades.instance.itemUpgrade[5].isLock){
      GameVars.instance.generateHealthCase();
    }

    if(percLife <= 0.7f && healthbag_count >= 1 && !Upgrades.instance.itemUpgrade[2].isLock){
      GameVars.instance.generateHealthBag();
    }
  }

  private void showMommyDForOptimize()
  {
    GameVars.instance.duterte.gameObject.SetActive(true);
    Invoke("PUT_CHARACTER_ON_ALL", 0.77f);
  }

  void PUT_CHARACTER_ON_ALL()
  {
    CharacterManager.instance.LOAD_PREV_USED_CHARACTER();
  }

	public void showNewWeaponNote(){
		uiNewWeaponNote.screen.SetActive(true);
		// The bars start at the same Y positions closeNewWeaponNote tweens back to, and the white
		// center starts fully transparent.
		lorravelTools.setGameObjectY(uiNewWeaponNote.upperBar,-114.27f,true);
		lorravelTools.setGameObjectY(uiNewWeaponNote.lowerBar,-115.5f,true);
		uiNewWeaponNote.whiteCenter.CrossFadeAlpha(0f,0f,false);

		//initialize a default scale
		lorravelTools.setScaleXY(uiNewWeaponNote.imageWeapon,0,0);
		// Hide every weapon image so only the unlocked one shows.
		for(int x = 0; x <= uiNewWeaponNote.imageWeapon.transform.childCount-1;x++){
			uiNewWeaponNote.imageWeapon.transform.GetChild(x).gameObject.SetActive(false);
		}
		// Find returns null and this line throws if no child carries the unlocked weapon's name.
		uiNewWeaponNote.imageWeapon.gameObject.transform.Find(GameVars.instance.stationUnlockWeaponName).gameObject.SetActive(true);
		// Looks up the display name; if nothing matches, weaponName keeps the text from the
		// previous note.
		for(int x = 0; x <= WeaponProperties.instance.weapons.Length-1;x++){
			if(GameVars.instance.stationUnlockWeaponName == WeaponProperties.instance.weapons[x].name){
				uiNewWeaponNote.weaponName.text = WeaponProperties.instance.weapons[x].screenName;
			}
		}
    // Cleared after use, so the name must be set again before the next note.
    GameVars.instance.stationUnlockWeaponName = string.Empty;

		lorravelTools.tweenPosition(uiNewWeaponNote.upperBar,0.7f,uiNewWeaponNote.upperBar.transform.localPosition.x,-44.6f,0f,"expo",true,true,"none");
		lorravelTools.tweenPosition(uiNewWeaponNote.lowerBar,0.7f,uiNewWeaponNote.lowerBar.transform.localPosition.x,-217.5f,0f,"expo",true,true,"none");
		Invoke("crossfadeAlphaWhiteCenterNewWep",0.12f);
		lorravelTools.tweenScale(uiNewWeaponNote.imageWeapon,0.55f,1f,1f,0.33f,"expo",true);


		// The note closes 2.75 s after opening, and deactivateScreenNewWep runs 0.75 s after that.
		Invoke("closeNewWeaponNote",2.75f);
	}

	void crossfadeAlphaWhiteCenterNewWep(){
		uiNewWeaponNote.whiteCenter.CrossFadeAlpha(1f,0.33f,false);
	}

	public void closeNewWeaponNote(){
		lorravelTools.tweenPosition(uiNewWeaponNote.upperBar,0.77f,uiNewWeaponNote.upperBar.transform.localPosition.x,-114.27f,0.25f,"expo",true,true,"none");
		lorravelTools.tweenPosition(uiNewWeaponNote.lowerBar,0.77f,uiNewWeaponNote.lowerBar.transform.localPosition.x,-115.5f,0.25f,"expo",true,true,"none");
		Invoke("deactivateScreenNewWep",0.75f);
		uiNewWeaponNote.whiteCenter.CrossFadeAlpha(0f,0.5f,false);
		lorravelTools.tweenScale(uiNewWeaponNote.imageWeapon,0.4f,0f,0f,0f,"circ",false);
	}
    
  void deactivateScreenNewWep(){
    uiNewWeaponNote.screen.SetActive(false);
  }

	public void closeUpgradeScreen(){
    // The banner returns only when closing over the main menu; on the game-over screen it stays
    // hidden and all sounds stop.
    if(!GameVars.instance.isOnGameOverScreen){
			  GameVars.instance.adMob.showBannerAds();
    }
		upgradeScreen.SetActive(false);

    if(GameVars.instance.isOnGameOverScreen){
      SoundSystem.instance.StopAllSounds();
    }
    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundClose,1f,false);
	}

  public void showUpgradeScreen()
	{
    // Ignored while GameVars.instance.napindutNaUngStart is set; showOptionScreen and
    // SHOW_POPCORN_GAME use the same guard.
    if(GameVars.instance.napindutNaUngStart) return;

      GameVars.instance.adMob.hideBannerAds();

		upgradeScreen.SetActive(true);
    Upgrades.instance.OpenUpgradeScreenWindow();

    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundTabClick, 1f, false);

    if (GameVars.instance.isOnGameOverScreen)
    {
      SoundSystem.instance.playShopMusic();
    }
	}

	public void nightVisionWarning(){
		nightVissionProperties.warningSign.SetActive(true);
		// Cancelling first keeps the sign up until 0.7 s after the latest call rather than the
		// first.
		CancelInvoke("disableNVWarning");
		Invoke("disableNVWarning",0.7f);
	}

	void disableNVWarning(){
		nightVissionProperties.warningSign.SetActive(false);
	}


  /// <summary>
  /// Counts a kill and, if no window is open and neither banner is animating, opens a 1.12 s
  /// window. Kills made while a banner animates still add to counterCombo and carry into the next
  /// window's count.
  /// </summary>
  public void comboChecker()
  {
    counterCombo++;
    if(!isCheck1SecCombo && doneAnimationCombo && isDoneHeadAnimUI)
    {
      Invoke("startCheckIn1Sec", 1.12f);
      isCheck1SecCombo = true;
    }
  }

  private void startCheckIn1Sec()
  {
    // Example: 6 kills shows "6 kills"; 4 kills shows nothing. The 1.7 s re-arm is scheduled
    // either way.
    if(counterCombo >= 5){
      showKillsCombo(counterCombo);
    }

    isCheck1SecCombo = false;
    counterCombo = 0;
    Invoke("setDoneAnimationCombo", 1.7f);
  }

  private void setDoneAnimationCombo()
  {
    doneAnimationCombo = true;
  }

  /// <summary>
  /// Both animation flags are required, so a kill banner blocks headshot windows and a headshot
  /// banner blocks kill windows.
  /// </summary>
  public void headShotChecker()
  {
    headShotCounter++;
    if(!isCheckingHeadCombo && isDoneHeadAnimUI && doneAnimationCombo){
      Invoke("startCheckHeadShotCombo",1.12f);
      isCheckingHeadCombo = true;
    }
  }

  void startCheckHeadShotCombo()
  {
      // comboName stays "wala" below 2 headshots, becomes "dalawa" at exactly 2 and "tatlo" at 3
      // or more; only the last two show a banner.
      string comboName = "wala";
      if(headShotCounter >= 2) comboName = "dalawa";
      if(headShotCounter >= 3) comboName = "tatlo";

      switch(comboName){
        case "dalawa":
          showDoubleHeadShot();
        break;

        case "tatlo":
          showTripleHeadShot();
        break;
      }

      headShotCounter = 0;
      isCheckingHeadCombo = false;
      // Re-arms headshot banners 2.33 s after the window closes, whether or not one was shown.
      Invoke("doneAnimationHeadShotUI",2.33f);
  }
  private void doneAnimationHeadShotUI()
  {
    isDoneHeadAnimUI = true;
  }

  public void showKillsCombo(int kills)
  {
    // A banner already on screen wins and the new count is dropped.
    if (comboHits.comboHitsContainer.activeSelf)
    {
      return;
    }

    comboHits.comboHitsContainer.SetActive(true);
    comboHits.killsText.text = kills + " kills";
    doneAnimationCombo = false;

    lorravelTools.setGameObjectX(comboHits.killsText.gameObject, -120, true);
    lorravelTools.setGameObjectX(comboHits.killsText.gameObject, -170, true);
    lorravelTools.setGameObjectX(comboHits.cool.gameObject, -200, true);
    lorravelTools.setGameObjectX(comboHits.great.gameObject, -200, true);
    lorravelTools.setGameObjectX(comboHits.wow.gameObject, -200, true);


    lorravelTools.tweenPosition(comboHits.killsText.gameObject, 0.12f, 75, comboHits.killsText.gameObject.transform.localPosition.y, 0.25f, "bounce", true, true, "none");
    lorravelTools.tweenPosition(comboHits.COMBOText.gameObject, 0.23f, 29.3f, comboHits.COMBOText.gameObject.transform.localPosition.y, 0f, "circ", true, true, "none");

    lorravelTools.tweenPosition(comboHits.killsText.gameObject, 0.33f, -170f, comboHits.killsText.gameObject.transform.localPosition.y, 1.33f, "circ", false, true, "none");
    lorravelTools.tweenPosition(comboHits.COMBOText.gameObject, 0.33f, -170f, comboHits.COMBOText.gameObject.transform.localPosition.y, 1.33f, "circ", false, true, "none");

    //x = 30
    float timeDelay = 0.72f;
    float speed = 0.33f;
    string comboName = string.Empty;

    // Thresholds overwrite in turn: 7 to 11 kills pick "cool", 12 to 24 "great", 25 or more "wow";
    // 5 or 6 leave comboName empty, so no label moves.
    if (kills >= 7)
    {//cool
      comboName = "cool";
    }
    if (kills >= 12)
    {//great
      comboName = "great";
    }
    if (kills >= 25)
    { //wow
      comboName = "wow";
    }

    switch (comboName)
    {
      case "cool":
        // Each label gets the 1f + timeDelay argument (1.72) when sliding in and 2.33f + timeDelay
        // (3.05) when sliding out, both before the container closes at 3.3 s.
        lorravelTools.tweenPosition(comboHits.cool.gameObject, speed, 30, comboHits.cool.gameObject.transform.localPosition.y, 1f + timeDelay, "circ", true, true, "none");
        lorravelTools.tweenPosition(comboHits.cool.gameObject, speed * 0.33f, -200f, comboHits.cool.gameObject.transform.localPosition.y, 2.33f + timeDelay, "circ", true, true, "none");
        break;
      case "great":
        lorravelTools.tweenPosition(comboHits.great.gameObject, speed, 30, comboHits.great.gameObject.transform.localPosition.y, 1f + timeDelay, "circ", true, true, "none");
        lorravelTools.tweenPosition(comboHits.great.gameObject, speed * 0.33f, -200f, comboHits.great.gameObject.transform.localPosition.y, 2.33f + timeDelay, "circ", true, true, "none");
        break;
      case "wow":
        lorravelTools.tweenPosition(comboHits.wow.gameObject, speed, 30, comboHits.wow.gameObject.transform.localPosition.y, 1f + timeDelay, "circ", true, true, "none");
        lorravelTools.tweenPosition(comboHits.wow.gameObject, speed * 0.33f, -200f, comboHits.wow.gameObject.transform.localPosition.y, 2.33f + timeDelay, "circ", true, true, "none");
        break;
    }

    // Hiding the container is what lets kill and headshot banners show again.
    Invoke("disableComboHItsContainer", 3.3f);
  }

  private void disableComboHItsContainer()
  {
    comboHits.comboHitsContainer.SetActive(false);
  }

  public void showDoubleHeadShot()
  {
    // Headshot banners also yield to a visible kill banner, since both test comboHitsContainer.
    if (comboHits.comboHitsContainer.activeSelf)
    {
      return;
    }

    isDoneHeadAnimUI = false;

    comboHits.headShotContainer.SetActive(true);
    comboHits.doubleText.gameObject.SetActive(true);
    comboHits.tripleText.gameObject.SetActive(false);

    // All three labels are parked off-screen left before tweening, so every showing starts from
    // the same place.
    lorravelTools.setGameObjectX(comboHits.headshotText.gameObject, -625, true);
    lorravelTools.setGameObjectX(comboHits.doubleText.gameObject, -600, true);
    lorravelTools.setGameObjectX(comboHits.tripleText.gameObject, -550, true);

    lorravelTools.tweenPosition(comboHits.doubleText.gameObject, 0.15f, -368,
      comboHits.doubleText.gameObject.transform.localPosition.y, 0f, "circ", true, true, "none");
    lorravelTools.tweenPosition(comboHits.headshotText.gameObject, 0.16f, -410,
      comboHits.headshotText.gameObject.transform.localPosition.y, 0.2f, "expo", true, true, "none");


    lorravelTools.tweenPosition(comboHits.doubleText.gameObject, 0.23f, -600,
      comboHits.doubleText.gameObject.transform.localPosition.y, 1.2f, "expo", true, true, "none");
    lorravelTools.tweenPosition(comboHits.headshotText.gameObject, 0.23f, -625,
      comboHits.headshotText.gameObject.transform.localPosition.y, 1.33f, "expo", true, true, "none");
  }

  public void showTripleHeadShot()
  {
    if (comboHits.comboHitsContainer.activeSelf)
    {
      return;
    }

    isDoneHeadAnimUI = false;

    comboHits.headShotContainer.SetActive(true);
    comboHits.doubleText.gameObject.SetActive(false);
    comboHits.tripleText.gameObject.SetActive(true);

    lorravelTools.setGameObjectX(comboHits.headshotText.gameObject, -625, true);
    lorravelTools.setGameObjectX(comboHits.doubleText.gameObject, -600, true);
    lorravelTools.setGameObjectX(comboHits.tripleText.gameObject, -550, true);

    lorravelTools.tweenPosition(comboHits.tripleText.gameObject, 0.15f, -358,
      comboHits.tripleText.gameObject.transform.localPosition.y, 0f, "circ", true, true, "none");
    lorravelTools.tweenPosition(comboHits.headshotText.gameObject, 0.16f, -410,
      comboHits.headshotText.gameObject.transform.localPosition.y, 0.2f, "expo", true, true, "none");


    lorravelTools.tweenPosition(comboHits.tripleText.gameObject, 0.23f, -600,
      comboHits.tripleText.gameObject.transform.localPosition.y, 1.2f, "expo", true, true, "none");
    lorravelTools.tweenPosition(comboHits.headshotText.gameObject, 0.23f, -625,
      comboHits.headshotText.gameObject.transform.localPosition.y, 1.33f, "expo", true, true, "none");
  }

  /// <summary>
  /// Shows only the group for uiBulletKind; call it whenever uiBulletKind changes, before
  /// updateUIBullet.
  /// </summary>
  public void updateUiBulletKind()
  {
    for(int x = 0; x <= UI_BULLETS.Length-1;x++){
      UI_BULLETS[x].SetActive(false);
    }
    UI_BULLETS[uiBulletKind].SetActive(true);
  }

  public void updateUIBullet()
	{
    int magCount = GameVars.instance.magazine;

    //set bullet max count
    if(!GameVars.instance.isUsingMainHandgun){
      // For weapons other than the main handgun, the icons shown never exceed the rounds left in
      // the magazine.
      if(magCount <= ui_bulletDeduct){
        ui_bulletDeduct = magCount;
      }
    }

    // Example with a handgun group of 8 icons and ui_bulletDeduct 8: this call shows icons 1 to 8
    // and leaves 7. Each later call shows one fewer, and the call showing only icon 1 drops it to
    // 0, which refills it to 8.
    for(int x = 1; x <= UI_BULLETS[uiBulletKind].transform.childCount ; x++)
    {
		if(x > ui_bulletDeduct){
          UI_BULLETS[uiBulletKind].transform.Find("bulletIcon (" + x + ")").gameObject.SetActive(false);
		}
		else{
          UI_BULLETS[uiBulletKind].transform.Find("bulletIcon (" + x + ")").gameObject.SetActive(true);
		}
    }
    ui_bulletDeduct--;

    // When the count runs out, it refills to the group's icon count for either kind of weapon; the
    // magazine clamp at the top of the next call trims it for non-handgun weapons.
    if(ui_bulletDeduct <= 0){
      if(GameVars.instance.isUsingMainHandgun){
        ui_bulletDeduct = UI_BULLETS[uiBulletKind].transform.childCount;
      }
      else{
        int transformCount = UI_BULLETS[uiBulletKind].transform.childCount;
        if(magCount <= ui_bulletDeduct){
          ui_bulletDeduct = magCount;
        }
        ui_bulletDeduct = transformCount;
      }
    }
  }

  void test()
  {
    
  }

  void startIntro()
  {

    if( PlayerPrefs.GetInt(GameVars.instance.saveFileName + "howOldAreYou") >= 3){
      gotoMainMenu();
      return;
    }

    SoundSystem.instance.StopAllSounds();
    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundIntroPiano, 0.77f, false);

    // Scene 0 shows at once, the overlay fades out over 0.72 s and back in at 7.25 s, and
    // nextIntroScene swaps scenes at 8.75 s.
    this.introCnt = 0;
    this.introBlack.gameObject.SetActive(true);
    introBlackFadeOut();
    Invoke("introBlackFadeIn",7.25f);
    this.introScenes[0].SetActive(true);
    Invoke("nextIntroScene",8.75f);

    // On this save's first intro, the skip prompt and button are hidden and the flag is saved, so
    // only later viewings offer a skip.
    if(PlayerPrefs.GetInt(GameVars.instance.saveFileName + introSaveName) == 0){
      tapToSkipIntro.SetActive(false);
      buttonSkipIntro.SetActive(false);
      PlayerPrefs.SetInt(GameVars.instance.saveFileName + introSaveName,1);
    }
  }

  void nextIntroScene()
  {
    // Scenes 1 and 2 are shown on the first two calls; the third call finds introCnt at 2 and ends
    // the intro, so introScenes needs at least three entries.
    if(this.introCnt >= 2){
      INTRO_SCREEN.SetActive(false);
      MainMenuManager.instance.startMainMenu();
      return;
    }

    for(int x = 0; x <= introScenes.Length-1; x++){
      introScenes[x].gameObject.SetActive(false);
    }
    
    this.introCnt++;
    this.introScenes[introCnt].SetActive(true);

    // Scene 2 gets its own sound and a longer slot, fading in at 6.5 s and ending at 7.7 s,
    // against 5.5 s and 6.7 s for scene 1.
    if(this.introCnt >= 2){
      SoundSystem.instance.StopAllSounds();
      SoundSystem.instance.playAudioClip(SoundSystem.instance.soundIntroGulat, 0.55f, false);

      Invoke("introBlackFadeIn",6.5f);
      Invoke("nextIntroScene",7.7f);
    }else{
      Invoke("introBlackFadeIn",5.5f);
      Invoke("nextIntroScene",6.7f);
    }
    
    // Each scene starts by fading the overlay out, and the fade-in scheduled above darkens it 1.2
    // s before the next swap.
    introBlackFadeOut();
  }

  void introBlackFadeIn()
  {
    introBlack.CrossFadeAlpha(1f,1f,false);
  }

  void introBlackFadeOut()
  {
    introBlack.CrossFadeAlpha(0f,0.72f,false);
  }

  public void skipIntro()
  {
    // Both timers are cancelled first because gotoMainMenu destroys INTRO_SCREEN, and a later
    // nextIntroScene would touch the destroyed scenes.
    CancelInvoke("introBlackFadeIn");
    CancelInvoke("nextIntroScene");
    SoundSystem.instance.StopAllSounds();
    introBlack.CrossFadeAlpha(1f,.55f,false);
    // Cancel then invoke, so repeated taps still go to the main menu once, 0.55 s after the last
    // tap, when the overlay has gone black.
    CancelInvoke("gotoMainMenu");
    Invoke("gotoMainMenu",.55f);
  }

  void gotoMainMenu()
  {
    INTRO_SCREEN.SetActive(false);
    // Destroyed rather than hidden, and UnloadUnusedAssets then frees assets left unreferenced;
    // the intro cannot be replayed afterward.
    Destroy(INTRO_SCREEN);
    Resources.UnloadUnusedAssets();
    MainMenuManager.instance.startMainMenu();
    introBlack.CrossFadeAlpha(0f,0.72f,false);
  }


	public void PAUSE_GAME(){
		// With timeScale 0, FixedUpdate and Invoke timers stop, so the infection meter, battery
		// drain and pending banner timers freeze until UNPAUSE_GAME.
		Time.timeScale = 0;
		pauseScreen.SetActive(true);
		gameIsPaused = true;
	}

	public void UNPAUSE_GAME(){
		// Restores GameVars.instance.gameSpeed rather than 1, so a changed game speed survives a
		// pause.
		Time.timeScale = GameVars.instance.gameSpeed;
		pauseScreen.SetActive(false);
		gameIsPaused = false;
	}
  
  // Update is called once per frame
  void Update () {
    if(gameIsPaused)return;

		string ammoCount;

		if(GameVars.instance.isInfiniteMagazine){
      // An infinite magazine shows the infinity sign instead of a count.
      ammoCount = '\u221E'.ToString();
		}else{
      ammoCount = GameVars.instance.magazine.ToString();
		}
		this.ammoCountTxt.text = ammoCount;


		this.survivorCounterTxt.text = string.Empty + GameVars.instance.survivorCount;

		this.injectionTextUI.text = string.Empty + antidote_count + "x";


    //generate MORE bonus weaops
    if( GameVars.instance.magazine <= 0 && !GameVars.instance.isInfiniteMagazine && !GameVars.instance.isBatWeapon){
      // Running out of finite ammo on any weapon but the bat queues a bonus weapon: after 0.77 s
      // while the train is stopped, 3.3 s on a handgun, 10 s otherwise. It then switches to weapon
      // 1.
      if(Station.instance.trainIsOnStop){
        Invoke("genAnotherBonusWeapon",.77f);
      }else{
        float time2Invoke = 10f;
        if(GameVars.instance.isHandgun){time2Invoke = 3.3f;}else{time2Invoke = 10f;}
        Invoke("genAnotherBonusWeapon",time2Invoke);
      }

			//switch to handgun
      GameVars.instance.duterte.setWeaponPropertiesAndEquipWpn(1);
    }
	}

  public void cancelInvokGenAnotherBonusWeapon()
  {
    CancelInvoke("genAnotherBonusWeapon");
  }
	

	/// <summary>
	/// Infection and battery change per fixed step rather than per frame.
	/// </summary>
	void FixedUpdate(){
    updateInfectedMeterBar();
    updateNightVBattery();
	}

	void updateNightVBattery(){
		if(!nightVissionHasCharge) return;
		if(!GameVars.instance.isNightVisionOn) return;

		// Example: from a full charge of 1, 1000 fixed steps leave 1 - 0.55 = 0.45.
		nightVissionBatteryCharge -= nightVissionBatteryDischarge;
		nightVissionProperties.batteryBar.fillAmount = nightVissionBatteryCharge;
		
		// Clamping and clearing nightVissionHasCharge makes NIGH_VISSION_OFF run once, and the
		// early return above stops further drain.
		if(nightVissionBatteryCharge <= 0f){
			nightVissionBatteryCharge = 0f;
			nightVissionHasCharge = false;
			GameVars.instance.NIGH_VISSION_OFF();
		}
  }
  
  public void genAnotherBonusWeapon(){
    GameVars.instance.generateBonusWeapon();
  }

  /// <summary>
  /// Hides menus and banners, clears combo state, parks combo labels, restarts the bonus weapon
  /// timer, and reloads item counts, locks and full life from Upgrades.instance.
  /// </summary>
  public void reset(){
		mainMenuNotUISCreen.SetActive(false);

    comboHits.comboHitsContainer.SetActive(false);
    uiInfectedMeterContainer.SetActive(false);

    isCheck1SecCombo = false;
    counterCombo = 0;
    doneAnimationCombo = true;
    headShotCounter = 0;
    isCheckingHeadCombo = false;
    isDoneHeadAnimUI = true;

    phoneNoteTextUI.SetActive(false); phoneUI.SetActive(false);

    infectedMeterVal = 0f;
    tutorialInjection.SetActive(false);
    buttonCircleUI.SetActive(false);

		//set all to original pos, kailangan to pag nalipat sa next lvl
    lorravelTools.setGameObjectX(comboHits.cool.gameObject,-215,true);
    lorravelTools.setGameObjectX(comboHits.great.gameObject,-215,true);
    lorravelTools.setGameObjectX(comboHits.wow.gameObject,-215,true);
    
		lorravelTools.setGameObjectX(comboHits.headshotText.gameObject,-665,true);
    lorravelTools.setGameObjectX(comboHits.doubleText.gameObject,-614,true);
    lorravelTools.setGameObjectX(comboHits.tripleText.gameObject,-614,true);

    // Cancelling first leaves one pending bonus weapon. After any game over its delay comes from
    // randomDecimal(1f, 12f); before that it is 25 s.
    CancelInvoke("genAnotherBonusWeapon");
		if(GameVars.gameOverCount >= 1){
			Invoke("genAnotherBonusWeapon", lorravelTools.randomDecimal(1f,12f));
		}else{
			Invoke("genAnotherBonusWeapon",25);
		}
    
    antidote_count = Upgrades.instance.itemUpgrade[0].buyCount;
    isLockAntidote = Upgrades.instance.itemUpgrade[0].isLock;

    // The antidote counter shows only when at least one is bought and the item is unlocked.
    if(antidote_count >= 1 && !isLockAntidote){
      injectionCounterContainer.SetActive(true);
    }else{
      injectionCounterContainer.SetActive(false); 
    }


    //Nightv private vars STARTS HERE
		if(!Upgrades.instance.itemUpgrade[4].isLock){
			nightVissionHasCharge = true;
			nightVissionBatteryCharge = 1f;
			nightVissionProperties.batteryBar.fillAmount = nightVissionBatteryCharge;
		}else{
			nightVissionHasCharge = false;
		}
    //Nightv private vars ENDS HERE

		//medkit var STARTS HERE
    healthbag_count = Upgrades.instance.itemUpgrade[2].buyCount;
    medicKit_count = Upgrades.instance.itemUpgrade[5].buyCount;

		this.isHealthBagLock = Upgrades.instance.itemUpgrade[2].isLock;
    this.isMedicKitLock = Upgrades.instance.itemUpgrade[5].isLock;
    
			// Life is set to the current level's max before origLife is taken, so
			// updateUIHealthBar clamps to this max; taking origLife first would clamp to the
			// previous value.
			Duterte.instance.life = Upgrades.instance.itemUpgrade[3].level[Upgrades.instance.itemUpgrade[3].currentLevel-1].value;
		//medkit var ENDS HERE 

		origLife = Duterte.instance.life;

		updateUIHealthBar();
		// The background bar's X scale is set to max life and the foreground's to current life, so
		// the foreground against the background shows the fraction left.
		lorravelTools.setScaleX(ui_hBarBg.gameObject,Duterte.instance.life);


		if(nightVissionHasCharge){
			nightVissionProperties.icon.SetActive(true);
          nightVissionProperties.triagleButton.SetActive(true);
			nightVissionProperties.tutorial.SetActive(false);
		}else{
      nightVissionProperties.triagleButton.SetActive(false);
			nightVissionProperties.tutorial.SetActive(false);

			Duterte.instance.hideNIghtVGoggles();
			nightVissionProperties.icon.SetActive(false);
			nightVissionProperties.triagleButton.SetActive(false);
		}
  }

	public void showNVTutorial(){
		// With no battery the tutorial never shows; otherwise it hides after 5 s.
		if(!nightVissionHasCharge){ return;}
		Invoke("disableNVTutorial",5f);
		nightVissionProperties.tutorial.SetActive(true);
	}

	public void disableNVTutorial(){
		nightVissionProperties.tutorial.SetActive(false);
	}

  /// <summary>
  /// Abs turns any argument into a loss, so 0.3 and -0.3 both take 0.3. Example: life 0.8 minus 0.4
  /// leaves 0.4, at or below 0.5, so an uninfected player becomes infected; 0 or less clamps to 0
  /// and plays the death animation.
  /// </summary>
  public void minusLifeMommyD(float val){
    Duterte.instance.life -= Mathf.Abs(val);
		if(!GameVars.instance.IS_INFECTED && Duterte.instance.life <= 0.5f)
		{
			GameVars.instance.INFECTED_BY_ZOMBIES();
		}

    if (Duterte.instance.life <= 0) {
			Duterte.instance.life = 0;
			Duterte.instance.gotoAnimationDead();
		}
		updateUIHealthBar();
	}

	public void UNLOCK_NEW_WEAPON(){	
		// stage_num is 1-based here. showNewWeaponNote reads
		// GameVars.instance.stationUnlockWeaponName, which must be set by the time it runs.
		WeaponProperties.instance.UNLOCK_NEW_WEAPON(Station.instance.eachStationProperties[Station.instance.stage_num-1].weaponToUnlockName);
		instance.showNewWeaponNote();
		GameVars.instance.naRandomizeNaUngBonusWeps = false;
	}

	public void UNLOCK_NEW_WEAPON2(){
		// Same as UNLOCK_NEW_WEAPON but uses the station's second weapon name.
		WeaponProperties.instance.UNLOCK_NEW_WEAPON(Station.instance.eachStationProperties[Station.instance.stage_num-1].weaponToUnlckNme2);
		instance.showNewWeaponNote();
		GameVars.instance.naRandomizeNaUngBonusWeps = false;
	}

	public void fullChargeLife(){
		// If the upgrade level rose since reset, updateUIHealthBar clamps this back to origLife.
		Duterte.instance.life = Upgrades.instance.itemUpgrade[3].level[Upgrades.instance.itemUpgrade[3].currentLevel-1].value;
		updateUIHealthBar();
	}

  public void addLife(float val){
    // No cap here; updateUIHealthBar cuts the result back to origLife.
    Duterte.instance.life += val;
	updateUIHealthBar();
  }

  public void updateUIHealthBar(){

		if(Duterte.instance.life >= origLife){
			Duterte.instance.life = origLife; //dont over the max life
		}

		// The bar is tinted at 0.5 life or below, the same threshold minusLifeMommyD uses for
		// infection.
		if(Duterte.instance.life <= 0.5f){
			lorravelTools.changeColorImage(new Color(250f,0,0,255f),ui_healthBar);
		}else{
			lorravelTools.changeColorImage(new Color(255,255,255,255),ui_healthBar);
		}

		// Life is used directly as the bar's X scale, in the same units reset gives ui_hBarBg.
		lorravelTools.setScaleX(ui_healthBar.gameObject,Duterte.instance.life);
  }

	public void saveTotalDucks(){
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "SAVE_TOTAL_DUCKS",TOTAL_DUCK);
	}

	public void minusDuck(int val){
		// A cost larger than the total is refused, so TOTAL_DUCK never goes below 0 here; a cost
		// equal to the total leaves 0.
		if(val > TOTAL_DUCK){
		  print("no more ducks to consume...");
		}else{
		  TOTAL_DUCK -= val;
      print("MINUS " + val);
		  saveTotalDucks();
		}
	}

  public void addDuck(int val){
		// Saved at once; val is neither bounded nor sign-checked.
		TOTAL_DUCK += val;
		saveTotalDucks();
	}
	
	public void saveTotalSurvivor(){
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "SAVE_TOTAL_SURVIVOR",TOTAL_SURVIVOR);
	}

  public void updateInfectedMeterBar(){
		// The meter runs only while infected; MOMMYD_IS_ZOMBY makes the transform happen once even
		// though the value keeps rising past 1.
		if(!GameVars.instance.IS_INFECTED){
			return;
		}
    infectedMeterVal += INFECTION_DECREASE_RATE;
    ui_infectedMeterBar.fillAmount = infectedMeterVal;

		if(infectedMeterVal >= 1f && !GameVars.instance.MOMMYD_IS_ZOMBY){
			//play transform animation to zombie
			Duterte.instance.transformToZomby();
			uiInfectedMeterContainer.SetActive(false);
			GameVars.instance.MOMMYD_IS_ZOMBY = true;
		}
  }

	public void showOptionScreen(){
    // Ignored while napindutNaUngStart is set, like showUpgradeScreen.
    if(GameVars.instance.napindutNaUngStart)return;

    GameVars.instance.adMob.hideBannerAds();
		optionScreen.SetActive(true);
    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundTabClick,1f,false);
	}

	public void hideOptionScreen(){
      GameVars.instance.adMob.showBannerAds();
		optionScreen.SetActive(false);
    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundClose, 1f, false);
	}

   public void FADE_IN_BLACK(float sec){
     // Alpha is forced to 0 instantly and then faded to 1, so the fade always starts from clear
     // even if the overlay was already black.
     this.blackFade.gameObject.SetActive(true);
     this.blackFade.CrossFadeAlpha(0f,0f,false); //instant
     this.blackFade.CrossFadeAlpha(1f,sec,false);
     // blkTrue keeps the overlay active 0.1 s after the fade; FADE_OUT_BLACK's blkfalse
     // deactivates it once it is clear.
     Invoke("blkTrue",sec + 0.1f);
   }

   public void FADE_OUT_BLACK(float sec){
     this.blackFade.gameObject.SetActive(true);
     this.blackFade.CrossFadeAlpha(0f,sec,false);
     Invoke("blkfalse",sec + 0.1f);
   }

   void blkfalse()
   {
     this.blackFade.gameObject.SetActive(false);
   }  
   void blkTrue(){
    this.blackFade.gameObject.SetActive(true);
   }

    //fastforward to another station for demo
   public void setStartLEVELCheat(int num)
   {
       // Starts at station num and adds timeBeforeNextStopStation of stations 0 through num to
       // meters. Example: num 2 adds three entries, so eachStationProperties needs num + 1
       // entries.
       Station.instance.samp_stagenum = num;
       Station.instance.FIRST_HINTO = 15;
       hideCheatStageSelect();
       GameVars.instance.startNow();

       for(int x = 0; x <= num ; x++){
         GameVars.instance.meters += Station.instance.eachStationProperties[x].timeBeforeNextStopStation;
       }
   }



    public void SHOW_POPCORN_GAME(){
        if(GameVars.instance.napindutNaUngStart) return;
        
		// At least one saved survivor is required; otherwise only the warning shows.
		if(TOTAL_SURVIVOR <= 0){
		  showWarnNoSurvivor();
		}else{

            if(PlayerPrefs.GetInt(GameVars.instance.saveFileName + "tutorialArrowPop") == 0){
                PlayerPrefs.SetInt(GameVars.instance.saveFileName + "tutorialArrowPop", 1);
            }

            GameVars.instance.adMob.hideBannerAds();
            
            this.popCornGameScreen.UIScreen.SetActive(true);

			this.popCornGameScreen.GameScreen.SetActive(true);
            // Hides whichever screen is current; CLOSE_POPCORN_GAME restores one by the same
            // isOnGameOverScreen test, so that flag must not change while the game is open.
            if(GameVars.instance.isOnGameOverScreen){
              GameVars.instance.gameOverScreenUI.SetActive(false);
            }else{
              GameVars.instance.mainMenuScreen.SetActive(false);
            }
            
		}
	}

    public void CLOSE_POPCORN_GAME(){
        if(!GameVars.instance.isOnGameOverScreen){
          GameVars.instance.adMob.showBannerAds();
        }
        
		this.popCornGameScreen.UIScreen.SetActive(false);

		this.popCornGameScreen.GameScreen.SetActive(false);
		if(GameVars.instance.isOnGameOverScreen){
          GameVars.instance.gameOverScreenUI.SetActive(true);
        }else{
          GameVars.instance.mainMenuScreen.SetActive(true);
        }
	}

	public void showWarnNoSurvivor(){
		this.warnNoSurvivor.SetActive(true);
	}

	public void showCheatStageSelect(){
		screenStageSelect.SetActive(true);
		// Needs an active object tagged "pwrCheat" with a Text; FindWithTag returns null otherwise
		// and this line throws.
		GameObject.FindWithTag("pwrCheat").GetComponent<Text>().text = "pwr: " + WeaponProperties.instance.getWeaponsLevel();
		instance.CHEAT_IS_ON = true;
	}

	public void hideCheatStageSelect(){
		screenStageSelect.SetActive(false);
	}

  public void showBuyDuckScreen()
  {
    this.BUYDUCK_SCREEN.SetActive(true);
    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1f, false);
  }

  public void hideBuyDuckScreen()
  {
    Upgrades.instance.hidePopupGun();
    this.BUYDUCK_SCREEN.SetActive(false);
    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundClose, 1f, false);
  }

	public void closeBuyTicket(){
		this.TICKET_SCREEN.SetActive(false);
		GameVars.instance.adMob.showBannerAds();
    SoundSystem.instance.playAudioClip(SoundSystem.instance.soundClose, 1f, false);
	}

  public void showTicketScreen()
  {
    this.TICKET_SCREEN.SetActive(true);
		BuyTicketManager.instance.OnEnableTicketScreen();
		GameVars.instance.adMob.hideBannerAds();
  }


  public void showNoInternet()
  {
    noInternetScreen.SetActive(true);
  }

  public void openEllerexPage()
  {
    Application.OpenURL("http://www.facebook.com/example-games-page/");
  }

	/// <summary>
	/// These three only log; the banner calls elsewhere in this class go through
	/// GameVars.instance.adMob.
	/// </summary>
	public void hideBannerAds()
	{	
    print("bannerAdHide");
	}

  public void moregames(){
    Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.game");
  }

  public void showBannerAds()
  {
    print("bannerAdShow");
  }

  public void showInterAds()
  {
    print("InterAdShow");
  }

}
