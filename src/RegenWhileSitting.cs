/*
 * Heals a sitting, injured player through a custom status effect. Awake applies the Harmony
 * patches, and the postfix runs after each Player.UpdateStats to add the effect while sitting or
 * remove it otherwise. The effect splits a health total into equal per-tick amounts at setup and
 * heals one amount per elapsed interval.
 */
using BepInEx;
using System.Reflection;
using UnityEngine;
using HarmonyLib;

namespace RegenWhileSitting
{
	[BepInPlugin(modGUID, modName, modVersion)]
	public class Plugin : BaseUnityPlugin
	{
		private const string modGUID = "seltetor.RegenWhileSitting";
		public const string modName = "RegenWhileSitting";
		public const string modAuthor = "seltetor";
		public const string modVersion = "1.0.1";
		public const string modLink = "https://valheim.thunderstore.io/package/seltetor/RegenWhileSitting/";
		
		private static readonly Harmony _harmony = new Harmony(modGUID);
		
		public void Awake()
		{
			_harmony.PatchAll(Assembly.GetExecutingAssembly());
		}
		
		[HarmonyPatch(typeof(Player), "UpdateStats", new []{ typeof(float) })]
		public static class Patches
		{
			public static void Postfix(Player __instance, ref float dt)
			{
				// Returns early for a null player or one already at or above max health, so no
				// effect instance is created then.
				if (__instance == null || __instance.GetHealth() >= __instance.GetMaxHealth() || __instance.IsSitting() == __instance.GetSEMan().HaveStatusEffect(""))
				{
					return;
				}

				// Makes a new instance on every call that passes the checks; the non-sitting
				// branch destroys it after the removal call.
				SE_SitHeal Heal = ScriptableObject.CreateInstance<SE_SitHeal>();
				if (__instance.IsSitting())
				{
					__instance.GetSEMan().AddStatusEffect(Heal, true);
				}
				else
				{
					__instance.GetSEMan().RemoveStatusEffect(Heal, false);
					Object.Destroy(Heal);
				}
			}
		}
	}

	public class SE_SitHeal : StatusEffect
	{
		public float m_healthOverTime = 100f;
		public float m_healthOverTimeInterval = 1.5f;
		public float m_healthOverTimeDuration = 900f;
		public float m_healthOverTimeTimer;
		public float m_healthOverTimeTicks;
		public float m_healthOverTimeTickHp;

		public override void Setup(Character character)
		{
			base.Setup(character);
			// Both amount and interval must be positive, otherwise ticks stay zero and
			// UpdateStatusEffect never heals.
			if (m_healthOverTime > 0f && m_healthOverTimeInterval > 0f)
			{
				if (m_healthOverTimeDuration <= 0f)
				{
					m_healthOverTimeDuration = m_ttl;
				}
				// With defaults, 900 / 1.5 gives 600 ticks and 100 / 600 gives about 0.167 health
				// per tick.
				m_healthOverTimeTicks = m_healthOverTimeDuration / m_healthOverTimeInterval;
				m_healthOverTimeTickHp = m_healthOverTime / m_healthOverTimeTicks;
			}
		}

		public override void UpdateStatusEffect(float dt)
		{
			base.UpdateStatusEffect(dt);
			if (m_healthOverTimeTicks > 0f)
			{
				m_healthOverTimeTimer += dt;
				if (m_healthOverTimeTimer > m_healthOverTimeInterval)
				{
					// Resetting to zero instead of subtracting the interval drops any overshoot,
					// so ticks fire slightly slower than every 1.5 seconds.
					m_healthOverTimeTimer = 0f;
					m_healthOverTimeTicks -= 1f;

					// With the CampFire effect each tick heals 0.3 more, about 0.467 with
					// defaults.
					if (m_character.GetSEMan().HaveStatusEffect("CampFire"))
                    {
						m_character.Heal(m_healthOverTimeTickHp + 0.3f, true);
					}
					else
                    {
						m_character.Heal(m_healthOverTimeTickHp, true);
					}
				}
			}
		}
	}
}
