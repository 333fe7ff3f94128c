// Plain stand-in for the game's classes: only the members the plug-in, the example and the tests use.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Character : MonoBehaviour
{
	public float m_health;
	public float m_maxHealth = 100f;
	public bool m_sitting;
	private SEMan m_seman;

	public float GetHealth()
	{
		return m_health;
	}

	public float GetMaxHealth()
	{
		return m_maxHealth;
	}

	public bool IsSitting()
	{
		return m_sitting;
	}

	public SEMan GetSEMan()
	{
		return m_seman ??= new SEMan(this);
	}

	public void Heal(float hp, bool showText)
	{
		m_health = Math.Min(m_health + hp, m_maxHealth);
	}
}

public class Player : Character
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateStats(float dt)
	{
	}

	public void FixedUpdate(float dt)
	{
		GetSEMan().Update(dt);
		UpdateStats(dt);
	}
}

public class SEMan
{
	private readonly Character m_character;
	private readonly List<StatusEffect> m_statusEffects = new List<StatusEffect>();

	public SEMan(Character character)
	{
		m_character = character;
	}

	public void AddStatusEffect(StatusEffect statusEffect, bool resetTime)
	{
		if (!HaveStatusEffect(statusEffect.name))
		{
			statusEffect.Setup(m_character);
			m_statusEffects.Add(statusEffect);
		}
	}

	public void RemoveStatusEffect(StatusEffect statusEffect, bool quiet)
	{
		m_statusEffects.RemoveAll(kept => kept.name == statusEffect.name);
	}

	public bool HaveStatusEffect(string name)
	{
		return m_statusEffects.Exists(kept => kept.name == name);
	}

	public void Update(float dt)
	{
		// In this stub an effect is never removed when its m_ttl runs out, unlike the game, which
		// drops finished effects during this update.
		foreach (StatusEffect statusEffect in m_statusEffects)
		{
			statusEffect.UpdateStatusEffect(dt);
		}
	}
}

public class StatusEffect : ScriptableObject
{
	public float m_ttl;
	public Character m_character;

	public virtual void Setup(Character character)
	{
		m_character = character;
	}

	public virtual void UpdateStatusEffect(float dt)
	{
	}
}
