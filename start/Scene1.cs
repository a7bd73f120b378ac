// Scene 1: the game. Every manager and component of src/ the game uses, placed and wired as the
// inspector would. The pool's prefabs, the player's body, the character GAF prefabs, the floor,
// walls and layers come from start/Gameplay.cs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sdkbox;

/// <summary>
/// Registered by Scenes.Register as scene 1's builder. It keeps no state of its own: Build and each
/// helper make objects and write references into the components passed to them, and every one of
/// those references is a field that the game's components read later.
/// </summary>
public static class Scene1
{
	/// <summary>
	/// The order of steps matters because later steps read what earlier ones stored.
	/// Gameplay.Prefabs fills wp.weapons before BuildUpgradeScreen reads it, BuildCharacterScreen
	/// sets charMgr.screen before the character loop parents slots to it, and Gameplay.World fills
	/// the world before colliderFromZombies is looked up. Make.Fill runs last, after every named
	/// reference has been set.
	/// </summary>
	public static void Build()
	{
		// Scene 0's builder filled the same static list, so clearing it here leaves only this
		// scene's canvas for "show" to walk; Scenes.Canvas below adds that canvas back.
		Scenes.UIRoots.Clear();
		Gameplay.Layers();

		// ---------------------------------------------------------------- managers
		// Singletons set their instance in Awake or Start, so they sit on active objects. They are
		// made first, so they wake up before the scenery that reads them.
		GameObject gvObj = Make.Obj("GameVars");
		GameVars gv = gvObj.Add<GameVars>();
		GameObject mgrObj = Make.Obj("Manager");
		Manager mgr = mgrObj.Add<Manager>();
		GameObject stationObj = Make.Obj("Station");
		Station station = stationObj.Add<Station>();
		GameObject soundObj = Make.Obj("SoundSystem");
		soundObj.Add<AudioSource>();
		// The SoundSystem object carries its own AudioSource as well as the seven looping child
		// sources that BuildSounds makes.
		SoundSystem sound = soundObj.Add<SoundSystem>();
		SoundZombyManager szm = Make.Obj("SoundZombyManager").Add<SoundZombyManager>();
		// The pool starts empty here. Gameplay.Prefabs fills objectPrefabs further down, and
		// PoolPrefab searches that list by name.
		ObjectPool pool = Make.Obj("ObjectPoolManager").Add<ObjectPool>();
		// wp.weapons is set once the pool holds its prefabs. BuildUpgradeScreen indexes this same
		// array for slot names, so it has to be built after that assignment.
		WeaponProperties wp = Make.Obj("WeaponProperties").Add<WeaponProperties>();
		Upgrades upgrades = Make.Obj("Upgrades").Add<Upgrades>();
		// Its fields come from three places: gafParent under the player, screen and the badges
		// from BuildCharacterScreen, and mainCharacters from the loop near the end of Build.
		CharacterManager charMgr = Make.Obj("CharacterManager").Add<CharacterManager>();
		// Also filled in three places: its clip in BuildSounds, subwayText in BuildHud, and the
		// dark overlay and sparks in BuildSubway.
		SubwayManager subway = Make.Obj("SubwayManager").Add<SubwayManager>();
		StopWatch stopWatch = Make.Obj("StopWatch").Add<StopWatch>();
		MainMenuManager mmm = Make.Obj("MainMenuManager").Add<MainMenuManager>();
		GameOverManager gom = Make.Obj("GameOverManager").Add<GameOverManager>();
		BuyTicketManager ticket = Make.Obj("BuyTicketManager").Add<BuyTicketManager>();
		IAP iap = Make.Obj("IAP").Add<IAP>();
		// BuildInAppPurchase later copies six of this component's methods into the IAP component's
		// callback fields.
		InAppPurchase inApp = Make.Obj("InAppPurchase").Add<InAppPurchase>();
		GoogleMobileAdsDemoScript adMob = Make.Obj("AdMob").Add<GoogleMobileAdsDemoScript>();
		// These four components are added without a local, so nothing in Build sets any of their
		// fields.
		Make.Obj("UnityAds").Add<UnityAds>();
		Make.Obj("VungleAds").Add<VungleAds>();
		Make.Obj("InternetChecker").Add<InternetChecker>();
		Make.Obj("DontDestroyOnLoadLorravel").Add<DontDestroyOnLoadLorravel>();

		// ---------------------------------------------------------------- world
		GameObject world = Make.Obj("World");
		Gameplay.World(world.transform);
		// The whole World object, including the scenery added below, becomes GameVars.background.
		gv.background = world;

		// The player, named "MommyD" (Enemy checks that name). Manager.showMommyDForOptimize shows
		// it 0.075 s after the start, so it starts hidden.
		GameObject mommyD = Make.Obj("MommyD", (Transform)null, false);
		// The player component lives on the MommyD object made just above. Gameplay.Player builds
		// the body, and the component is then handed to GameVars.
		Duterte duterte = mommyD.Add<Duterte>();
		Gameplay.Player(duterte);
		gv.duterte = duterte;
		// Because gafParent is a child of MommyD, it shares the player's active state.
		charMgr.gafParent = Make.Obj("gafParent", mommyD);

		// The pool and its prefabs (bombs are taken from it by name).
		Gameplay.Prefabs(pool);
		// The grenade and mine prefabs are looked up by name in the pool that Gameplay.Prefabs
		// just filled. If either name is absent, PoolPrefab returns null and Data.Weapons receives
		// null in its place.
		wp.weapons = Data.Weapons(PoolPrefab(pool, Gameplay.GRENADE), PoolPrefab(pool, Gameplay.MINE));

		// This is the scene's only UI root. Every screen made below is one of its direct children,
		// which is what "show" lists under screens.
		GameObject canvas = Scenes.Canvas("Canvas");

		// ---------------------------------------------------------------- sounds
		BuildSounds(sound, szm, subway);

		// ---------------------------------------------------------------- GameVars
		gv.adMob = adMob;
		gv.canvas = canvas;
		// The other GameVars references are set in the UI and Make.Fill steps. This value and the
		// list are the only plain data given here, and the list starts empty.
		gv.groundSpeed = 0.1f;
		gv.ENEMY_ARRAY = new List<string>();
		// Find looks for a direct child of World named "colliderFromZombies", which Gameplay.World
		// has to create. If it is absent, Find returns null and reading .gameObject throws, so the
		// scene would fail to build.
		gv.colliderFromZombies = world.transform.Find("colliderFromZombies").gameObject;

		// ---------------------------------------------------------------- UI screens
		// In drawing order; the ones the code opens later start hidden.
		GameObject loading = Make.Obj("loadingScreen", canvas);       // GameVars hides it after 1 s
		Make.Txt(loading, "label", "Loading...");
		gv.loadingScreen = loading;

		BuildIntro(canvas, mgr);
		// The menu, HUD and game-over roots are returned so that the Make.Fill calls at the end
		// can search under them.
		GameObject mainMenu = BuildMainMenu(canvas, gv, mgr, mmm);
		GameObject hud = BuildHud(canvas, gv, mgr, stopWatch, subway, ticket);
		BuildControls(canvas, gv, mgr);
		GameObject gameOver = BuildGameOver(canvas, gv, gom, upgrades);
		// This must come after wp.weapons is set, because it builds the gun upgrades and slot
		// names from that array.
		BuildUpgradeScreen(canvas, mgr, upgrades, wp);
		BuildCharacterScreen(canvas, charMgr);
		// The ticket slots are sized from ticket.startStations as that array stands when Build
		// runs, because Build itself never sets it.
		BuildSmallScreens(canvas, gv, mgr, ticket);
		BuildNewWeaponNote(canvas, mgr);
		BuildEnding(canvas, gv, mgr);
		BuildPopcorn(canvas, mgr);
		BuildInAppPurchase(canvas, iap, inApp);

		// These four overlays are added to the canvas after every screen, so in drawing order they
		// come last and lie over all of them.
		gv.nightVisionScreenUI = Make.Obj("nightVision", canvas, false);
		gv.noiseScreenEffect = Make.Obj("noise", canvas, false);
		mgr.blackFade = Make.Img(canvas, "blackFade", false);
		mgr.introBlack = Make.Img(canvas, "introBlack", false);

		// ---------------------------------------------------------------- world scenery
		BuildStation(world, station, gv);
		BuildSubway(world, subway);
		BuildMenuWorld(world, mgr, mmm);
		BuildGameOverWorld(world, mgr, gom);

		// ---------------------------------------------------------------- characters
		// price texts and lock badges live on the character screen (BuildCharacterScreen made it).
		charMgr.mainCharacters = new CharacterManager.MainChar[3];
		// The loop makes one entry for each of the three characters. Each entry gets a slot under
		// the character screen, named after Data.CharacterNames[k], that holds its price text and
		// its lock badge. The selected position comes from Data.CharacterSelectedPosX[k].
		for (int k = 0; k < 3; k++)
		{
			CharacterManager.MainChar c = new CharacterManager.MainChar();
			c.characterGaf = Gameplay.CharacterGaf(k);
			c.selectedPosX = Data.CharacterSelectedPosX[k];
			GameObject slot = Make.Obj(Data.CharacterNames[k], charMgr.screen);
			c.price = Make.Txt(slot, "price", "" + Data.CharacterPrices[k]);
			// The expression k != 0 passes false only for character 0. Its badge is made inactive
			// like the hidden screens, while characters 1 and 2 start with their badges active.
			c.lockedStatus = Make.Obj("locked", slot, k != 0);
			charMgr.mainCharacters[k] = c;
		}

		// ---------------------------------------------------------------- the rest
		// StopWatch counts the phone call down and then rings GameVars.CALL_PHONE_NOW.
		stopWatch.isCountdown = true;
		stopWatch.sendMessageGameObjContainer = gvObj;
		// The target is a method name held as a string. If GameVars.CALL_PHONE_NOW is renamed and
		// this string is left unchanged, nothing fails at build time; the countdown simply reaches
		// no method.
		stopWatch.functionName = "CALL_PHONE_NOW";

		// Remaining blank objects the code only switches or moves.
		Make.Fill(mgr, hud);
		// The names after the root are fields Fill is told to pass over, as in the Fill call that
		// ends BuildUpgradeScreen.
		Make.Fill(gv, hud, "bombPrefab", "weaponPointGen", "weaponPointCap");
		Make.Fill(mmm, mainMenu);
		Make.Fill(gom, gameOver);
		Make.Fill(charMgr, charMgr.screen);
		Make.Fill(stopWatch, hud);
		Make.Fill(subway, hud);
		Make.Fill(ticket, hud);
		// InAppPurchase's leftover objects are searched for across the whole canvas rather than
		// under one screen.
		Make.Fill(inApp, canvas);
	}

