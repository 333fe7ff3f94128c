/*
 * Checks with xUnit that the plug-in heals a stub player only while hurt and seated, heals more
 * near a CampFire effect, and sets up SE_SitHeal ticks as expected.
 */
using RegenWhileSitting;
using UnityEngine;
using Xunit;

public class SitHealTests
{
	/// <summary>
	/// Runs once before the class is first used, so Awake is not repeated for each test.
	/// </summary>
	static SitHealTests()
	{
		new Plugin().Awake();
	}

	/// <summary>
	/// Each frame is 0.5 s: 5 frames give 2.5 s and 9 give 4.5 s.
	/// </summary>
	private static void Frames(Player player, int count)
	{
		for (int i = 0; i < count; i++)
		{
			player.FixedUpdate(0.5f);
		}
	}

	[Fact]
	public void PatchHealsWhileHurtAndSittingOnly()
	{
		Player player = new Player { m_health = 10f, m_sitting = true };
		Frames(player, 5);
		// 2.5 s seated at 10 HP should give exactly one heal of 100/600.
		Assert.Equal(10f + 100f / 600f, player.GetHealth(), 4);
		player.m_sitting = false;
		Frames(player, 9);
		Assert.Equal(10f + 100f / 600f, player.GetHealth(), 4);

		Player full = new Player { m_health = 100f, m_sitting = true };
		Frames(full, 1);
		Assert.False(full.GetSEMan().HaveStatusEffect(""));
	}

	[Fact]
	public void NearACampfireEachTickHealsMore()
	{
		Player player = new Player { m_health = 10f, m_sitting = true };
		StatusEffect campFire = ScriptableObject.CreateInstance<StatusEffect>();
		campFire.name = "CampFire";
		player.GetSEMan().AddStatusEffect(campFire, true);
		Frames(player, 9);
		// 4.5 s near the campfire should give two ticks of 100/600 plus 0.3 each.
		Assert.Equal(10f + 2 * (100f / 600f + 0.3f), player.GetHealth(), 4);
	}

	[Fact]
	public void SetupTakesTheTtlForNoDurationAndNoTicksForNoAmount()
	{
		Player player = new Player();
		SE_SitHeal heal = ScriptableObject.CreateInstance<SE_SitHeal>();
		heal.m_healthOverTimeDuration = 0f;
		heal.m_ttl = 3f;
		player.GetSEMan().AddStatusEffect(heal, true);
		Assert.Equal(2f, heal.m_healthOverTimeTicks);

		Player other = new Player { m_health = 10f, m_sitting = true };
		SE_SitHeal none = ScriptableObject.CreateInstance<SE_SitHeal>();
		none.m_healthOverTime = -10f;
		other.GetSEMan().AddStatusEffect(none, true);
		Frames(other, 9);
		// A negative amount must leave health unchanged.
		Assert.Equal(10f, other.GetHealth());
	}
}
