using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The ride itself: stations, the subway and night vision, the son's call, the ending and the stage cheat.</summary>
public class JourneyTests : Play, IDisposable
{
	// What the game prints (Debug.Log, the engine's exception reports) plus what the commands return.
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();
	string output = "";

	public JourneyTests() { Console.SetOut(printed); }

	void IDisposable.Dispose()
	{
		Console.SetOut(console);
		Dispose();
	}

	new string Do(params string[] lines)
	{
		string o = base.Do(lines);
		output += o;
		return o;
	}

	void NoException()
	{
		Assert.DoesNotContain("xception", output + printed);
	}

	// A returning player at the main menu, whose best station so far is bestStation. The rides are
	// long, so the player is never bitten (the enemies' bite does no damage: test setup only).
	void AtMenu(int bestStation = 0)
	{
		Host.PrefsPath = prefs;
		PlayerPrefs.SetInt("save1howOldAreYou", 3);
		PlayerPrefs.SetInt("ov_bestStationsave1", bestStation);
		Start();
		Do("wait 11");
		Assert.True(GameVars.instance.mainMenuScreen.activeInHierarchy);
		ObjectPool pool = ObjectPool.instance;
		foreach (GameObject p in pool.objectPrefabs) NoBite(p);
		foreach (List<GameObject> l in pool.pooledObjects) foreach (GameObject p in l) NoBite(p);
	}

	static void NoBite(GameObject go)
	{
		Enemy e = go.GetComponent<Enemy>();
		if (e != null) e.biteDamage = 0;
	}

