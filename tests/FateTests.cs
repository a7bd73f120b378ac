using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What befalls the player in a run: bites, survivors, infection, game over and pause.</summary>
public class FateTests : Play
{
	// From the first start (intro skipped) onto the train; the run's first zombies are cleared.
	void StartRun(bool fromStart = true)
	{
		if (fromStart) Do("wait 25", "Manager.skipIntro", "wait 2");
		Do("GameVars.moveTrainThenStart", "wait 2");
		Assert.True(Manager.instance.IS_ON_LIVE_GAME);
		Do("GameVars.removeObjectsOnGameScene");
	}

	static GameObject Place(string poolName, float x, float y)
	{
		return ObjectPool.instance.GetObjectForType(poolName, true, new Vector2(x, y));
	}

	static readonly string[,] TURNS = { { "normalModeFat", "enemyKiller" }, { "normalModeGirl", "enemyGirl" }, { "normalModeZomby1", "enemyThief" } };

	[Fact]
	public void Job6_ZombiesRushAndBite_PoliceShieldTakesHitsFirst_SurvivorsSavedOrTurned()
	{
		Start();
		StartRun();

		// A police zombie ahead: a shot goes into its shield, not its life.
		Enemy police = Place("enemyPolice", 4.5f, 2.08f).GetComponent<Enemy>();
		Do("wait 0.3", "Duterte.fireGunDown");
		Assert.True(Until(() => police.policeArmorVal < 25f, 2));
		Assert.Equal(2f, police.life);
		Assert.True(police.policeShield.activeSelf);

		// It notices the player, rushes in and bites: the attack drops its shield, and the attack
		// clip's bite event takes life off the bar.
		Assert.True(Until(() => police.ON_BITING_ZONE, 4));
		Assert.True(police.isAttacking);
		Assert.False(police.policeShield.activeSelf);
		Assert.Equal(0f, police.policeArmorVal);
		Assert.True(Until(() => Duterte.instance.life < 1f, 2));
		Assert.Equal(Duterte.instance.life, Manager.instance.ui_healthBar.transform.localScale.x, 4);

		// A survivor the player touches is saved.
		Do("GameVars.removeObjectsOnGameScene");
		Place("Survivor", 1f, -0.55f);
		Assert.True(Until(() => GameVars.instance.survivorCount == 1, 3));
		Assert.Contains("survivorCounter: 1", Do("wait 0.1", "show"));

		// One a zombie bites first turns into the zombie of its kind.
		Survivor bitten = Place("Survivor", 7f, -0.55f).GetComponent<Survivor>();
		string kind = bitten.kind;
		string turnsInto = Enumerable.Range(0, 3).Where(i => TURNS[i, 0] == kind).Select(i => TURNS[i, 1]).Single();
		GameObject[] before = GameObject.FindGameObjectsWithTag("enemy");
		Place("enemyPolice", 7f, 2.08f);
		Assert.True(Until(() => bitten.gameObject.tag == "survivorNakagat", 1));
		Assert.True(Until(() => !bitten.gameObject.activeSelf, 2));
		Assert.Contains(GameObject.FindGameObjectsWithTag("enemy"), e => e.name == turnsInto && e.transform.position.x < 8f && !before.Contains(e));
		Assert.Equal(1, GameVars.instance.survivorCount);
	}

	[Fact]
	public void Job7_HalfLifeInfects_AntidoteHeals_AFullMeterTurnsThePlayerAndEndsTheRun()
	{
		Start();
		Do("wait 25", "Manager.skipIntro", "wait 2", "Manager.addDuck 300", "Upgrades.UNLOCK_ITEM 1");
		StartRun(false);
		Assert.Equal(1, Manager.instance.antidote_count);
		Assert.Contains("injectionText: 1x", Do("wait 0.1", "show"));

		Do("Manager.minusLifeMommyD 0.25");
		Assert.False(GameVars.instance.IS_INFECTED);
		Do("Manager.minusLifeMommyD 0.25");
		Assert.True(GameVars.instance.IS_INFECTED);
		Assert.True(Manager.instance.uiInfectedMeterContainer.activeSelf);
		Do("wait 2");
		Assert.True(Manager.instance.infectedMeterVal > 0.05f);
		Assert.Equal(Manager.instance.infectedMeterVal, Manager.instance.ui_infectedMeterBar.fillAmount);

		Do("Duterte.HEAL_ANTIDOTE");
		Assert.False(GameVars.instance.IS_INFECTED);
		Assert.False(Manager.instance.uiInfectedMeterContainer.activeSelf);
		Assert.Equal(0, Manager.instance.antidote_count);
		Assert.False(Manager.instance.injectionCounterContainer.activeSelf);

		// Infected again with no antidote left: the meter fills (zombies kept away meanwhile).
		Do("Manager.minusLifeMommyD 0.1");
		Assert.True(GameVars.instance.IS_INFECTED);
		for (int i = 0; i < 80 && !GameVars.instance.isGameOver; i++) Do("wait 0.5", "GameVars.removeObjectsOnGameScene");
		Assert.True(GameVars.instance.isGameOver);
		Assert.True(GameVars.instance.MOMMYD_IS_ZOMBY);
		Assert.True(Duterte.instance.isDead);
		Assert.True(Manager.instance.infectedMeterVal >= 1f);
		Assert.True(Duterte.instance.life > 0f);
	}

