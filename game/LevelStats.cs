/*
 * Collects one level's combat numbers: damage taken and dealt, hit count, time on the level and in
 * battle, and XP, which the Print methods format as display strings. Gross damage is always net
 * plus the reduction, so net and absorbed add up to gross. Reset zeroes every counter and is also
 * run by the constructor.
 */
using UnityEngine;

namespace game
{
	public class LevelStats
	{
		public float	damage_taken_gross;
		public float	damage_taken_net;
		public float	damage_taken_absorbed;
		public int	hits_taken;
		public float	damage_dealt_gross;
		public float	damage_dealt_net;
		public float	damage_dealt_absorbed;
		public float	time_on_level;
		public float	time_in_battle;
		public uint		xp;
		public uint     potions_spent;
		public uint     won_with_hp;
		
		public LevelStats ()
		{
			Reset ();
		}
		
		public void Reset ()
		{
			damage_taken_gross = 0;
			damage_taken_net = 0;
			damage_taken_absorbed = 0;
			hits_taken = 0;
			damage_dealt_gross = 0;
			damage_dealt_net = 0;
			damage_dealt_absorbed = 0;
			time_on_level = 0;
			time_in_battle = 0;
			potions_spent = 0;
			won_with_hp = 0;

			xp = 0;
		}
		
		/// <summary>
		/// Share of incoming damage absorbed, in percent, and 0 before any damage: 50 absorbed of
		/// 200 gross gives 25.
		/// </summary>
		private float	GetTakenAbsorbedPercent ()
		{
			if (damage_taken_gross == 0) 
			{
				return 0;
			}
			return 100.0f * damage_taken_absorbed / damage_taken_gross;
		}
		
		public string PrintDamageTaken ()
		{
			// Shows gross / net / absorbed with the absorbed percentage, then the hit count with
			// the average net damage per hit.
			return string.Format ("\n{0:0.00} / {1:0.00} / {2:0.00} ({3:0.0}%)\n\n{4} ({5:0.00})", 
			                      damage_taken_gross,
			                      damage_taken_net,
			                      damage_taken_absorbed, GetTakenAbsorbedPercent (), 
			                      hits_taken, damage_taken_net/hits_taken);
		}
		
		public string PrintDamageDealt ()
		{
			return string.Format ("{0:0.00} ",
			                      damage_dealt_net);
		}
		
		// add taken damage to stats
		public void LogDamage (DamageInfo damage)
		{
			damage_taken_net += damage.value;
			damage_taken_absorbed += damage.reduction;
			damage_taken_gross += damage.value + damage.reduction;
			++ hits_taken;
		}
		
		// add dealth damage to stats
		public void LogDamageDealt (DamageInfo damage)
		{
			damage_dealt_net += damage.value;
			damage_dealt_absorbed += damage.reduction;
			damage_dealt_gross += damage.value + damage.reduction;
		}
		
		// Require this function to be called every time when time increments
		public void UpdateTime ()
		{
			if (UI.Find<LockboxUI>() != null) // Не считаем бой, если открыли ящик, т.к. непонятно, когда кончилась локация
			{
				return;
			}
			
			if (UI.Find<VictoryUI>() != null)
			{
				return;
			}
			
			if (UI.Find<VictorySummaryUI> () != null) 
			{
				return;
			}
			
			// Adds one frame's Time.deltaTime per call, so calling it more or less than once per
			// frame skews both timers; battle time is a part of level time.
			time_on_level += Time.deltaTime;
			if (G.self.IsInBattleMode ()) 
			{
				time_in_battle += Time.deltaTime;
			}
		}
		
		public string PrintTimeOnLevel ()
		{
			return PrintTime (time_on_level);
		}
		
		public string PrintTimeInBattle ()
		{
			return PrintTime (time_in_battle);
		}
		
		// Save XP gained on this level
		public void AddXP (uint val)
		{
			xp += val;
		}
		
		public string PrintXP()
		{
			return string.Format("{0}", xp);
		}

		string PrintTime (float time)
		{
            // Splits the whole seconds, formatted by fmt.FmtTimer, from the fraction shown as
            // milliseconds: 65.25 gives the timer text for 65 followed by .250.
            float _time = Mathf.Floor(time);
            float _ms = time - _time;
            return string.Format("{0}.{1:000}", fmt.FmtTimer((uint)_time), (_ms * 1000));
		}
	}
}
