// The data the inspector held for scene 1, chosen plainly and consistently with the code's
// comments: stations, weapons, gun and item upgrades, characters and the intro story.
using UnityEngine;

public static class Data
{
	// ------------------------------------------------------------------ stations

	/// <summary>The 15 stations of the line, from Manila down to the ending station, Gensan.</summary>
	public static readonly string[] StationNames = new string[] {
		"Monumento", "Balintawak", "Cubao", "Santolan", "Taft",
		"Pasay", "Alabang", "Calamba", "Naga", "Legazpi",
		"Tacloban", "Cebu", "Dumaguete", "Davao", "Gensan"
	};

	public const int EndingStation = 14;

	/// <summary>
	/// One entry per station: a duck, survivor or zombie stop; the ending station (14) has none of
	/// them. billboards[i] is the station's name board.
	/// </summary>
	public static Station.StationLevelProperties[] Stations(GameObject[] billboards)
	{
		Station.StationLevelProperties[] s = new Station.StationLevelProperties[StationNames.Length];
		for (int i = 0; i < s.Length; i++)
		{
			Station.StationLevelProperties p = new Station.StationLevelProperties();
			p.stationName = StationNames[i];
			p.stationNamesBillBoard = billboards[i];
			p.secondsOpenDoor = 20f;
			p.weaponToUnlockName = "";
			p.weaponToUnlckNme2 = "";
			p.duckCountStation = 5 + i / 2;
			p.timeBeforeNextStopStation = 40 + 3 * i;

			// Enemy mix: counts of list entries (GameVars.SET_ENEMY_ARRAY), harder further south.
			p.ZOMBY = new Station.ZombyLevelProperties();
			if (i == 0) Mix(p.ZOMBY, 4, 1, 0, 0, 0);
			else if (i == 1) Mix(p.ZOMBY, 4, 2, 1, 0, 0);
			else if (i == 2) Mix(p.ZOMBY, 3, 2, 1, 1, 0);
			else if (i == 3) Mix(p.ZOMBY, 3, 2, 2, 1, 1);
			else if (i <= 7) Mix(p.ZOMBY, 3, 3, 2, 2, 2);
			else if (i <= 10) Mix(p.ZOMBY, 2, 3, 3, 3, 3);
			else Mix(p.ZOMBY, 2, 3, 3, 4, 4);
			p.ZOMBY.zombyMaxGenStation = 3 + i / 3;

			p.SURVIVOR = new Station.SurvivorLevelProperties();
			p.SURVIVOR.survivorMaxGen = 2 + i / 5;
			p.SURVIVOR.survivorMaxGenStation = 3 + i / 4;
			s[i] = p;
		}

		// What waits on the platform. Cubao (2), Taft (4), Alabang (6), Naga (8), Cebu (11) and
		// Davao (13) are zombie stations.
		foreach (int d in new int[] { 0, 3, 9, 10 }) s[d].hasDuckStation = true;
		foreach (int v in new int[] { 1, 7, 12 }) s[v].hasSurvivorStation = true;
		foreach (int z in new int[] { 2, 4, 5, 6, 8, 11, 13 }) s[z].hasZombieStation = true;
		s[5].isSurpriseStation = true;          // duck or survivor, rolled on each stop
		s[9].isRandomSurvivorOrZom = true;      // survivor or zombie, once the player has a birthday

		// Subways come after the zombie stations; from Legazpi on they come at random once the
		// player has reached that far.
		s[2].hasSubway = true;
		s[4].hasSubway = true;
		s[6].hasSubway = true;
		s[8].hasSubway = true;
		for (int i = 9; i <= 13; i++)
		{
			s[i].isRandomSubwayApearance = true;
			s[i].rndSbwayOnUnlockStation = i;
		}

		for (int i = 0; i < BagWeapons.Length; i++) s[i].weaponToUnlockName = BagWeapons[i];

		s[EndingStation].isEndingStation = true;
		return s;
	}

	static void Mix(Station.ZombyLevelProperties z, int thief, int adict, int girl, int killer, int police)
	{
		z.prcentZomby1 = thief;
		z.prcentFormal = adict;
		z.prcentGirl = girl;
		z.prcentFat = killer;
		z.prcentPolice = police;
	}

