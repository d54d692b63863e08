using UnityEngine;

namespace game
{
	/// <summary>
	/// Hit points of a unit, with healing spread over time.
	/// </summary>
	public class HPStorage
	{
		uint hp;
		uint max_hp;
		// healing still to give and its rate per second
		float heal_left;
		float heal_per_sec;
		float heal_frac;

		public uint HP
		{
			get { return hp; }
			set { hp = value > max_hp ? max_hp : value; }
		}

		public uint MaxHP
		{
			get { return max_hp; }
			set
			{
				max_hp = value;
				if (hp > max_hp)
					hp = max_hp;
			}
		}

		public void Init(uint hp_)
		{
			StopHealing();
			max_hp = hp_;
			hp = hp_;
		}

		public void Reset()
		{
			StopHealing();
			hp = 0;
			max_hp = 0;
		}

		public void RestoreAtMax()
		{
			hp = max_hp;
		}

		public void Update()
		{
			if (heal_left <= 0f)
				return;
			float amount = Mathf.Min(heal_per_sec * Time.deltaTime, heal_left);
			heal_left -= amount;
			heal_frac += amount;
			uint whole = (uint)heal_frac;
			heal_frac -= whole;
			AddHP(whole);
			if (heal_left <= 0f)
				StopHealing();
		}

		// damage never takes the hit points below hp_min
		public void Damage(uint dmg, uint hp_min)
		{
			uint floor = hp_min > hp ? hp : hp_min;
			hp = dmg >= hp - floor ? floor : hp - dmg;
		}

		public bool IsDead()
		{
			return hp == 0;
		}

		public void StopHealing()
		{
			heal_left = 0f;
			heal_per_sec = 0f;
			heal_frac = 0f;
		}

		public void Heal(uint amount, float sec)
		{
			if (IsDead())
				return;
			if (sec <= 0f)
			{
				AddHP(amount);
				return;
			}
			heal_left += amount;
			heal_per_sec = heal_left / sec;
		}

		public float GetHPPercent()
		{
			return max_hp == 0 ? 0f : (float)hp / max_hp;
		}

		// the share of max hp once the pending healing is done
		public float GetFutureHPPercent()
		{
			return max_hp == 0 ? 0f : Mathf.Min(1f, (hp + heal_frac + heal_left) / max_hp);
		}

		void AddHP(uint amount)
		{
			hp = amount >= max_hp - hp ? max_hp : hp + amount;
		}
	}
}