	[Fact]
	public void Job8_GameOverScreen_RestartToMenu_AdCadence_SavesSurviveARestartOfTheProgram()
	{
		Start();
		StartRun();
		Place("Survivor", 1f, -0.55f);
		Place("duck", 0.5f, -1.5f);
		Assert.True(Until(() => GameVars.instance.survivorCount == 1 && GameVars.instance.st_badges == 1, 3));
		int ducksPerBadge = Station.instance.CURRENT_STATION_NUM + 1;

		string printed = Printed("Manager.minusLifeMommyD 1", "wait 2");
		Assert.True(GameVars.instance.isGameOver);
		Assert.Equal(ducksPerBadge, Manager.instance.TOTAL_DUCK);
		Assert.DoesNotContain("interstitial", printed);
		int score = GameVars.instance.score;
		Assert.True(score > 0);

		// The screen in order: cake with one candle for the first birthday, then the survivor
		// count, the ducks with the restart button, and the tap hint.
		string screen = Do("wait 2", "show");
		Assert.Contains("screens: gameOver", screen);
		Assert.Contains("candles1/candleNumbers1/candle (1): 1", screen);
		Assert.Contains("newBest: NEW BEST!", screen);
		GameOverManager over = GameOverManager.instance;
		Assert.True(Until(() => over.survivorCounter.activeSelf, 8));
		Assert.Contains("survivorCounter/count: = 1", Do("show"));
		Assert.False(over.duckCounter.activeSelf || over.BUTTON_FOR_RESTART.activeSelf);
		Assert.True(Until(() => over.duckCounter.activeSelf, 2));
		Assert.Contains("duckCounter/count: = 1 x " + ducksPerBadge, Do("show"));
		Assert.True(over.BUTTON_FOR_RESTART.activeSelf);
		Assert.False(over.tapRestart.activeSelf);
		Assert.True(Until(() => over.tapRestart.activeSelf, 2));

		Do("GameOverManager.restartGame", "wait 1.5");
		Assert.True(GameVars.instance.mainMenuScreen.activeInHierarchy);
		Assert.False(GameVars.instance.gameOverScreenUI.activeSelf);

		// The second game over of the session shows the interstitial ad.
		StartRun(false);
		printed = Printed("Manager.minusLifeMommyD 1", "wait 2");
		Assert.True(GameVars.instance.isGameOver);
		Assert.Contains("AdMob: would show an interstitial ad", printed);

		// A new start of the program reads back the high score, the ducks and the age.
		Start();
		Do("wait 25", "Manager.skipIntro", "wait 2");
		Assert.Equal(score, GameVars.instance.highscore);
		Assert.Equal(ducksPerBadge, Manager.instance.TOTAL_DUCK);
		Assert.Equal(2, Manager.instance.howOldAreYou);
		StartRun(false);
		Do("Manager.minusLifeMommyD 1", "wait 4");
		Assert.Contains("candles1/candleNumbers1/candle (3): 3", Do("show"));
		Assert.False(GameVars.instance.newBestText.gameObject.activeSelf);
	}

	[Fact]
	public void Job9_PauseStopsTheGameAndResumeRestoresTheGameSpeed()
	{
		Start();
		StartRun();
		Transform zombie = Place("enemyThief", 8f, 2.08f).transform;
		float speed = GameVars.instance.gameSpeed;

		Do("GameVars.showPauseMenu");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameVars.instance.pauseMenu.activeSelf);
		float x = zombie.position.x;
		Do("wait 2");
		Assert.Equal(x, zombie.position.x);
		Do("GameVars.gotoNo", "wait 0.5");
		Assert.Equal(speed, Time.timeScale);
		Assert.False(GameVars.instance.pauseMenu.activeSelf);
		Assert.True(zombie.position.x < x);

		Do("Manager.PAUSE_GAME");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Manager.instance.pauseScreen.activeSelf);
		x = zombie.position.x;
		Do("wait 2");
		Assert.Equal(x, zombie.position.x);
		Do("Manager.UNPAUSE_GAME", "wait 0.5");
		Assert.Equal(speed, Time.timeScale);
		Assert.False(Manager.instance.pauseScreen.activeSelf);
		Assert.True(zombie.position.x < x);
	}
}