	// Weapon bags on the way to the next station, by the station just left (GameVars.generateWeaponBag
	// reads its entry).
	static readonly string[] BagWeapons = new string[] { "mc11", "grenade", "silencer", "deagle", "miniRevolver", "mp5", "shotgun", "mine" };

	/// <summary>Where a weapon bag is found: the station that weapon's bag leads to.</summary>
	public static string UnlockLocation(string weaponName)
	{
		int i = System.Array.IndexOf(BagWeapons, weaponName);
		if (i >= 0) return "Reach " + StationNames[i + 1];
		if (weaponName == "sniper" || weaponName == "minigun") return "Shop";
		return "";
	}

	// ------------------------------------------------------------------ weapons

	/// <summary>The weapon names, in WeaponProperties.weapons order (also the GAF sequence names).</summary>
	public static readonly string[] WeaponNames = new string[] {
		"pamalo", "handgun", "ak47", "dual", "m16", "mc11", "grenade", "silencer",
		"deagle", "miniRevolver", "mp5", "shotgun", "mine", "sniper", "minigun"
	};

	/// <summary>
	/// The 15 weapons. grenadePrefab and minePrefab are the pool's prefabs the bombs are taken
	/// from (by name).
	/// </summary>
	public static WeaponProperties.Weapon[] Weapons(GameObject grenadePrefab, GameObject minePrefab)
	{
		WeaponProperties.Weapon[] w = new WeaponProperties.Weapon[15];
		w[0] = Weapon("pamalo", "BASEBALL BAT", 1f, 0, WeaponProperties.Accuracy.great, WeaponProperties.UICounterKind.littleBullet, WeaponProperties.BulletCapPos.none);
		w[0].isBatWeapon = true;
		w[0].isInfiniteMagazine = true;

		w[1] = Weapon("handgun", "HANDGUN", 1f, 6, WeaponProperties.Accuracy.good, WeaponProperties.UICounterKind.littleBullet, WeaponProperties.BulletCapPos.capPointHandgun);
		w[1].isMainHandgun = true;
		w[1].isHandgun = true;
		w[1].isInfiniteMagazine = true;
		w[1].isOneShoot = true;

		w[2] = Weapon("ak47", "AK-47", 1.2f, 30, WeaponProperties.Accuracy.average, WeaponProperties.UICounterKind.rifleBullet, WeaponProperties.BulletCapPos.capPointRifle);
		w[2].isAutomaticRifle = true;

		w[3] = Weapon("dual", "DUAL PISTOLS", 1f, 24, WeaponProperties.Accuracy.average, WeaponProperties.UICounterKind.littleBullet, WeaponProperties.BulletCapPos.capPointHandgun);
		w[3].isHandgun = true;

		w[4] = Weapon("m16", "M16", 1.3f, 30, WeaponProperties.Accuracy.good, WeaponProperties.UICounterKind.rifleBullet, WeaponProperties.BulletCapPos.capPointRifle);
		w[4].isAutomaticRifle = true;

		w[5] = Weapon("mc11", "MAC-11", 0.9f, 40, WeaponProperties.Accuracy.low, WeaponProperties.UICounterKind.rifleBullet, WeaponProperties.BulletCapPos.capPointRifle);
		w[5].isAutomaticRifle = true;

		w[6] = Weapon("grenade", "GRENADE", 5f, 5, WeaponProperties.Accuracy.great, WeaponProperties.UICounterKind.grenadeUI, WeaponProperties.BulletCapPos.none);
		w[6].isBomb = true;
		w[6].bombPrefab = grenadePrefab;

		w[7] = Weapon("silencer", "SILENCER", 1.5f, 12, WeaponProperties.Accuracy.good, WeaponProperties.UICounterKind.littleBullet, WeaponProperties.BulletCapPos.capPointHandgun);
		w[7].isHandgun = true;
		w[7].isOneShoot = true;

		w[8] = Weapon("deagle", "DESERT EAGLE", 3f, 8, WeaponProperties.Accuracy.good, WeaponProperties.UICounterKind.littleBullet, WeaponProperties.BulletCapPos.capPointHandgun);
		w[8].isHandgun = true;
		w[8].isOneShoot = true;
		w[8].blowBackBulletStrength = 2f;

		w[9] = Weapon("miniRevolver", "MINI REVOLVER", 2f, 6, WeaponProperties.Accuracy.average, WeaponProperties.UICounterKind.littleBullet, WeaponProperties.BulletCapPos.none);
		w[9].isHandgun = true;
		w[9].isOneShoot = true;

		w[10] = Weapon("mp5", "MP5", 1f, 35, WeaponProperties.Accuracy.good, WeaponProperties.UICounterKind.rifleBullet, WeaponProperties.BulletCapPos.capPointRifle);
		w[10].isAutomaticRifle = true;

		w[11] = Weapon("shotgun", "SHOTGUN", 2f, 8, WeaponProperties.Accuracy.low, WeaponProperties.UICounterKind.shotgunBullet, WeaponProperties.BulletCapPos.capPointShotgun);
		w[11].isShotgunShell = true;
		w[11].isOneShoot = true;
		w[11].blowBackBulletStrength = 3f;

		w[12] = Weapon("mine", "MINE BOMB", 6f, 4, WeaponProperties.Accuracy.great, WeaponProperties.UICounterKind.minebombUI, WeaponProperties.BulletCapPos.none);
		w[12].isBomb = true;
		w[12].isMineBomb = true;
		w[12].bombPrefab = minePrefab;

		w[13] = Weapon("sniper", "SNIPER", 8f, 6, WeaponProperties.Accuracy.great, WeaponProperties.UICounterKind.bazookaBullet, WeaponProperties.BulletCapPos.capPointRifle);
		w[13].isSniper = true;
		w[13].isOneShoot = true;
		w[13].blowBackBulletStrength = 4f;

		w[14] = Weapon("minigun", "MINIGUN", 1f, 150, WeaponProperties.Accuracy.low, WeaponProperties.UICounterKind.rifleBullet, WeaponProperties.BulletCapPos.capPointRifle);
		w[14].isAutomaticRifle = true;
		w[14].isMinigun = true;

		// Locked until found in a weapon bag (mc11 .. mine) or bought (sniper, minigun).
		for (int i = 5; i <= 14; i++) w[i].isLocked = true;
		return w;
	}

