/*
 * Runs the game in-process and plays it through typed commands, checking the singletons' state and
 * the text the "show" command prints. Each test boards with Board, or with BoardAlone, which also
 * stops the scheduled enemy, survivor, bonus-weapon and station calls and pools the enemies
 * already out, so that only what the test places acts. Place puts an enemy on the ground line,
 * Active finds live objects by name, and Icons counts the visible bullet icons. Tests then wait on
 * conditions with Until and assert on what followed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A run from the start program and the player's actions in it: shooting, the bat, bombs, moving and pickups.</summary>
public class RunTests : Play
{
	// Main menu, then the train is boarded: the run is on, the player walks with the bat.
	void Board()
	{
		Start();
		Do("wait 25", "Manager.skipIntro", "wait 2", "GameVars.moveTrainThenStart", "wait 2");
	}

	// A run with no spawns but the ones a test places, and no station stop on the way.
	void BoardAlone()
	{
		Board();
		// CancelInvoke drops only the pending calls of the named method on that one instance, and
		// enemies already spawned stay, which is why they are pooled just after.
		GameVars.instance.CancelInvoke("generateEnemies");
		GameVars.instance.CancelInvoke("generateSurvivor");
		Manager.instance.CancelInvoke("genAnotherBonusWeapon");
		Station.instance.CancelInvoke("HINTO_SA_STATION");
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) e.GetComponent<Enemy>().poolMe();
		// The half second lets the pooled enemies leave the scene before the test places its own.
		Do("wait 0.5");
	}

	static Enemy Place(string kind, float x)
	{
		// Every placed enemy stands at y 2.08, so only x sets how far it is from the player.
		return ObjectPool.instance.GetObjectForType(kind, true, new Vector2(x, 2.08f)).GetComponent<Enemy>();
	}

	static GameObject[] Active(string name)
	{
		// Matching by object name rather than tag lets tests count pooled clones such as
		// "explotion", "bomb_enemyThief" or "mineBomb".
		return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
			.Where(t => t.gameObject.name == name && t.gameObject.activeInHierarchy).Select(t => t.gameObject).ToArray();
	}

	static int Icons()
	{
		// uiBulletKind picks the strip for the equipped weapon, and its active children track the
		// rounds left: after the sniper shot both read 5.
		Transform strip = Manager.instance.UI_BULLETS[Manager.instance.uiBulletKind].transform;
		int n = 0;
		for (int i = 0; i < strip.childCount; i++) if (strip.GetChild(i).gameObject.activeSelf) n++;
		return n;
	}

	[Fact]
	public void Run_EnemiesCome_AShotKills_TheBittenPlayerDies_GameOverScoresTheRun_RestartGoesToTheMenu()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// The console is redirected so that engine exceptions printed during the run can be
		// checked after the finally block restores it.
		Console.SetOut(output);
		try
		{
			Board();
			// The run opens with a voice line, and its cool-down holds the next one back.
			Assert.False(GameVars.instance.canDuterteVoice);
			Duterte player = Duterte.instance;
			// An enemy comes within the handgun's reach (bullets go to x 8.4).
			Assert.True(Until(() => GameObject.FindGameObjectsWithTag("enemy").Any(e => e.transform.position.x < 6f), 20, 0.5f));
			Do("Duterte.fireGunDown", "wait 3", "Duterte.fireGunUp");
			int kills = GameVars.instance.kills;
			Assert.True(kills >= 1);

			// Left standing, the player is bitten to death.
			Assert.True(Until(() => GameVars.instance.isGameOver, 180, 0.5f));
			Assert.True(player.life < 1f);
			string over = Do("wait 3", "show");
			Assert.Contains("screens: gameOver", over);
			GameVars gv = GameVars.instance;
			Assert.True(gv.kills >= kills);
			// For example, at stage 0 with 0 survivors and 3 kills the score is 1 * (0 * 3 + 1) =
			// 1, and at stage 1 with 2 survivors and 3 kills it is 2 * 7 = 14.
			int score = (Station.instance.stage_num + 1) * (gv.survivorCount * gv.kills + 1);
			// The trailing newline keeps a score of 1 from matching a printed 12.
			Assert.Contains("Canvas/gameOver/SCORE/score: " + score + "\n", over);
			Assert.Equal(gv.kills, PlayerPrefs.GetInt("ov_kills" + gv.saveFileName));

			Assert.Contains("screens: mainMenu", Do("GameOverManager.restartGame", "wait 2", "show"));
		}
		finally
		{
			Console.SetOut(console);
		}
		// "xception" matches both "Exception" and "exception".
		Assert.DoesNotContain("xception", output.ToString());
	}

	[Fact]
	public void Shooting_ASniperRoundGoesThroughARow_KillsAndPopUpCount_EmptyMagazineFallsBackToTheHandgunThenABonusWeapon()
	{
		BoardAlone();
		// A shotgun pellet takes the life of a zombie biting the player.
		Do("Duterte.setWeaponPropertiesAndEquipWpn 11");
		Enemy biter = Place("enemyGirl", 3f);
		Assert.True(Until(() => biter.ON_BITING_ZONE, 5, 0.5f));
		float life = biter.life;
		Do("Duterte.fireGunDown", "Duterte.fireGunUp", "wait 0.3");
		Assert.True(biter.life < life);
		biter.poolMe();

		Do("Duterte.setWeaponPropertiesAndEquipWpn 13");
		// Seven thieves from x 3 to 5.4, 0.4 apart, all in line for one sniper round.
		Enemy[] row = Enumerable.Range(0, 7).Select(i => Place("enemyThief", 3f + 0.4f * i)).ToArray();
		Do("wait 0.5", "Duterte.fireGunDown", "Duterte.fireGunUp", "wait 0.5");
		Assert.All(row, e => Assert.True(e.isDead));
		Assert.Equal(7, GameVars.instance.kills);
		Assert.True(GameVars.instance.st_headshots >= 2);
		Assert.Equal(5, GameVars.instance.magazine);
		Assert.Equal(5, Icons());
		Assert.Contains("comboHits/kills: 7 kills", Do("wait 1.5", "show"));

		// Five more shots empty the magazine, after which weaponKind reads 1.
		for (int i = 0; i < 5; i++) Do("Duterte.fireGunDown", "Duterte.fireGunUp", "wait 0.8");
		Assert.Equal(1, GameVars.instance.weaponKind);
		Assert.True(Until(() => GameObject.FindGameObjectWithTag("bonusWeapon") != null, 12, 0.5f));
	}

	[Fact]
	public void Bat_ASwingTakesTheBatsDamageOffAnEnemyInReach_AndPushesItBack()
	{
		BoardAlone();
		Enemy killer = Place("enemyKiller", 3f);
		Assert.True(Until(() => killer.ON_BITING_ZONE, 5, 0.5f));
		float life = killer.life, x = killer.transform.position.x;
		Do("Duterte.useBatWeapon", "wait 0.4");
		// One swing takes exactly the bat's listed damage, with no headshot or random factor.
		Assert.Equal(life - WeaponProperties.instance.weapons[0].damage, killer.life);
		Assert.True(killer.transform.position.x > x + 0.2f);
		Assert.False(Duterte.instance.isBattingOnAction);
	}

	[Fact]
	public void Bombs_GrenadesExplodeAmongTheEnemies_MinesGoOffUnderfoot()
	{
		BoardAlone();
		Do("Duterte.setWeaponPropertiesAndEquipWpn 6");
		for (int throwNum = 1; throwNum <= 2; throwNum++)
		{
			int kills = GameVars.instance.kills;
			// Six thieves from x 3.5 to 6.5, 0.6 apart, so that a grenade landing among them
			// reaches several.
			for (int i = 0; i < 6; i++) Place("enemyThief", 3.5f + 0.6f * i);
			Do("wait 0.5", "Duterte.fireGunDown", "Duterte.fireGunUp");
			// The blast lasts about half a second, so it is looked for every 0.1 s.
			Assert.True(Until(() => Active("explotion").Length > 0, 3, 0.1f));
			Assert.True(Active("explotion")[0].transform.position.x < 8.4f);
			Do("wait 0.2");
			Assert.True(GameVars.instance.kills > kills);
			// Each kill leaves one active "bomb_enemyThief" body, so the body count equals the
			// kills from this throw.
			Assert.Equal(GameVars.instance.kills - kills, Active("bomb_enemyThief").Length);
			// Each throw uses one round: 4 are left after the first throw and 3 after the second.
			Assert.Equal(5 - throwNum, GameVars.instance.magazine);
			// The result is ignored: this only gives the bodies time to go before the next throw.
			Until(() => Active("bomb_enemyThief").Length == 0, 3, 0.5f);
			foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) e.GetComponent<Enemy>().poolMe();
		}

		Do("Duterte.setWeaponPropertiesAndEquipWpn 12", "Duterte.fireGunDown", "Duterte.fireGunUp", "wait 1.5");
		// One press lays the whole magazine of mines at once.
		Assert.Equal(WeaponProperties.instance.weapons[12].magazineLoad, Active("mineBomb").Length);
		// Landed mines rest on the floor.
		Vector3 at = Active("mineBomb")[0].transform.position;
		Do("wait 0.5");
		Assert.Equal(at, Active("mineBomb")[0].transform.position);
		int before = GameVars.instance.kills;
		Place("enemyThief", 7f);
		Assert.True(Until(() => GameVars.instance.kills > before, 6, 0.5f));
		// A mine that went off is no longer active, so fewer remain than were laid.
		Assert.True(Active("mineBomb").Length < WeaponProperties.instance.weapons[12].magazineLoad);
	}

	[Fact]
	public void EnemyWaves_AreDrawnOnce_FromOneToTheDifficulty()
	{
		BoardAlone();
		GameVars g = GameVars.instance;
		g.overAllBestStation = 2;   // past the first runs' limits
		// Raising the cap and resetting enemyCount after each batch keeps the count limit from
		// cutting a wave short.
		g.maximum_enemyCount = 999;
		// each kind alike, so that no kind's pool of 20 runs out
		g.ENEMY_ARRAY = new System.Collections.Generic.List<string> { "generateEnemyKiller", "generateEnemyAdict", "generateEnemyGirl", "generateEnemyPolice", "generateEnemyThief" };
		int spawned = 0;
		for (int batch = 0; batch < 20; batch++)
		{
			// Set at the start of every batch so that each batch draws at the same difficulty.
			g.meters = 330;   // difficulty 10
			for (int i = 0; i < 10; i++) g.generateEnemies();
			Do("wait 1.6");
			foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) { spawned++; e.GetComponent<Enemy>().poolMe(); }
			g.enemyCount = 0;
		}
		// 200 waves of 1 to 10 make 1100 on average; drawn again at each step they would make 732.
		Assert.InRange(spawned, 950, 1250);
	}

	[Fact]
	public void Moving_StaysWithinBounds_MovesTheGroundForward_AndACloseZombieBlocksTheWay()
	{
		BoardAlone();
		Duterte player = Duterte.instance;
		Do("Duterte.moveForward", "Duterte.functionRightButtonPressing", "wait 1");
		Assert.True(player.transform.position.x > -1f);
		Assert.True(GameVars.instance.canMoveGround);
		Do("wait 3");
		// After 4 s of holding right the player rests at the right limit, x 4.5.
		Assert.Equal(4.5f, player.transform.position.x);
		Do("Duterte.gotoStop", "Duterte.functionRightButtonNotPressing", "wait 0.5");
		Assert.False(GameVars.instance.canMoveGround);
		Do("Duterte.moveBackward", "Duterte.functionLeftButtonPressing", "wait 4");
		Assert.Equal(player.MOMMY_D_MAX_LESSTHAN_X, player.transform.position.x);
		Do("Duterte.gotoStop", "Duterte.functionLeftButtonNotPressing");

		// A zombie within 5.5 of the point the enemies measure from (7 left of the player).
		Place("enemyThief", player.transform.position.x - 7f);
		// Placed 7 to the player's left, the zombie stands at distance 0 from that point, well
		// inside 5.5.
		Assert.True(Until(() => player.mayMalapitNaZomby, 1, 0.5f));
		float x = player.transform.position.x;
		Do("Duterte.moveForward", "wait 0.2");
		Assert.True(player.movingForward);
		// movingForward is set, yet x does not change while mayMalapitNaZomby holds.
		Assert.Equal(x, player.transform.position.x);
	}

	[Fact]
	public void Pickups_BonusWeaponDuckHealthBagMedicKitWeaponBagAndTicketAreTakenOnTouch()
	{
		BoardAlone();
		Duterte player = Duterte.instance;
		Manager m = Manager.instance;
		Vector2 at = new Vector2(player.transform.position.x + 0.3f, -1.6f);

		int chosen = ObjectPool.instance.GetObjectForType("bonusWeapon", true, at).GetComponent<BonusItem>().chosen;
		Do("wait 0.2");
		// The bonus item's chosen index maps to weaponKind two higher: chosen 0 gives weapon kind
		// 2.
		Assert.Equal(chosen + 2, GameVars.instance.weaponKind);

		ObjectPool.instance.GetObjectForType("duck", true, at);
		Do("wait 0.2");
		Assert.Equal(1, GameVars.instance.st_badges);

		float full = player.life;
		player.life = 0.3f;
		int bags = m.healthbag_count;
		ObjectPool.instance.GetObjectForType("healthBag", true, at);
		Do("wait 0.2");
		// A health bag adds 0.4: from 0.3 to 0.7, and it uses up one bag.
		Assert.Equal(0.7f, player.life, 3);
		Assert.Equal(bags - 1, m.healthbag_count);

		ObjectPool.instance.GetObjectForType("healthCase", true, at);
		Do("wait 0.2");
		// The medic kit restores the life the player had before the bag.
		Assert.Equal(full, player.life);

		// On the way from the first station: its weapon bag.
		Station.instance.stage_num = 1;
		// With stage_num 1 the bag unlocks weapons[5], and Single fails unless exactly one bag is
		// active.
		GameVars.instance.generateWeaponBag();
		GameObject bag = Active("weaponBag").Single();
		bag.transform.position = at;
		string note = Do("wait 0.5", "show");
		Assert.False(WeaponProperties.instance.weapons[5].isLocked);
		Assert.Contains("newWeapon/weaponName: " + WeaponProperties.instance.weapons[5].screenName, note);
		Assert.False(bag.activeSelf);

		GameObject ticket = ObjectPool.instance.GetObjectForType("getTicket", true, at);
		Do("wait 0.2");
		Assert.False(ticket.activeSelf);
	}
}
