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
		Upgrades.UpgradeGunProperties gun = Upgrades.instance.gunUpgrade[1];
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(0, wp.addXP());

		gun.isLock = false;
		gun.fireLevel = 6;
		gun.loadLevel = 6;
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(1, wp.addXP());

		gun.isEnable = false;
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(0, wp.addXP());

		gun.isEnable = true;
		gun.fireLevel = 200;
		wp.computeAllWeaponPowerLevelOnlyEnabled();
		Assert.Equal(wp.maxExtraEnemies, wp.addXP());
	}
}