	// ==================================================================== helpers

	/// <summary>The pool prefab of that name (set by Gameplay.Prefabs).</summary>
	static GameObject PoolPrefab(ObjectPool pool, string name)
	{
		// This is a linear search by object name; the first match wins and null comes back when no
		// prefab has that name.
		foreach (GameObject p in pool.objectPrefabs)
			if (p.name == name) return p;
		return null;
	}

	/// <summary>
	/// Every label made this way is named "label", so in "show" output its path ends in "/label"
	/// under its screen.
	/// </summary>
	static Text Label(GameObject parent, string text)
	{
		return Make.Txt(parent, "label", text);
	}

	// ==================================================================== sounds

	static void BuildSounds(SoundSystem sound, SoundZombyManager szm, SubwayManager subway)
	{
		// The 7 music slots, in SoundSystem's order.
		string[] slots = new string[] { "wreckingballMusic", "introMusic", "gameplayMusic", "stationMusic", "birthdayMusic", "popcornMusic", "shopMusic" };
		// The array is sized from the slot list, so its indices follow the list's order.
		sound.mySounds = new AudioSource[slots.Length];
		for (int i = 0; i < slots.Length; i++)
		{
			// Each slot is a child of the SoundSystem object, and its name and clip are both taken
			// from the slot name.
			GameObject s = Make.Obj(slots[i], sound.gameObject);
			AudioSource a = s.Add<AudioSource>();
			a.clip = Make.Clip(slots[i]);
			a.loop = true;
			sound.mySounds[i] = a;
		}
		// Make.Clips is given a base name and a count, for example five voice clips, two flesh
		// hits and three guitar hits. FillClips then fills whatever clip fields were not set
		// explicitly.
		sound.DuterteVoice = Make.Clips("DuterteVoice", 5);
		sound.soundHitFlesh = Make.Clips("soundHitFlesh", 2);
		sound.guitarHitSound = Make.Clips("guitarHitSound", 3);
		Make.FillClips(sound);

		// Index 2 is "gameplayMusic" in the slot list above, so reordering that list would hand
		// SoundZombyManager a different source.
		szm.gameplayMusic = sound.mySounds[2];
		// This makes one clip more than there are station names.
		szm.StationNames = Make.Clips("stationName", Data.StationNames.Length + 1);
		szm.transformToZomby = Make.Clips("transformToZomby", 3);
		Make.FillClips(szm);

		subway.sound = Make.Clip("trainSound");
	}