	static WeaponProperties.Weapon Weapon(string name, string screenName, float damage, int magazine,
		WeaponProperties.Accuracy accuracy, WeaponProperties.UICounterKind ui, WeaponProperties.BulletCapPos cap)
	{
		WeaponProperties.Weapon w = new WeaponProperties.Weapon();
		w.name = name;
		w.screenName = screenName;
		w.damage = damage;
		w.magazineLoad = magazine;
		w.accuracy = accuracy;
		w.uiCounterKind = ui;
		w.bulletCapPos = cap;
		w.weaponSounds = new AudioClip("sound_" + name);
		return w;
	}

	/// <summary>The bullet icons of each UI strip, in Manager.UI_BULLETS (UICounterKind) order.</summary>
	public static readonly string[] BulletStripNames = new string[] { "littleBullet", "rifleBullet", "shotgunBullet", "grenadeUI", "minebombUI", "bazookaBullet" };
	public static readonly int[] BulletStripIcons = new int[] { 6, 10, 8, 5, 4, 6 };

	// ------------------------------------------------------------------ upgrades

	/// <summary>
	/// 14 gun upgrades: [0] the bat (fire power only), [i] for i >= 1 the weapon weapons[i+1]
	/// (the main handgun has none). Level 1 holds the weapon's own damage and magazine; each of
	/// the 5 levels adds a quarter of the damage and a fifth of the magazine (one round at least).
	/// </summary>
	public static Upgrades.UpgradeGunProperties[] GunUpgrades(WeaponProperties.Weapon[] weapons)
	{
		Upgrades.UpgradeGunProperties[] g = new Upgrades.UpgradeGunProperties[14];
		for (int i = 0; i < g.Length; i++)
		{
			WeaponProperties.Weapon w = i == 0 ? weapons[0] : weapons[i + 1];
			Upgrades.UpgradeGunProperties u = new Upgrades.UpgradeGunProperties();
			u.WeaponName = w.name;
			u.isBombWeps = w.isBomb;
			u.isSuperWeapon = w.isSniper || w.isMinigun;
			u.isLock = w.isLocked;
			u.locationToUnlock = UnlockLocation(w.name);
			int tier = 1 + i / 3;
			u.gunLevel = new Upgrades.GunLevelProperties[5];
			for (int l = 0; l < 5; l++)
			{
				Upgrades.GunLevelProperties lv = new Upgrades.GunLevelProperties();
				lv.firePowerOrRangeVal = w.damage * (1f + 0.25f * l);
				lv.magazineLoadVal = w.magazineLoad + Mathf.Max(w.magazineLoad / 5, 1) * l;
				lv.costFirePOrRange = l == 0 ? 0 : 100 * l * tier;
				lv.costMagazineLoad = l == 0 ? 0 : 80 * l * tier;
				u.gunLevel[l] = lv;
			}
			g[i] = u;
		}
		return g;
	}

