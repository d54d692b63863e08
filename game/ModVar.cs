using System;

namespace game
{
	public enum ModVarApplyDirection
	{
		FORWARD,
		BACKWARD,
	}

	/// <summary>
	/// A number that modifiers change: tweaks add to the default, Get clamps the sum to min..max.
	/// </summary>
	public class ModVar
	{
		float def;
		float min;
		float max;
		float value;
		Action<float> on_change;

		public ModVar(float def_) : this(def_, float.NegativeInfinity, float.PositiveInfinity)
		{
		}

		public ModVar(float def_, float min_, float max_)
		{
			def = def_;
			min = min_;
			max = max_;
			value = def_;
		}

		public float Get()
		{
			return Math.Min(Math.Max(value, min), max);
		}

		// back to the default without telling the listener (AI.Reset sets a new one right after)
		public void Reset()
		{
			value = def;
		}

		// one roll against the value taken as a chance 0..1
		public bool Dice()
		{
			float chance = Get();
			return chance > 0f && UnityEngine.Random.value < chance;
		}

		public void Tweak(float f)
		{
			Set(value + f);
		}

		public void UnTweak(float f)
		{
			Set(value - f);
		}

		public void Apply(float f, ModVarApplyDirection dir)
		{
			if (dir == ModVarApplyDirection.FORWARD)
				Tweak(f);
			else
				UnTweak(f);
		}

		public void SetOnChange(Action<float> cb)
		{
			on_change = cb;
		}

		void Set(float v)
		{
			value = v;
			if (on_change != null)
				on_change(Get());
		}
	}
}