	// ==================================================================== intro

	static void BuildIntro(GameObject canvas, Manager mgr)
	{
		GameObject intro = Make.Obj("intro", canvas);
		mgr.INTRO_SCREEN = intro;
		// The loop takes story texts 0 to 2 from Data.IntroStory, so that array needs at least
		// three entries or the indexing throws.
		mgr.introScenes = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject scene = Make.Obj("introScene (" + i + ")", intro, false);
			Make.Txt(scene, "story", Data.IntroStory[i]);
			mgr.introScenes[i] = scene;
		}
		mgr.tapToSkipIntro = Make.Txt(intro, "tapToSkipIntro", "Tap to skip").gameObject;
		mgr.buttonSkipIntro = Make.Obj("buttonSkipIntro", intro);
	}

	// ==================================================================== main menu

	static GameObject BuildMainMenu(GameObject canvas, GameVars gv, Manager mgr, MainMenuManager mmm)
	{
		// The main menu's UI: GameVars.mainMenuGameObject and mainMenuScreen are this one screen
		// (startMainMenu shows it, startNow and the popcorn game hide it).
		GameObject menu = Make.Obj("mainMenu", canvas, false);
		// Both fields point at one object, so showing or hiding either one affects the other.
		gv.mainMenuGameObject = menu;
		gv.mainMenuScreen = menu;

		mgr.versionNum = Make.Txt(menu, "versionNum");

		// Made with the false flag. MainMenuManager holds it as tapToStart, and wiggleAnim is
		// attached to the object itself.
		GameObject tap = Make.Obj("tapToStart", menu, false);
		Label(tap, "TAP TO START");
		tap.Add<wiggleAnim>();
		mmm.tapToStart = tap;

		// Shown once per save: the first time the menu opens.
		GameObject hint = Make.Obj("firstTimeHint", menu);
		Label(hint, "Tap the train to board!");
		hint.Add<showOnce>().save_key = "firstTimeHint";

		mmm.buttonPopcorn = Make.Obj("buttonPopcorn", menu, false);
		mmm.buttonUpgrade = Make.Obj("buttonUpgrade", menu, false);
		// The tag matches the object's name, and the object sits under the upgrade button, so it
		// shares that button's active state.
		Make.Obj("arrowLiet2", mmm.buttonUpgrade).Tag("arrowLiet2");
		mmm.medalOfHonor = Make.Obj("medalOfHonor", menu, false);
		gv.sponsorMoreGamesButton = Make.Obj("buttonMoreGames", menu);

		// The ducks button with its notification counter (GameVars.updateDuckNotifyCounter finds
		// them by tag; the game-over screen has its own pair).
		gv.popDucksButton = PopDucksButton(menu);

		// The train and the zombies that run to it.
		mmm.zom1 = Make.Obj("zom1", menu).At(330f, -223f);
		// zom1 and zom2 stand at mirrored x positions, plus and minus 330. The TRAIN is at 247.06,
		// and its container child moves with it.
		mmm.zom2 = Make.Obj("zom2", menu).At(-330f, -205f);
		mmm.TRAIN = Make.Obj("TRAIN", menu).At(247.06f, -190f);
		mmm.containerCharacterInsideTrain = Make.Obj("containerCharacterInsideTrain", mmm.TRAIN);
		mmm.zombyWalk = Make.Obj("zombyWalk", menu).At(-337.54f, -200f);
		return menu;
	}

	/// <summary>
	/// This is called twice, once for the main menu and once for the game-over screen, so two
	/// objects carry each of the tags redNotifyPop and popDucksCounterNotify. Only the menu's copy
	/// is stored, in gv.popDucksButton.
	/// </summary>
	static GameObject PopDucksButton(GameObject parent)
	{
		GameObject button = Make.Obj("popDucksButton", parent);
		Make.Obj("redNotifyPop", button).Tag("redNotifyPop");
		Make.Txt(button, "popDucksCounterNotify").gameObject.Tag("popDucksCounterNotify");
		Make.Obj("arrow", button).Add<wiggleAnim>();
		return button;
	}

	static void BuildMenuWorld(GameObject world, Manager mgr, MainMenuManager mmm)
	{
		// The main menu's world objects; MainMenu shoots casings from the menu's gun point.
		GameObject menuWorld = Make.Obj("mainMenuWorld", world, false);
		// This world-side menu root is kept separately from the UI menu. It starts with the false
		// flag under World, not under the canvas.
		mgr.mainMenuNotUISCreen = menuWorld;
		MainMenu menu = menuWorld.Add<MainMenu>();
		// World objects use world units, as here, while canvas children use positions in the
		// hundreds.
		menu.pointBullet = Make.Obj("pointBullet", menuWorld).At(-1.5f, 0.5f);
		menu.boomCircle = Make.Obj("boomCircle", menuWorld);
		// A plane crossing the menu's sky.
		Make.Sprite(menuWorld, "plane").At(-12f, 4f).Add<MoveX>().mainSpeed = 0.005f;
	}

	// ==================================================================== HUD and controls

	static GameObject BuildHud(GameObject canvas, GameVars gv, Manager mgr, StopWatch stopWatch, SubwayManager subway, BuyTicketManager ticket)
	{
		// The HUD is made with the false flag; gv.gameStatGameObject and the Make.Fill calls for
		// Manager, StopWatch, SubwayManager and BuyTicketManager all refer to it.
		GameObject hud = Make.Obj("gameStats", canvas, false);
		gv.gameStatGameObject = hud;

		mgr.ammoCountTxt = Make.Txt(hud, "ammoCount");
		mgr.survivorCounterTxt = Make.Txt(hud, "survivorCounter");
		mgr.ui_hBarBg = Make.Obj("healthBarBg", hud);
		mgr.ui_healthBar = Make.Img(hud, "healthBar");

		mgr.injectionCounterContainer = Make.Obj("injectionCounter", hud, false);
		mgr.injectionTextUI = Make.Txt(mgr.injectionCounterContainer, "injectionText");
		// The injection Animator sits on the container itself, alongside the text child.
		mgr.injectionAnimator = mgr.injectionCounterContainer.Add<Animator>();
		mgr.tutorialInjection = Make.Obj("tutorialInjection", hud, false);
		Label(mgr.tutorialInjection, "Infected! Use the injection");

		mgr.uiInfectedMeterContainer = Make.Obj("infectedMeter", hud, false);
		mgr.ui_infectedMeterBar = Make.Img(mgr.uiInfectedMeterContainer, "bar");

		// The phone call: the ringing icon with its countdown, and the note that pops up.
		mgr.phoneUI = Make.Obj("phoneUI", hud, false);
		// The countdown text sits inside phoneUI, so it is shown or hidden with it.
		stopWatch.label = Make.Txt(mgr.phoneUI, "countdown", "0:00:00");
		mgr.phoneNoteTextUI = Make.Txt(hud, "phoneNote", "Your son will call! Answer it!", false).gameObject;

		// The six ammo strips, one per UICounterKind, each with its "bulletIcon (n)" icons.
		mgr.UI_BULLETS = new GameObject[Data.BulletStripNames.Length];
		for (int k = 0; k < mgr.UI_BULLETS.Length; k++)
		{
			// Only strip 0 gets true for its active flag; the others start with false.
			GameObject strip = Make.Obj("bullets_" + Data.BulletStripNames[k], hud, k == 0);
			// Icons are numbered from 1, so a strip with four icons holds "bulletIcon (1)" to
			// "bulletIcon (4)".
			for (int n = 1; n <= Data.BulletStripIcons[k]; n++) Make.Obj("bulletIcon (" + n + ")", strip);
			mgr.UI_BULLETS[k] = strip;
		}
		// This is set to strip 0's icon count, the same number the loop above used to make that
		// strip's icons, so both follow Data.BulletStripIcons.
		mgr.ui_bulletDeduct = Data.BulletStripIcons[0];

		// Combo pop-ups (Manager.Start hides the kills container).
		GameObject combo = Make.Obj("comboHits", hud);
		// ComboHits is a plain nested class. It is created here and then filled field by field, as
		// are NightVissionProperties, StatsProperties, UINewWeapon, EndingScreen and PopCornGame
		// below.
		mgr.comboHits = new Manager.ComboHits();
		mgr.comboHits.comboHitsContainer = combo;
		mgr.comboHits.killsText = Make.Txt(combo, "kills");
		mgr.comboHits.COMBOText = Make.Txt(combo, "COMBO", "COMBO");
		// COOL, GREAT and WOW all share x -215, so they overlap.
		mgr.comboHits.cool = Make.Txt(combo, "cool", "COOL!").At(-215f, 0f);
		mgr.comboHits.great = Make.Txt(combo, "great", "GREAT!").At(-215f, 0f);
		mgr.comboHits.wow = Make.Txt(combo, "wow", "WOW!").At(-215f, 0f);
		GameObject head = Make.Obj("headShot", hud, false);
		mgr.comboHits.headShotContainer = head;
		// The HEADSHOT text sits at x -665, and DOUBLE and TRIPLE share x -614.
		mgr.comboHits.headshotText = Make.Txt(head, "headshot", "HEADSHOT").At(-665f, 0f);
		mgr.comboHits.doubleText = Make.Txt(head, "double", "DOUBLE").At(-614f, 0f);
		mgr.comboHits.tripleText = Make.Txt(head, "triple", "TRIPLE").At(-614f, 0f);

		// Night vision: the battery, its icon and button, the warning and tutorial.
		GameObject nv = Make.Obj("nightVission", hud);
		mgr.nightVissionProperties = new Manager.NightVissionProperties();
		mgr.nightVissionProperties.uiContainer = nv;
		mgr.nightVissionProperties.icon = Make.Obj("icon", nv, false);
		// The battery bar is a child of the icon, which is made with false, so the bar is hidden
		// with it.
		mgr.nightVissionProperties.batteryBar = Make.Img(mgr.nightVissionProperties.icon, "battery");
		mgr.nightVissionProperties.triagleButton = Make.Obj("triangleButton", nv, false);
		mgr.nightVissionProperties.warningSign = Make.Txt(nv, "warning", "NO BATTERY", false).gameObject;
		mgr.nightVissionProperties.tutorial = Make.Txt(nv, "tutorial", "Too dark? Use night vision!", false).gameObject;

		gv.bulletIcon = Make.Obj("bulletIcon", hud);
		gv.grenadeIcon = Make.Obj("grenadeIcon", hud, false);
		subway.subwayText = Make.Txt(hud, "subwayText", "SUBWAY", false);

		// The start station's name, faded in after a ticket purchase.
		ticket.stationNameOnGameplay = Make.Txt(hud, "stationName", "", false);
		ticket.greyOnText = Make.Txt(hud, "stationNameCaption", "STARTING AT", false);
		return hud;
	}

	static void BuildControls(GameObject canvas, GameVars gv, Manager mgr)
	{
		GameObject controls = Make.Obj("controls", canvas, false);
		gv.controlsGameObject = controls;
		// These four buttons are created but not stored in any field.
		Make.Obj("buttonBackward", controls);
		Make.Obj("buttonForward", controls);
		Make.Obj("buttonFire", controls);
		Make.Obj("buttonPause", controls);
		mgr.buttonCircleUI = Make.Obj("buttonCircle", controls, false);
		mgr.buttonTriangleUI = Make.Obj("buttonTriangle", controls, false);
	}

	// ==================================================================== game over

	static GameObject BuildGameOver(GameObject canvas, GameVars gv, GameOverManager gom, Upgrades upgrades)
	{
		GameObject over = Make.Obj("gameOver", canvas, false);
		gv.gameOverScreenUI = over;

		GameObject score = Make.Obj("SCORE", over);
		gom.SCORE = score;
		Text scoreLabel = Make.Txt(score, "label", "SCORE");
		gv.scoreText = Make.Txt(score, "score", "0");
		gv.bestText = Make.Txt(score, "best", "BEST");
		gv.newBestText = Make.Txt(score, "newBest", "NEW BEST!", false);
		// scoringBuset pairs the SCORE label with the score number text.
		gom.scoringBuset = new GameObject[] { scoreLabel.gameObject, gv.scoreText.gameObject };

		gom.survivorCounter = Make.Obj("survivorCounter", over, false);
		gom.survTxt = Make.Txt(gom.survivorCounter, "count");
		gom.duckCounter = Make.Obj("duckCounter", over, false);
		gom.duckTxt = Make.Txt(gom.duckCounter, "count");
		gom.newContxt = Make.Obj("newContxt", over, false);
		gom.tapRestart = Make.Obj("tapRestart", over, false);
		Label(gom.tapRestart, "TAP TO RESTART");
		gom.BUTTON_FOR_RESTART = Make.Obj("buttonRestart", over, false);
		gom.arrowPopDuckTutorial = Make.Obj("arrowPopDuckTutorial", over, false);
		PopDucksButton(over);

		upgrades.notifyAlertGameOver = Make.Obj("upgradeNotify", over, false);

		// The birthday cake: candleDigitObj[d-1] shows a d-digit age, with candleNumbers1..d, each
		// holding "candle (0)".."candle (9)".
		GameObject cake = Make.Obj("cake", over);
		gom.cake = cake;
		gom.candleDigitObj = new GameObject[5];
		// Here d runs from 1 to 5. Group "candles" + d holds d rows, named candleNumbers1 to
		// candleNumbers d, and each row holds ten digit texts, candle (0) to candle (9). For
		// example, candles3 has three rows for a three-digit age. Across the five groups that
		// makes 15 rows and 150 texts, and each group is stored at index d-1.
		for (int d = 1; d <= 5; d++)
		{
			GameObject group = Make.Obj("candles" + d, cake, false);
			for (int j = 1; j <= d; j++)
			{
				GameObject digits = Make.Obj("candleNumbers" + j, group);
				for (int k = 0; k <= 9; k++) Make.Txt(digits, "candle (" + k + ")", "" + k, false);
			}
			gom.candleDigitObj[d - 1] = group;
		}
		return over;
	}

	static void BuildGameOverWorld(GameObject world, Manager mgr, GameOverManager gom)
	{
		// The station the train drops the player at, with its name board.
		GameObject w = Make.Obj("gameOverWorld", world, false);
		mgr.gameOverScreenNotUI = w;
		// The train sits at x 202, and containerLoobTrain, as its child, moves with it.
		gom.train = Make.Obj("train", w).At(202f, 0f);
		gom.containerLoobTrain = Make.Obj("containerLoobTrain", gom.train);
		gom.zombyWalk = Make.Obj("zombyWalk", w).At(-332.72f, 0f);
		gom.containerLabasTrain = Make.Obj("containerLabasTrain", w);
		gom.billboard = Make.Obj("billboard", w);
		gom.stationNames = new GameObject[Data.StationNames.Length];
		// Each station gets one board under the billboard, named after the station and showing its
		// name in upper case. All boards start with false.
		for (int i = 0; i < Data.StationNames.Length; i++)
			gom.stationNames[i] = Make.Txt(gom.billboard, Data.StationNames[i], Data.StationNames[i].ToUpper(), false).gameObject;
	}

	// ==================================================================== upgrades (shop)

	static void BuildUpgradeScreen(GameObject canvas, Manager mgr, Upgrades upgrades, WeaponProperties wp)
	{
		GameObject shop = Make.Obj("upgrade", canvas, false);
		mgr.upgradeScreen = shop;

		// The gun upgrade data comes from the weapon list that Data.Weapons built.
		upgrades.gunUpgrade = Data.GunUpgrades(wp.weapons);
		upgrades.itemUpgrade = Data.ItemUpgrades();

		upgrades.totalDuckText = Make.Txt(shop, "totalDucks", "0");
		upgrades.tabWeapon = Make.Obj("tabWeapon", shop);
		upgrades.tabWeaponTxt = Make.Txt(upgrades.tabWeapon, "label", "WEAPONS");
		upgrades.tabItems = Make.Obj("tabItems", shop);
		upgrades.tabItemsTxt = Make.Txt(upgrades.tabItems, "label", "ITEMS");

		// The weapon slots, scrolled in their container (UIShopSlotChecker shows those in view).
		upgrades.weaponScreen = Make.Obj("weaponScreen", shop, false);
		GameObject slots = Make.Obj("slots", upgrades.weaponScreen);
		slots.Add<UIShopSlotChecker>().slotsContainer = slots;
		for (int i = 0; i < upgrades.gunUpgrade.Length; i++)
		{
			// Each slot is placed 80 units below the last along y: slot 0 at 0, slot 1 at 80, slot
			// 2 at 160.
			GameObject slot = Make.Obj("slot (" + i + ")", slots).At(0f, 80f * i);
			// Slot 0 takes weapon 0's screen name, and slot i from 1 on takes weapon i+1. For
			// example, slot 1 shows weapon 2 and slot 2 shows weapon 3, so weapon 1 has no slot.
			// The weapon array therefore needs at least one more entry than gunUpgrade.
			Make.Txt(slot, "name", wp.weapons[i == 0 ? 0 : i + 1].screenName);
			// Only slot 0 is fire-power-only, so it gets no magazine button or cost text.
			ShopGunSlot(upgrades.gunUpgrade[i], slot, i == 0);
		}

		upgrades.itemScreen = Make.Obj("itemScreen", shop, false);
		for (int i = 0; i < upgrades.itemUpgrade.Length; i++)
		{
			GameObject slot = Make.Obj("item (" + i + ")", upgrades.itemScreen);
			Make.Txt(slot, "name", upgrades.itemUpgrade[i].itemName);
			ShopItemSlot(upgrades.itemUpgrade[i], slot);
		}

		// The bat shown in the shop, one per character.
		upgrades.meeleeWeapons = new GameObject[3];
		// There is one bat object per character, named "bat_" plus the character's name, each made
		// with false.
		for (int k = 0; k < 3; k++) upgrades.meeleeWeapons[k] = Make.Obj("bat_" + Data.CharacterNames[k], shop, false);

		// Also shown over the characters and ticket screens (CharacterManager, BuyTicketManager).
		upgrades.warningNoMoneyText = Make.Warning(canvas, "warningNoMoney");
		Label(upgrades.warningNoMoneyText, "NOT ENOUGH DUCKS!");
		upgrades.rewardNotify = Make.Warning(shop, "rewardNotify");
		upgrades.rewardTextVal = Make.Txt(upgrades.rewardNotify, "reward");
		upgrades.warningWepsLessThan3Text = Make.Obj("warningWeapons", shop, false);
		Label(upgrades.warningWepsLessThan3Text, "KEEP AT LEAST 4 WEAPONS ENABLED");
		upgrades.tutorialCheck = Make.Obj("tutorialCheck", shop, false);
		upgrades.tutorialItemsTab = Make.Obj("tutorialItemsTab", shop, false);
		upgrades.tutorialFreeDucks = Make.Obj("tutorialFreeDucks", shop, false);
		upgrades.librengDuckContainer = Make.Obj("freeDucks", shop, false).At(-612.6f, 0f);

		GameObject popup = Make.Obj("popUpGun", shop, false);
		upgrades.popUpScreenGun = new Upgrades.PopUpScreenGun();
		upgrades.popUpScreenGun.screen = popup;
		// FillValue fills the pop-up class's remaining fields with objects under the pop-up.
		Make.FillValue(upgrades.popUpScreenGun, popup);
		Make.Fill(upgrades, shop, "buttonUpgrade2", "magCostText");   // the gun slots have theirs, the bat none
	}

	/// <summary>A weapon's shop slot: where it is found while locked; costs, values and buttons once unlocked.</summary>
	static void ShopGunSlot(Upgrades.UpgradeGunProperties u, GameObject slot, bool firePowerOnly)
	{
		u.lockWindow = Make.Obj("lockWindow", slot);
		// The text shows u.locationToUnlock, so Data.GunUpgrades must have set that value before
		// this runs.
		u.stationNameUnlockLocation = Make.Txt(u.lockWindow, "unlockLocation", u.locationToUnlock);
		u.unlockWindow = Make.Obj("unlockWindow", slot, false);
		u.maxText1 = Make.Txt(u.unlockWindow, "maxText1", "MAX", false).gameObject;
		u.maxText2 = Make.Txt(u.unlockWindow, "maxText2", "MAX", false).gameObject;
		// Each price sits on its upgrade button, hidden with it at MAX.
		u.buttonUpgrade1 = Make.Obj("buttonUpgrade1", u.unlockWindow);
		u.fireCostText = Make.Txt(u.buttonUpgrade1, "fireCostText");
		// The bat (slot 0) has fire power only: no magazine button or cost.
		if (!firePowerOnly)
		{
			u.buttonUpgrade2 = Make.Obj("buttonUpgrade2", u.unlockWindow);
			u.magCostText = Make.Txt(u.buttonUpgrade2, "magCostText");
		}
		// Leaving these two names out keeps the bat's magazine button and cost text unset after
		// FillValue.
		Make.FillValue(u, u.unlockWindow, "buttonUpgrade2", "magCostText");
	}

	/// <summary>An item's shop slot: its unlock price while locked; level or count and price once unlocked.</summary>
	static void ShopItemSlot(Upgrades.UpgradeItemProperties u, GameObject slot)
	{
		u.lockWindow = Make.Obj("lockWindow", slot);
		u.costUnlockTxt = Make.Txt(u.lockWindow, "costUnlock");
		// The unlock button sits in the lock window and the upgrade button in the unlock window,
		// so each one is visible only while its window is.
		u.unlockButton = Make.Obj("unlockButton", u.lockWindow);
		u.unlockWindow = Make.Obj("unlockWindow", slot, false);
		u.MAX = Make.Txt(u.unlockWindow, "MAX", "MAX", false).gameObject;
		u.upgradeButton = Make.Obj("upgradeButton", u.unlockWindow);
		u.priceTxt = Make.Txt(u.upgradeButton, "priceTxt");
		Make.FillValue(u, u.unlockWindow);
	}

	// ==================================================================== characters

	static void BuildCharacterScreen(GameObject canvas, CharacterManager charMgr)
	{
		GameObject screen = Make.Obj("characters", canvas, false);
		// The character slots that Build makes later are parented to this object, so this has to
		// run before that loop.
		charMgr.screen = screen;
		charMgr.selectedGreyBox = Make.Obj("selectedGreyBox", screen);
		charMgr.iconButton = Make.Obj("iconButton", screen);
	}

	// ==================================================================== other screens

	static void BuildSmallScreens(GameObject canvas, GameVars gv, Manager mgr, BuyTicketManager ticket)
	{
		mgr.BUYDUCK_SCREEN = Make.Obj("buyDucks", canvas, false);
		Label(mgr.BUYDUCK_SCREEN, "BUY DUCKS");

		mgr.optionScreen = Make.Obj("options", canvas, false);
		Label(mgr.optionScreen, "OPTIONS");
		mgr.pauseScreen = Make.Obj("pause", canvas, false);
		Label(mgr.pauseScreen, "PAUSED");
		// pauseMenu, held by GameVars, and pauseScreen, held by Manager, are two separate objects.
		gv.pauseMenu = Make.Obj("pauseMenu", canvas, false);
		Label(gv.pauseMenu, "QUIT THE RUN?");

		// Lifetime stats.
		GameObject stats = Make.Obj("stats", canvas, false);
		gv.statscreen = stats;
		mgr.statProperties = new Manager.StatsProperties();
		mgr.statProperties.zombieKilled = Make.Txt(stats, "zombieKilled");
		mgr.statProperties.headshots = Make.Txt(stats, "headshots");
		mgr.statProperties.birthdays = Make.Txt(stats, "birthdays");
		mgr.statProperties.bestScore = Make.Txt(stats, "bestScore");
		mgr.statProperties.bestStation = Make.Txt(stats, "bestStation");
		mgr.statProperties.survivorSaved = Make.Txt(stats, "survivorSaved");
		mgr.statProperties.ducksGeted = Make.Txt(stats, "ducksGeted");

		gv.rateUsScreen = Make.Obj("rateUs", canvas, false);
		Label(gv.rateUsScreen, "ENJOYING THE RIDE? RATE US!");

		// Credits scroll up (MoveY, local, looping).
		GameObject credits = Make.Obj("credits", canvas, false);
		gv.creditsScreen = credits;
		GameObject roll = Make.Obj("roll", credits);
		Make.Txt(roll, "text", "CREDITS");
		// MoveY is set to local movement at speed 1 on the roll, inside the credits screen.
		MoveY move = roll.Add<MoveY>();
		move.isLocal = true;
		move.mainSpeed = 1f;
		gv.shareScreen = Make.Obj("share", canvas, false);

		// The ticket screen: one slot per start station (BuyTicketManager.startStations).
		GameObject tickets = Make.Obj("ticket", canvas, false);
		mgr.TICKET_SCREEN = tickets;
		Label(tickets, "CHOOSE YOUR START STATION");
		// The number of slots equals the number of start stations. Each slot gets a station text
		// and a price text, both starting empty.
		ticket.ticketSlots = new BuyTicketManager.TicketSlot[ticket.startStations.Length];
		for (int i = 0; i < ticket.ticketSlots.Length; i++)
		{
			BuyTicketManager.TicketSlot s = new BuyTicketManager.TicketSlot();
			s.slot = Make.Obj("ticketSlot (" + i + ")", tickets, false);
			s.stationName = Make.Txt(s.slot, "station");
			s.price = Make.Txt(s.slot, "price");
			ticket.ticketSlots[i] = s;
		}

		mgr.noInternetScreen = Make.Obj("noInternet", canvas, false);
		Label(mgr.noInternetScreen, "NO INTERNET CONNECTION");
		// The three short notices get times of 2.5, 2 and 3 seconds through DisableAfter.
		DisableAfter(mgr.noInternetScreen, 2.5f);

		mgr.screenStageSelect = Make.Obj("stageSelect", canvas, false);
		// The text is tagged rather than stored in a field, with "pwr: 0" as its initial text.
		Make.Txt(mgr.screenStageSelect, "power", "pwr: 0").gameObject.Tag("pwrCheat");

		mgr.warnNoSurvivor = Make.Obj("warnNoSurvivor", canvas, false);
		Label(mgr.warnNoSurvivor, "SAVE SURVIVORS FIRST!");
		DisableAfter(mgr.warnNoSurvivor, 2f);

		mgr.commercialBreak = Make.Obj("commercialBreak", canvas, false);
		Label(mgr.commercialBreak, "COMMERCIAL BREAK");
		DisableAfter(mgr.commercialBreak, 3f);
	}

	/// <summary>
	/// This adds a DisableOnSeconds component and sets only its sec field to the given time.
	/// </summary>
	static void DisableAfter(GameObject go, float seconds)
	{
		DisableOnSeconds d = go.Add<DisableOnSeconds>();
		d.sec = seconds;
	}

	static void BuildNewWeaponNote(GameObject canvas, Manager mgr)
	{
		// The "new weapon" note: imageWeapon holds one picture per weapon, named after it.
		GameObject note = Make.Obj("newWeapon", canvas, false);
		mgr.uiNewWeaponNote = new Manager.UINewWeapon();
		mgr.uiNewWeaponNote.screen = note;
		// The two bars sit at y -114.27 and -115.5.
		mgr.uiNewWeaponNote.upperBar = Make.Obj("upperBar", note).At(0f, -114.27f);
		mgr.uiNewWeaponNote.lowerBar = Make.Obj("lowerBar", note).At(0f, -115.5f);
		mgr.uiNewWeaponNote.whiteCenter = Make.Img(note, "whiteCenter");
		mgr.uiNewWeaponNote.imageWeapon = Make.Obj("imageWeapon", note);
		foreach (string w in Data.WeaponNames) Make.Obj(w, mgr.uiNewWeaponNote.imageWeapon, false);
		Make.Txt(note, "title", "NEW WEAPON!");
		mgr.uiNewWeaponNote.weaponName = Make.Txt(note, "weaponName");
	}

	static void BuildEnding(GameObject canvas, GameVars gv, Manager mgr)
	{
		GameObject ui = Make.Obj("ending", canvas, false);
		mgr.endingScreen = new Manager.EndingScreen();
		mgr.endingScreen.UIContainer = ui;
		mgr.endingScreen.text1 = Make.Txt(ui, "arrival", "", false);
		mgr.endingScreen.StatsText = Make.Txt(ui, "stats", "", false);
		mgr.endingScreen.congrats = Make.Txt(ui, "congrats", "CONGRATULATIONS! YOU MADE IT TO GENSAN!", false);
		mgr.endingScreen.button = Make.Obj("button", ui, false);

		// The ending's world: the characters sing at the station.
		GameObject w = Make.Obj("endingWorld", (Transform)null, false);
		mgr.endingScreen.screen = w;
		mgr.endingScreen.blackFade = Make.Sprite(w, "blackFade");
		// Its name, "characters", matches the character screen on the canvas, but the two paths
		// differ (endingWorld/characters against Canvas/characters).
		gv.containerEndingScreenCharacter = Make.Obj("characters", w);
	}

	static void BuildPopcorn(GameObject canvas, Manager mgr)
	{
		// The popcorn mini-game: ConvertionSurvGame starts a round each time its screen opens.
		GameObject ui = Make.Obj("popcorn", canvas, false);
		// The mini-game's world root also sits at the scene root, while its UI half is a canvas
		// screen.
		GameObject w = Make.Obj("popcornWorld", (Transform)null, false);
		mgr.popCornGameScreen = new Manager.PopCornGame();
		mgr.popCornGameScreen.UIScreen = ui;
		mgr.popCornGameScreen.GameScreen = w;

		// The game component sits on the UI object. Its spawn point genPnt is in the world half,
		// at y 4.
		ConvertionSurvGame game = ui.Add<ConvertionSurvGame>();
		game.genPnt = Make.Obj("genPnt", w).At(0f, 4f);
		game.timeText = Make.Txt(ui, "time");
		game.counterDuck = Make.Txt(ui, "ducks");
		game.survivorText = Make.Txt(ui, "survivors");
		game.tapit = Make.Obj("tapIt", ui);
		Label(game.tapit, "TAP!");
		game.skipButton = Make.Obj("skip", ui, false);
		// All the results fields sit under the done screen, which is made with false.
		GameObject done = Make.Obj("done", ui, false);
		game.doneNaScreen = done;
		game.doneNaDuckText = Make.Txt(done, "ducks");
		game.doneNaDim = Make.Img(done, "dim");
		game.bonusHealthBagText = Make.Txt(done, "bonusHealthBag");
		game.bonusInjectText = Make.Txt(done, "bonusInjection");
		game.bonusMedicText = Make.Txt(done, "bonusMedicKit");
		game.soundPlate = Make.Clips("soundPlate", 3);
		game.soundDuckPop = Make.Clips("soundDuckPop", 3);
		game.clap = Make.Clip("clap");
	}

	static void BuildInAppPurchase(GameObject canvas, IAP iap, InAppPurchase inApp)
	{
		// The list gets four products, each a product id, a title and a price string.
		iap.products = new List<Product>();
		iap.products.Add(new Product("buy_ducks_50k", "50,000 ducks", "$0.99"));
		iap.products.Add(new Product("buy_ducks_250k", "250,000 ducks", "$2.99"));
		iap.products.Add(new Product("buy_sniper", "Sniper", "$0.99"));
		iap.products.Add(new Product("unlock_minigun", "Minigun", "$1.99"));

		// The callbacks, wired to InAppPurchase as the inspector did.
		iap.onInitialized = inApp.onInitialized;
		// Each field stores InAppPurchase's method of the same name. Commands.Call refuses a
		// direct call to InAppPurchase.onSuccess, so that method is reached through this field.
		iap.onSuccess = inApp.onSuccess;
		iap.onFailure = inApp.onFailure;
		iap.onCanceled = inApp.onCanceled;
		iap.onProductRequestSuccess = inApp.onProductRequestSuccess;
		iap.onRestoreComplete = inApp.onRestoreComplete;

		// The reward notice is a Make.Warning on the canvas, with the reward text as its child.
		inApp.rewardNotifyContainer = Make.Warning(canvas, "iapReward");
		inApp.rewardText = Make.Txt(inApp.rewardNotifyContainer, "reward");
		inApp.loadingScreen = Make.Obj("iapLoading", canvas, false);
		Label(inApp.loadingScreen, "Please wait...");
	}

	// ==================================================================== station and train

	static void BuildStation(GameObject world, Station station, GameVars gv)
	{
		station.FIRST_HINTO = 30;
		// Clone gives the Station its own array, so changing station.stationNames leaves
		// Data.StationNames unchanged.
		station.stationNames = (string[])Data.StationNames.Clone();

		// Skies, from morning (stations 0-1) to night (11 on).
		string[] skies = new string[] { "skyMorning", "skyNoon", "skyAfternoon", "skySunset", "skyNight" };
		station.sky = new GameObject[skies.Length];
		for (int i = 0; i < skies.Length; i++)
		{
			// Only skyMorning, the first of the five, is passed true.
			station.sky[i] = Make.Sprite(world, skies[i], i == 0);
			sideScrollGameObj clouds = Make.Sprite(station.sky[i], "clouds").Add<sideScrollGameObj>();
			// The clouds use the same wrap fields as the buildings but a fifth of their speed,
			// -0.01 against -0.05. They are not marked affectedByStop.
			clouds.mainSpeed = -0.01f;
			clouds.maximumX = -20f;
			clouds.goBacktoX = 20f;
			clouds.notIncludedOnGameplay = true;
		}

		// The city outside the windows scrolls by and wraps around.
		station.cityBG = Make.Obj("cityBG", world);
		for (int i = 0; i < 3; i++)
		{
			// The buildings start at x = -10 + 15i, that is -10, 5 and 20.
			GameObject building = Make.Sprite(station.cityBG, "buildings (" + i + ")").At(-10f + 15f * i, 1f);
			sideScrollGameObj s = building.Add<sideScrollGameObj>();
			s.mainSpeed = -0.05f;
			s.maximumX = -25f;
			s.goBacktoX = 20f;
			s.affectedByStop = true;
		}
		GameObject rails = Make.Sprite(world, "rails").At(0f, -3f);
		rails.Add<MoveOnGround>().mainSpeed = -0.02f;

		// The stations' backgrounds (local units are tenths of world units).
		GameObject bg = Make.Obj("backgrounds", world);
		bg.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		station.BG_train = Make.Sprite(bg, "BG_train").At(-17.43f, 0f);
		// Under the 0.1 scale, local x 110 is 11 world units from the backgrounds object, and
		// -17.43 is -1.743.
		station.BG_station = Make.Sprite(bg, "BG_station").At(110f, 0f);
		// bgStation and BG_station hold the same object.
		station.bgStation = station.BG_station;

		GameObject[] boards = new GameObject[Data.StationNames.Length];
		for (int i = 0; i < boards.Length; i++)
			boards[i] = Make.Txt(station.BG_station, "billboard_" + Data.StationNames[i], Data.StationNames[i].ToUpper(), false).gameObject;
		station.eachStationProperties = Data.Stations(boards);

		// What waits on the platform (apearStation shows one of them).
		station.STATION_ZOMBIES = Make.Obj("STATION_ZOMBIES", station.BG_station, false);
		station.STATION_DUCKS = Make.Obj("STATION_DUCKS", station.BG_station, false);
		station.STATION_SURVIVOR = Make.Obj("STATION_SURVIVOR", station.BG_station, false);
		// moveIfOnStation is attached to a sprite inside the zombies group and inside the survivor
		// group, but not inside the ducks group.
		Make.Sprite(station.STATION_ZOMBIES, "platformZombies").Add<moveIfOnStation>();
		Make.Sprite(station.STATION_SURVIVOR, "platformCrowd").Add<moveIfOnStation>();

		// Where station zombies come from and go in.
		station.leftSideGenZomby = Make.Obj("leftSideGenZomby", world).At(-12f, 0.5f);
		station.rightSideGenZomby = Make.Obj("rightSideGenZomby", world).At(14f, 0.5f);
		station.centerEntrance = Make.Obj("centerEntrance", world).At(6f, 0.5f);

		// The train's cars ("train"): they scroll past, and the one reaching x 2.96 while a stop is
		// due brings the train into the station and opens its doors.
		station.trainBox = new TrainBox[3];
		for (int i = 0; i < station.trainBox.Length; i++)
		{
			// The cars start at x -8, 2 and 12, ten units apart. The wrap fields are -13 and 17, a
			// 30-unit span, which is three times that spacing.
			GameObject car = Make.Sprite(world, "trainBox (" + i + ")").Tag("train").At(-8f + 10f * i, 0f);
			TrainBox box = car.Add<TrainBox>();
			box.leftDoor = Make.Sprite(car, "leftDoor").At(-1f, 0f);
			box.rightDoor = Make.Sprite(car, "rightDoor").At(1f, 0f);
			box.leftPoint = Make.Obj("leftPoint", car).At(-2f, 0f);
			box.rightPoint = Make.Obj("rightPoint", car).At(2f, 0f);
			// Each car's closeDoorSec is 20.
			box.closeDoorSec = 20f;
			sideScrollGameObj s = car.Add<sideScrollGameObj>();
			s.mainSpeed = -0.1f;
			s.maximumX = -13f;
			s.goBacktoX = 17f;
			s.affectedByStop = true;
			station.trainBox[i] = box;
		}
	}

	static void BuildSubway(GameObject world, SubwayManager subway)
	{
		GameObject objects = Make.Obj("SUBWAY_OBJECTS", world, false);
		subway.SUBWAY_OBJECTS = objects;
		subway.subwayDarkBlack = Make.Sprite(objects, "subwayDarkBlack");
		// The two sparks are children of World, not of SUBWAY_OBJECTS, so hiding SUBWAY_OBJECTS
		// does not hide them.
		subway.subwaySpark = Make.Sprite(world, "subwaySpark", false);
		subway.explosionSpark = Make.Sprite(world, "explosionSpark", false);
	}
}
