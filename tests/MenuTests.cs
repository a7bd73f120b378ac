/*
 * Drives the main menu's screens in-process through text commands and checks them through the
 * game's singleton instances. StartAtMenu writes chosen values to a fresh prefs file before Start,
 * and StartRun boards the train and polls until the run is live. To check that something persists,
 * a test calls Start again on the same prefs file. It then re-reads the instances it holds and
 * checks that shop purchases, characters, stats and mini-game results come back from what the game
 * saved. Every command's output is also checked for the word "exception".
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu's screens: stats, upgrade shop, characters and the popcorn mini-game.</summary>
public class MenuTests : Play
{
	// A returning player (no intro) at the main menu, with these saved before the start.
	void StartAtMenu(int ducks = 0, int survivors = 0, int bestStation = 1)
	{
		// The prefs path is set before the values are written, so they land in this test's file
		// and the following Start reads them.
		Host.PrefsPath = prefs;
		PlayerPrefs.SetInt("save1howOldAreYou", 3);
		PlayerPrefs.SetInt("ov_bestStationsave1", bestStation);
		PlayerPrefs.SetInt("save1SAVE_TOTAL_DUCKS", ducks);
		PlayerPrefs.SetInt("save1SAVE_TOTAL_SURVIVOR", survivors);
		Start();
		// Eleven seconds of game time let the start-up screens pass before the main menu is
		// asserted.
		Assert.DoesNotContain("exception", Do("wait 11"));
		Assert.True(GameVars.instance.mainMenuScreen.activeInHierarchy);
	}

	// Boards the train and waits until the run is live (the player's character is loaded by then).
	string StartRun()
	{
		string output = Do("GameVars.moveTrainThenStart", "wait 5");
		// After the first 5 s this polls up to 40 half-second waits, 20 s more, for the run to go
		// live.
		for (int i = 0; i < 40 && !Manager.instance.IS_ON_LIVE_GAME; i++) output += Do("wait 0.5");
		Assert.True(Manager.instance.IS_ON_LIVE_GAME);
		return output;
	}

	[Fact]
	public void Stats_ShowTheLifetimeTotalsSavedAtGameOver_AfterARestart()
	{
		Start();
		// No prefs are seeded here, so this is a first launch that passes through the intro before
		// it is skipped.
		string output = Do("wait 25", "Manager.skipIntro", "wait 3");
		output += StartRun();
		// No input is given, so this waits up to 60 steps of 5 s, 300 s of game time, for the run
		// to end by itself.
		for (int i = 0; i < 60 && !GameVars.instance.isGameOver; i++) output += Do("wait 5");
		Assert.True(GameVars.instance.isGameOver);
		output += Do("wait 3");
		GameVars g = GameVars.instance;
		// The totals are copied out now because the restart below brings up new instances.
		int kills = g.overAllKills, headshots = g.overAllHeadshots, best = g.overAllBestStation;
		int survivors = g.overAllSurvivor, ducks = g.overAllBadges, score = g.score;

		// Restarts on the same prefs file, so the stats screen can only show values saved at game
		// over.
		Start();
		output += Do("wait 11", "GameVars.showStatsScreen");
		Manager.StatsProperties s = Manager.instance.statProperties;
		Assert.True(GameVars.instance.statscreen.activeInHierarchy);
		Assert.Equal("" + kills, s.zombieKilled.text);
		Assert.Equal("" + headshots, s.headshots.text);
		Assert.Equal("1", s.birthdays.text);
		Assert.Equal("" + score, s.bestScore.text);
		// The saved best station is 1-based and Max clamps it, so 1 and 0 both show
		// StationNames[0].
		Assert.Equal(Data.StationNames[Mathf.Max(best - 1, 0)], s.bestStation.text);
		Assert.Equal("" + survivors, s.survivorSaved.text);
		Assert.Equal("" + ducks, s.ducksGeted.text);
		output += Do("GameVars.closeStatsScreen");
		Assert.False(GameVars.instance.statscreen.activeSelf);
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void Stats_BestStationIsTheOneReached_TheFirstBeforeAny_TheEndingAfterIt()
	{
		// 0 shows the first station through the clamp, 5 shows Taft, and 15 shows Gensan.
		int[] best = { 0, 5, 15 };
		string[] shown = { "Monumento", "Taft", "Gensan" };
		for (int i = 0; i < best.Length; i++)
		{
			StartAtMenu(bestStation: best[i]);
			Assert.DoesNotContain("exception", Do("GameVars.showStatsScreen"));
			Assert.Equal(shown[i], Manager.instance.statProperties.bestStation.text);
		}
	}

	[Fact]
	public void UpgradeShop_BuysWithinTheDucks_SavesIt_AndTheNextRunUsesIt()
	{
		StartAtMenu();
		Upgrades u = Upgrades.instance;
		Manager m = Manager.instance;
		string output = Do("Manager.showUpgradeScreen", "wait 0.5", "Upgrades.SHOW_WEAPON_TAB");
		Assert.True(m.upgradeScreen.activeSelf && u.weaponScreen.activeSelf);
		// StartAtMenu defaults to zero ducks, so the shop opens with "0".
		Assert.Equal("0", u.totalDuckText.text);

		// Too few ducks: the warning and the buy-duck screen, nothing taken.
		output += Do("Upgrades.showPopupGun 1", "Upgrades.setKindOfGunUpgrade 3", "Upgrades.UPGRADE_GUN");
		// Kind 3 is the damage upgrade, and with no ducks the gun's fire level stays at its
		// starting 1.
		Assert.True(u.warningNoMoneyText.activeInHierarchy && m.BUYDUCK_SCREEN.activeSelf);
		Assert.Equal(1, u.gunUpgrade[1].fireLevel);
		output += Do("Manager.hideBuyDuckScreen", "Manager.addDuck 5000");

		// The AK-47 (slot 1): damage to its maximum (100+200+300+400), then one magazine level (80).
		for (int i = 0; i < 4; i++) output += Do("Upgrades.setKindOfGunUpgrade 3", "Upgrades.UPGRADE_GUN");
		// Kind 4 is the magazine upgrade. It is bought once, so loadLevel goes from 1 to 2.
		output += Do("Upgrades.setKindOfGunUpgrade 4", "Upgrades.UPGRADE_GUN");
		// Fire level 5 is the starting 1 plus the four damage upgrades.
		Assert.Equal(5, u.gunUpgrade[1].fireLevel);
		Assert.Equal(2, u.gunUpgrade[1].loadLevel);
		Assert.True(u.gunUpgrade[1].maxText1.activeSelf);
		Assert.False(u.gunUpgrade[1].buttonUpgrade1.activeSelf);
		// 5000 − (100+200+300+400) − 80 = 3920, shown with a thousands separator.
		Assert.Equal("3,920", u.totalDuckText.text);
		// The bat (slot 0) has no magazine upgrade; the mine's (slot 11) adds a round.
		Assert.Null(u.gunUpgrade[0].buttonUpgrade2);
		// The 320 added is spent on the mine's magazine level. This is why the total later is 3920
		// − 1850 and not 320 more.
		output += Do("Manager.addDuck 320", "Upgrades.showPopupGun 11", "Upgrades.setKindOfGunUpgrade 4", "Upgrades.UPGRADE_GUN");

		// Two weapon bags found: one weapon may be switched off, but four must stay on.
		output += Do("WeaponProperties.UNLOCK_NEW_WEAPON mc11", "WeaponProperties.UNLOCK_NEW_WEAPON grenade");
		// Slot 2 is switched off, but slot 3 stays on because the fourth enabled weapon may not be
		// switched off, and the warning shows instead.
		output += Do("Upgrades.ENABLE_DISABLE__CHECK_BUTTON 2", "Upgrades.ENABLE_DISABLE__CHECK_BUTTON 3");
		Assert.False(u.gunUpgrade[2].isEnable);
		Assert.True(u.gunUpgrade[3].isEnable);
		Assert.True(u.warningWepsLessThan3Text.activeSelf);

		// Items: antidote unlocked (300) and one more bought (50), health bag (200), night
		// vision (400) and medic kit (600) unlocked, life upgraded once (300).
		output += Do("Upgrades.SHOW_ITEM_TAB", "Upgrades.UNLOCK_ITEM 1", "Upgrades.BUY_ITEM 1", "Upgrades.UNLOCK_ITEM 3",
			"Upgrades.UNLOCK_ITEM 5", "Upgrades.UNLOCK_ITEM 6", "Upgrades.UPGRADE_ITEM 4", "Manager.closeUpgradeScreen");
		Assert.False(m.upgradeScreen.activeSelf);
		// The items cost 300 + 50 + 200 + 400 + 600 + 300 = 1850.
		Assert.Equal(3920 - 1850, m.TOTAL_DUCK);

		// StartAtMenuAgain does not write prefs, so everything asserted below comes from what the
		// game saved.
		StartAtMenuAgain();
		u = Upgrades.instance;
		m = Manager.instance;
		Assert.Equal(2070, m.TOTAL_DUCK);
		Assert.Equal(new int[] { 5, 2 }, new int[] { u.gunUpgrade[1].fireLevel, u.gunUpgrade[1].loadLevel });
		Assert.False(u.gunUpgrade[2].isEnable);
		Assert.False(u.gunUpgrade[4].isLock);
		// Two antidotes: the one the unlock gives and the one bought.
		Assert.Equal(2, u.itemUpgrade[0].buyCount);
		// One life upgrade takes the item from level 1 to level 2.
		Assert.Equal(2, u.itemUpgrade[3].currentLevel);
		Assert.False(u.itemUpgrade[4].isLock);

		GameVars.gameOverCount = 0;   // a first run: no bonus weapon before 25 s
		output += StartRun();
		// Weapon indices run one past the upgrade slots: slot 1's AK-47 is weapons[2], and the
		// mine's slot 11 is weapons[12].
		WeaponProperties.Weapon ak47 = WeaponProperties.instance.weapons[2];
		Assert.Equal(2.4f, ak47.damage, 3);
		Assert.Equal(36, ak47.magazineLoad);
		Assert.Equal(5, WeaponProperties.instance.weapons[12].magazineLoad);
		// The single life upgrade shows as a life of 1.2.
		Assert.Equal(1.2f, Duterte.instance.life, 3);
		Assert.Equal(2, m.antidote_count);
		Assert.Equal(1, m.healthbag_count);
		Assert.Equal(1, m.medicKit_count);
		Assert.True(m.nightVissionHasCharge);
		Assert.True(m.nightVissionProperties.icon.activeSelf);

		output += Do("Manager.genAnotherBonusWeapon", "wait 0.1");
		BonusItem bonus = (BonusItem)Object.FindObjectOfType(typeof(BonusItem));
		Assert.NotNull(bonus);
		// The pool holds the enabled, unlocked weapons. Weapon 3 is missing because slot 2 was
		// switched off. The array is sorted before comparing because its order is not asserted.
		Assert.Equal(new int[] { 2, 4, 5, 6 }, Sorted(BonusItem.unlockWeps.ToArray()));
		Assert.DoesNotContain("exception", output);

		// A slot whose levels were never saved (one added after the save was made) starts at level 1.
		System.IO.File.WriteAllLines(prefs, System.Array.FindAll(System.IO.File.ReadAllLines(prefs), l => !l.Contains("_LEVEL13")));
		StartAtMenuAgain();
		Assert.Equal(new int[] { 1, 1 }, new int[] { Upgrades.instance.gunUpgrade[13].fireLevel, Upgrades.instance.gunUpgrade[13].loadLevel });
	}

	[Fact]
	public void BonusWeapons_OneAfterAnother_ComeInTurnFromTheEnabledOnes()
	{
		StartAtMenu();
		string output = Do("WeaponProperties.UNLOCK_NEW_WEAPON mc11", "WeaponProperties.UNLOCK_NEW_WEAPON grenade",
			"Upgrades.ENABLE_DISABLE__CHECK_BUTTON 2");
		output += StartRun();
		// Shoot each bonus weapon empty; the game then brings the next one.
		System.Collections.Generic.List<int> got = new System.Collections.Generic.List<int>();
		// Up to 400 rounds of firing, stopping once three bonus weapons were seen or the run
		// ended.
		for (int i = 0; i < 400 && got.Count < 3 && !GameVars.instance.isGameOver; i++)
		{
			output += Do("Duterte.fireGunDown", "wait 0.3", "Duterte.fireGunUp", "wait 0.1");
			int kind = Duterte.instance.kindIndex;
			// Kind 1 is not counted. A kind is added only when it differs from the last one, so
			// got keeps the bonus weapons in the order they came.
			if (kind != 1 && (got.Count == 0 || got[got.Count - 1] != kind)) got.Add(kind);
			// Whichever pooled bonus comes, it shows the weapon it gives.
			foreach (BonusItem b in (BonusItem[])Object.FindObjectsOfType(typeof(BonusItem))) Assert.True(b.weapons[b.chosen].activeSelf);
		}
		Assert.Equal(3, got.Count);
		// The set's count proves the three weapons differ, so none came twice in the cycle.
		Assert.Equal(3, new System.Collections.Generic.HashSet<int>(got).Count);
		foreach (int kind in got) Assert.Contains(kind, new int[] { 2, 4, 5, 6 });   // not the dual pistols (3)
		Assert.DoesNotContain("exception", output);
	}

	/// <summary>
	/// Restarts on the existing prefs file without writing any values first.
	/// </summary>
	void StartAtMenuAgain()
	{
		Start();
		Assert.DoesNotContain("exception", Do("wait 11"));
	}

	/// <summary>
	/// Sorts the given array in place and returns that same array.
	/// </summary>
	static int[] Sorted(int[] a) { System.Array.Sort(a); return a; }

	[Fact]
	public void Characters_BuyLola_SavedAndOnTheTrain_TheNextRunShootsWithHer()
	{
		StartAtMenu();
		CharacterManager c = CharacterManager.instance;
		// Neither character is owned yet, so selecting them leaves CHAR_KIND at 0.
		string output = Do("CharacterManager.openWindow", "CharacterManager.select_lola", "CharacterManager.select_bouncer");
		Assert.True(c.screen.activeSelf);
		Assert.Equal(0, c.CHAR_KIND);

		output += Do("CharacterManager.buyLola");
		Assert.True(Upgrades.instance.warningNoMoneyText.activeInHierarchy);
		Assert.True(c.mainCharacters[1].lockedStatus.activeSelf);
		// The failed purchase keeps Lola locked and the selection unchanged.
		Assert.Equal(0, c.CHAR_KIND);

		output += Do("Manager.addDuck 5500", "CharacterManager.buyLola");
		// 5500 − 500 left means Lola costs 5000, and buying her also selects her.
		Assert.Equal(500, Manager.instance.TOTAL_DUCK);
		Assert.False(c.mainCharacters[1].lockedStatus.activeSelf);
		Assert.Equal(1, c.CHAR_KIND);

		output += Do("CharacterManager.closeWindow", "wait 1");
		Assert.False(c.screen.activeSelf);
		Transform train = MainMenuManager.instance.containerCharacterInsideTrain.transform;
		Assert.Equal(1, train.childCount);
		// The train holds exactly one character, Lola's instantiated clone.
		Assert.Equal("gafLola(Clone)", train.GetChild(0).gameObject.name);

		StartAtMenuAgain();
		c = CharacterManager.instance;
		output += Do("CharacterManager.openWindow", "CharacterManager.select_bouncer");
		// After the restart, selecting the still-locked bouncer does not take the saved choice of
		// Lola away.
		Assert.Equal(1, c.CHAR_KIND);
		Assert.False(c.mainCharacters[1].lockedStatus.activeSelf);
		Assert.True(c.mainCharacters[2].lockedStatus.activeSelf);
		output += Do("CharacterManager.closeWindow");

		output += StartRun();
		Assert.Equal("gafLola(Clone)", Duterte.instance.myGafSpriteAnim.gameObject.name);
		output += Do("Duterte.fireGunDown");
		bool shot = false;
		// Fire is held while this polls up to 60 steps of 0.02 s for any bulletHit object to
		// appear.
		for (int i = 0; i < 60 && !shot; i++)
		{
			output += Do("wait 0.02");
			shot = Object.FindObjectOfType(typeof(bulletHit)) != null;
		}
		output += Do("Duterte.fireGunUp");
		Assert.True(shot);
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void Popcorn_NoSurvivorWarns_ElseEachTapDropsOneForDucks_ResultsAddThemAndSaveTheRest()
	{
		StartAtMenu();
		string output = Do("Manager.SHOW_POPCORN_GAME");
		// The seeded survivor count is 0, so the game warns and its screen never opens.
		Assert.True(Manager.instance.warnNoSurvivor.activeSelf);
		Assert.False(Manager.instance.popCornGameScreen.UIScreen.activeSelf);

		// With the antidote unlocked, bonus injections may pop too.
		StartAtMenu(ducks: 310, survivors: 12);
		// The antidote unlock takes 300 of the 310 ducks. The 10 left are the base of every total
		// below.
		output += Do("Manager.showUpgradeScreen", "Upgrades.UNLOCK_ITEM 1", "Manager.closeUpgradeScreen");
		output += Do("Manager.SHOW_POPCORN_GAME", "wait 2");
		ConvertionSurvGame game = ConvertionSurvGame.instance;
		Assert.True(Manager.instance.popCornGameScreen.UIScreen.activeSelf);
		Assert.False(GameVars.instance.mainMenuScreen.activeSelf);
		Assert.Equal("TIME LEFT 10", game.timeText.text);   // no countdown before the first tap

		// Ten taps with 12 survivors leave 2.
		for (int i = 0; i < 10; i++) output += Do("ConvertionSurvGame.generateTao");
		Assert.Equal("2", game.survivorText.text);
		for (int i = 0; i < 60 && !game.doneNaScreen.activeSelf; i++) output += Do("wait 0.5");
		Assert.True(game.doneNaScreen.activeSelf);
		Assert.Equal("TIME'S UP!", game.timeText.text);
		int ducks = game.ducksNum, injections = game.bonus_injection;
		// Each tapped survivor yields at least 25 ducks, so ten give at least 250.
		Assert.True(ducks >= 10 * 25);
		Assert.Equal("" + ducks, game.doneNaDuckText.text);
		Assert.Equal("x" + injections, game.bonusInjectText.text);

		output += Do("wait 1.5", "ConvertionSurvGame.closeDoneNaScreen");
		Assert.False(Manager.instance.popCornGameScreen.UIScreen.activeSelf);
		Assert.True(GameVars.instance.mainMenuScreen.activeSelf);
		// The results are added to the 10 ducks left over.
		Assert.Equal(10 + ducks, Manager.instance.TOTAL_DUCK);

		StartAtMenuAgain();
		Assert.Equal(10 + ducks, Manager.instance.TOTAL_DUCK);
		Assert.Equal(2, Manager.instance.TOTAL_SURVIVOR);
		// The antidote count is the one from the unlock plus each injection won.
		Assert.Equal(1 + injections, Upgrades.instance.itemUpgrade[0].buyCount);

		// Skip, once it shows (20 s): the two still falling are converted at 15 ducks each.
		output += Do("Manager.SHOW_POPCORN_GAME", "wait 21");
		game = ConvertionSurvGame.instance;
		Assert.True(game.skipButton.activeSelf);
		output += Do("ConvertionSurvGame.generateTao", "ConvertionSurvGame.generateTao", "ConvertionSurvGame.USE_SKIP");
		Assert.True(game.doneNaScreen.activeSelf);
		// Two survivors were left, and skipping converts both at 15 each: 2 × 15 = 30.
		Assert.Equal("30", game.doneNaDuckText.text);
		output += Do("wait 1.5", "ConvertionSurvGame.closeDoneNaScreen");
		Assert.Equal(10 + ducks + 30, Manager.instance.TOTAL_DUCK);
		// Skipping uses up every remaining survivor.
		Assert.Equal(0, Manager.instance.TOTAL_SURVIVOR);
		Assert.DoesNotContain("exception", output);
	}
}