	/// <summary>
	/// 6 item upgrades, named as Upgrades.putAllItemsToKimTue reads them: 0 antidote, 1 vaccine,
	/// 2 healthBag, 3 healthMeter (the player's maximum life per level), 4 nightVission (battery
	/// drain per step), 5 medicKit. Antidote, health bag and medic kit are bought by the piece.
	/// </summary>
	public static Upgrades.UpgradeItemProperties[] ItemUpgrades()
	{
		Upgrades.UpgradeItemProperties[] it = new Upgrades.UpgradeItemProperties[6];
		it[0] = Item("antidote", true, 300, 5, new float[] { 1 });
		it[1] = Item("vaccine", true, 500, 0, new float[] { 0.00077f, 0.00065f, 0.00055f, 0.00045f, 0.00035f });
		it[2] = Item("healthBag", true, 200, 3, new float[] { 0.5f });
		it[3] = Item("healthMeter", false, 0, 0, new float[] { 1f, 1.2f, 1.4f, 1.6f, 1.8f });
		it[4] = Item("nightVission", true, 400, 0, new float[] { 0.00055f, 0.00045f, 0.00035f, 0.00025f });
		it[5] = Item("medicKit", true, 600, 4, new float[] { 1f });
		return it;
	}

	static Upgrades.UpgradeItemProperties Item(string name, bool locked, int unlockCost, int buyMultiplier, float[] values)
	{
		Upgrades.UpgradeItemProperties u = new Upgrades.UpgradeItemProperties();
		u.itemName = name;
		u.isLock = locked;
		u.unlockCost = unlockCost;
		u.styleIsBuying = buyMultiplier > 0;
		u.buyMultiplier = buyMultiplier;
		u.level = new Upgrades.ItemLevelProperties[values.Length];
		for (int l = 0; l < values.Length; l++)
		{
			Upgrades.ItemLevelProperties lv = new Upgrades.ItemLevelProperties();
			lv.value = values[l];
			lv.costUpgrade = 150 * (l + 1);
			u.level[l] = lv;
		}
		return u;
	}

	// ------------------------------------------------------------------ characters, intro

	public static readonly string[] CharacterNames = new string[] { "AlingD", "Lola", "Bouncer" };
	/// <summary>Character prices in ducks, as the price texts show them (CharacterManager parses them).</summary>
	public static readonly int[] CharacterPrices = new int[] { 0, 5000, 12000 };
	public static readonly float[] CharacterSelectedPosX = new float[] { -250f, 0f, 250f };

	/// <summary>The three scenes of the intro story (Manager.introScenes).</summary>
	public static readonly string[] IntroStory = new string[] {
		"Manila. The dead are walking, and the last train south is leaving.",
		"Your son is waiting for you in General Santos. He will call.",
		"Board the train, save who you can, and fight your way to Gensan!"
	};
}