	static int Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("enemy"); }

	// Noticed the player, or already rushing (a survivor turned zombie rushes without noticing, and
	// activateAlert leaves it so).
	static bool Alerted(GameObject enemy)
	{
		Enemy e = enemy.GetComponent<Enemy>();
		return Flag(e, "gatcha") || Flag(e, "sugodMgaKapatid");
	}

	static bool Flag(Enemy e, string name)
	{
		return (bool)typeof(Enemy).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(e);
	}

	static int EyesShown()
	{
		int n = 0;
		foreach (GameObject e in Enemies()) if (e.GetComponent<Enemy>().eye.activeSelf) n++;
		return n;
	}

	// The goggles on the player's face (normal or attacking).
	static bool Goggles()
	{
		return Duterte.instance.nightVissionOnFaceNormal.activeSelf || Duterte.instance.nightVissionOnFaceAttack.activeSelf;
	}

	[Fact]
	public void Stations_TheTrainStops_OpensItsDoors_TakesWhatWaits_AndTheNextStageBegins()
	{
		AtMenu();
		Do("Manager.setStartLEVELCheat 1");
		Station s = Station.instance;
		GameVars g = GameVars.instance;

		// Balintawak (1): survivors wait on the platform, walk in when the doors open, and ride as
		// survivors to save.
		Assert.True(Until(() => s.HIHINTO_MAGREADY, 30));
		Assert.Equal(2, s.CURRENT_STATION_NUM);
		Assert.True(s.eachStationProperties[1].stationNamesBillBoard.activeSelf);
		Assert.True(Until(() => s.STATION_SURVIVOR.activeSelf && Tagged("stationSurvivor") >= 3, 15));
		int waiting = Tagged("stationSurvivor");
		Assert.False(s.DOOR_IS_OPEN);
		Assert.True(Until(() => s.DOOR_IS_OPEN, 20));
		// (Enemies near the door may bite them at once: "survivorNakagat".)
		Assert.True(Until(() => Tagged("stationSurvivor") == 0 && Tagged("survivor") + Tagged("survivorNakagat") >= waiting, 5, 0.1f));
		Assert.True(Until(() => !s.DOOR_IS_OPEN, 8));

		// The train leaves; the next stage brings the bag of the weapon this station unlocks.
		Assert.True(Until(() => s.stage_num == 2, 8));
		Assert.Equal("grenade", g.stationUnlockWeaponName);
		Assert.Equal(1, Tagged("weaponBag"));

		// Cubao (2): station zombies walk to the centre entrance and board as enemies while entry
		// is allowed.
		Assert.True(Until(() => s.HIHINTO_MAGREADY && s.CURRENT_STATION_NUM == 3, 60));
		Assert.True(s.eachStationProperties[2].stationNamesBillBoard.activeSelf);
		Assert.True(Until(() => s.DOOR_IS_OPEN, 30));
		Assert.True(s.STATION_ZOMBIES.activeSelf);
		int enemies = Enemies().Length;
		Assert.True(Until(() => UnityEngine.Object.FindObjectsOfType<StationZombies>().Length > 0, 5));
		Assert.True(Until(() => Enemies().Length > enemies, 5));
		Assert.True(Until(() => s.BAWAL_NA_PUMASOK_ZOMBY, 25));
		Assert.True(Until(() => !s.DOOR_IS_OPEN, 8));

		// Leaving brings the afternoon sky, then stage 3 and its weapon bag.
		Assert.True(Until(() => s.stage_num == 3, 8));
		Assert.True(s.sky[1].activeSelf);
		Assert.False(s.sky[0].activeSelf);
		Assert.Equal("silencer", g.stationUnlockWeaponName);

		// Santolan (3): a duck station, with a station ticket for a player who has not been past it.
		Assert.True(Until(() => s.HIHINTO_MAGREADY && s.CURRENT_STATION_NUM == 4, 60));
		Assert.True(Until(() => s.STATION_DUCKS.activeSelf, 15));
		Assert.Equal(1, Tagged("getTicket"));
		Assert.True(Until(() => s.DOOR_IS_OPEN, 20));
		Assert.True(Until(() => GameObject.Find("duckStation") != null, 3));
		Assert.False(g.isGameOver);
		NoException();
	}

	[Fact]
	public void Subway_IsDarkWithEnemiesEyes_LitByTheGun_AndNightVisionRunsOnItsBattery()
	{
		AtMenu();
		// Night vision bought in the shop.
		Do("Manager.addDuck 400", "Upgrades.UNLOCK_ITEM 5", "Manager.setStartLEVELCheat 3");
		SubwayManager subway = SubwayManager.instance;
		GameVars g = GameVars.instance;
		Manager m = Manager.instance;

		// After Cubao the tunnel comes: dark, with the enemies' eyes showing.
		Assert.True(Until(() => g.ON_THE_SUBWAY, 30));
		Assert.True(subway.SUBWAY_OBJECTS.activeSelf);
		Assert.True(subway.subwayDarkBlack.activeSelf);
		Assert.True(Until(() => EyesShown() > 0, 5));

		// An enemy that died before and comes back from the pool shows its eyes too.
		Enemy back = ObjectPool.instance.GetObjectForType("enemyThief").GetComponent<Enemy>();
		back.hideEye();   // as its death did
		back.isDead = true;
		back.gameObject.SetActive(false);
		back.gameObject.SetActive(true);
		Assert.True(back.eye.activeSelf);

		// A shot's flash lights it for a moment and hides the eyes.
		Do("Duterte.fireGunDown");
		Assert.True(Until(() => !subway.subwayDarkBlack.activeSelf, 1, 0.02f));
		Assert.Equal(0, EyesShown());
		Do("Duterte.fireGunUp");
		Assert.True(Until(() => subway.subwayDarkBlack.activeSelf, 1, 0.02f));

		// Night vision: green, goggles on, no eyes; pressed again it turns off.
		Do("GameVars.NIGHT_VISION_ON");
		Assert.True(g.isNightVisionOn);
		Assert.True(g.nightVisionScreenUI.activeSelf);
		Assert.Equal(Color.green, GameObject.FindGameObjectWithTag("train").GetComponent<SpriteRenderer>().color);
		Assert.True(Goggles());
		Assert.False(subway.SUBWAY_OBJECTS.activeSelf);
		Assert.Equal(0, EyesShown());
		Do("GameVars.NIGHT_VISION_ON");
		Assert.False(g.isNightVisionOn);
		Assert.False(g.nightVisionScreenUI.activeSelf);
		Assert.True(subway.SUBWAY_OBJECTS.activeSelf);

		// SUBWAY_FINISH ends the tunnel.
		Assert.True(Until(() => !g.ON_THE_SUBWAY, 45));
		Assert.False(subway.SUBWAY_OBJECTS.activeSelf);

		// A blast 0.4 s before a tunnel's end goes dark with it, and the next tunnel's blast lights.
		Do("SubwayManager.turnOnSubway 2", "wait 1.6");
		subway.explostionLightVisible();
		Assert.True(subway.explosionSpark.activeSelf);
		Do("wait 0.5");
		Assert.False(subway.explosionSpark.activeSelf);
		Do("SubwayManager.turnOnSubway 1", "wait 0.5");
		subway.explostionLightVisible();
		Assert.True(subway.explosionSpark.activeSelf);
		Do("wait 1");

		// Left on, night vision drains the battery and turns itself off; then it only warns.
		Do("GameVars.NIGHT_VISION_ON");
		Assert.True(g.isNightVisionOn);
		Assert.True(Until(() => !g.isNightVisionOn, 45));
		Assert.False(m.nightVissionHasCharge);
		Assert.Equal(0f, m.nightVissionProperties.batteryBar.fillAmount);
		Assert.False(Goggles());
		Do("GameVars.NIGHT_VISION_ON");
		Assert.False(g.isNightVisionOn);
		Assert.True(m.nightVissionProperties.warningSign.activeSelf);
		Assert.False(g.isGameOver);
		NoException();
	}

	[Fact]
	public void SonsCall_ThePhoneCountsDown_ThenRingsAndAlertsEveryEnemy_AndTheNextPhoneIsScheduled()
	{
		// Phones come once the best station is past 2.
		AtMenu(3);
		Do("GameVars.moveTrainThenStart");
		GameVars g = GameVars.instance;
		Manager m = Manager.instance;

		// The first phone comes within 111 s; it waits on the platform while the train is stopped.
		Assert.True(Until(() => Tagged("smartPhone") == 1, 115));
		Assert.True(Until(() => g.SON_WILL_CALL, 90));
		Assert.Equal(0, Tagged("smartPhone"));
		Assert.True(m.phoneUI.activeSelf);
		string shown = StopWatch.instance.label.text;
		Do("wait 2");
		Assert.NotEqual(shown, StopWatch.instance.label.text);
		Assert.False(g.SON_IS_CALLING);

		// At zero the son calls: the phone rings and every enemy is alerted.
		GameObject[] before = Enemies();
		for (int i = 0; i < 300 && !g.SON_IS_CALLING; i++)
		{
			before = Enemies();
			Do("wait 0.2");
		}
		Assert.True(g.SON_IS_CALLING);
		Assert.False(m.phoneUI.activeSelf);
		Assert.True(Duterte.instance.phone.activeSelf);
		Assert.True(Duterte.instance.phone.GetComponent<AudioSource>().isPlaying);
		Assert.NotEmpty(before);
		foreach (GameObject e in before) if (e.activeInHierarchy) Assert.True(Alerted(e));

		// The call ends after its time and the next phone is on its way.
		Assert.True(Until(() => !g.SON_IS_CALLING, 30));
		Assert.False(g.SON_WILL_CALL);
		Assert.False(Duterte.instance.phone.activeSelf);
		Assert.True(Station.instance.IsInvoking("generateSmartPhone"));
		Assert.False(g.isGameOver);
		NoException();
	}

	[Fact]
	public void Ending_AtTheLastStationShowsTheArrivalAndScore_ThenGoesToTheMenuAndCredits()
	{
		AtMenu();
		Do("Manager.setStartLEVELCheat 14");
		GameVars g = GameVars.instance;
		Manager.EndingScreen ending = Manager.instance.endingScreen;

		Assert.True(Until(() => ending.UIContainer.activeSelf, 60));
		Assert.Equal(15, Station.instance.CURRENT_STATION_NUM);
		Assert.True(g.isGameOver);
		Assert.StartsWith("ARRIVAL ON GENSAN", ending.text1.text);
		Assert.Equal(15 * g.survivorCount + 1, g.score);
		Assert.Equal(g.score, PlayerPrefs.GetInt("highScoresave1"));
		Assert.Equal(15, PlayerPrefs.GetInt("ov_bestStationsave1"));
		Do("wait 8");
		Assert.True(ending.StatsText.gameObject.activeSelf);
		Assert.Contains("Best Score " + g.score, ending.StatsText.text);

		// Dismissing is accepted only after 12 s.
		Do("GameVars.hideEndingScreen", "wait 2");
		Assert.True(ending.screen.activeSelf);
		Do("wait 3", "GameVars.hideEndingScreen", "wait 2");
		Assert.False(ending.screen.activeSelf);
		Assert.True(g.mainMenuScreen.activeInHierarchy);
		Assert.True(g.creditsScreen.activeSelf);
		NoException();
	}

	[Fact]
	public void StageCheat_ShowsTheWeaponsPower_AndStartsAtTheChosenStationWithItsMeters()
	{
		AtMenu();
		Assert.Contains("pwr: 0", Do("Manager.showCheatStageSelect", "show"));
		Assert.True(Manager.instance.screenStageSelect.activeSelf);
		Do("Manager.hideCheatStageSelect", "Manager.addDuck 1000", "Upgrades.showPopupGun 1", "Upgrades.setKindOfGunUpgrade 1", "Upgrades.UPGRADE_GUN");
		Assert.Contains("pwr: 1", Do("Manager.showCheatStageSelect", "show"));

		Do("Manager.setStartLEVELCheat 5");
		Station s = Station.instance;
		int meters = 0;
		for (int i = 0; i <= 5; i++) meters += s.eachStationProperties[i].timeBeforeNextStopStation;
		Assert.Equal(meters, GameVars.instance.meters);
		Assert.Equal(5, s.stage_num);
		Assert.False(Manager.instance.screenStageSelect.activeSelf);
		Assert.True(Manager.instance.IS_ON_LIVE_GAME);

		// The first stop is station 5, Pasay.
		Assert.True(Until(() => s.HIHINTO_MAGREADY, 30));
		Assert.Equal(6, s.CURRENT_STATION_NUM);
		Assert.True(s.eachStationProperties[5].stationNamesBillBoard.activeSelf);
		NoException();
	}
}
