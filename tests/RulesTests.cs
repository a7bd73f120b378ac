using System.Collections.Generic;
using Xunit;

/// <summary>Rules the jobs rest on: the random draws that pick enemies, drops and delays, and the extra enemies a strong arsenal brings.</summary>
public class RulesTests : Play
{
	[Fact]
	public void RandomDraws_IncludeBothEnds_AndTakeTheirBoundsInEitherOrder()
	{
		HashSet<int> ints = new HashSet<int>();
		for (int i = 0; i < 400; i++) ints.Add(lorravelTools.randomInt(0, 2));
		Assert.Equal(new HashSet<int> { 0, 1, 2 }, ints);

		// Enemy.cs draws with the bounds the wrong way round.
		for (int i = 0; i < 400; i++)
		{
			float f = lorravelTools.randomDecimal(-0.15f, -0.25f);
			Assert.InRange(f, -0.25f, -0.15f);
		}
	}

	[Fact]
	public void ExtraEnemiesPerWave_GrowWithTheUpgradeLevelsOfEnabledUnlockedWeapons_UpToTheirCap()
	{
		Start();
		Do("wait 12");
		WeaponProperties wp = WeaponProperties.instance;
		Upgrades.UpgradeGunProperties[] guns = Upgrades.instance.gunUpgrade;
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(0, wp.addXP());

		// Every gun at the shop's top level (5, 8 levels bought): the three unlocked ones count.
		for (int i = 1; i < guns.Length; i++) { guns[i].fireLevel = 5; guns[i].loadLevel = 5; }
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(2, wp.addXP());

		// All 13 unlocked: 104 levels, past the cap.
		foreach (Upgrades.UpgradeGunProperties g in guns) g.isLock = false;
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(wp.maxExtraEnemies, wp.addXP());

		// Only two of them enabled: 16 levels.
		for (int i = 3; i < guns.Length; i++) guns[i].isEnable = false;
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(1, wp.addXP());
	}
}
