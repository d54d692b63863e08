/*
 * Pulses a pain overlay and a looping agony sound as the player's health drops. Start sets the
 * panel alpha to zero and plays the clip at zero volume on a pooled temp audio object placed at
 * the main camera. Each Update maps health to the overlay alpha, the sound volume and the current
 * location's ambient volume. OnRelease sets the ambient volume back to full, resets the audio
 * source and returns its object to the pool.
 */
using System;
using UnityEngine;


namespace game
{
	public class LowHealthUI : UIWindow<LowHealthUI>
	{
		public static readonly string[] PREFABS = {
			"pain_screen",
		};

		static readonly string AUDIO_CLIP = "agony";
		static readonly float ALPHA_AMP = 0.2f;
		static readonly float ALPHA_LOW = 0.2f;
		static readonly float ALPHA_HIGH = 0.8f;
		static readonly float HEALTH_GOOD = 0.25f;
		static readonly float HEALTH_BAD = 0.15f;

		GameObject tmp;
		UIPanel panel;

		float time_s;
		AudioSource aus;
		float current_alpha = 1.0f;
		float max_alpha = ALPHA_LOW;

		void Start()
		{
			panel = GetComponent<UIPanel>();
			panel.alpha = 0;
			AudioClip ac = Sound.FindEventClip(AUDIO_CLIP);

			tmp = Entity.ReuseGameObject(Assets.R("temp_audio"), null);
			if (Camera.main != null)
			{
				tmp.transform.position = Camera.main.transform.position;
			}

			aus = tmp.GetComponent<AudioSource>();
			aus.clip = ac;
			aus.volume = 0.0f;
			aus.loop = true;
			aus.panLevel = 0;
			aus.Play();
		}

		public override void OnRelease()
		{
			if (Sound.sounds_enabled && G.self.curr_loc != null)
			{
				G.self.curr_loc.ambient_source.GetComponent<AudioSource>().volume = 1.0f;
			}

			base.OnRelease();

			if (aus != null)
			{
				aus.Stop();
				aus.clip = null;
				aus.loop = false;
				aus.panLevel = 0;
				aus.volume = 1;
				Entity.ReleaseGameObject(tmp);
			}
		}

		private void Update()
		{
			// At exactly zero health the overlay is held at ALPHA_HIGH, and the volumes keep
			// whatever values they had.
			float health_percentage = G.self.player.combat.GetHPPercent();

			if (health_percentage == 0) 
			{
				current_alpha = ALPHA_HIGH;
			}
			else
			{
				// Health of 0.15 or less gives f_alpha 0, and 0.25 or more gives 1. At 0.2,
				// f_alpha is 0.5, so max_alpha is 0.5 and both the agony and ambient volumes are
				// 0.5.
				float f_alpha = Mathf.Clamp((health_percentage - HEALTH_BAD) / (HEALTH_GOOD - HEALTH_BAD), 0, 1);
				float f_scream = 1-f_alpha;

				max_alpha = ALPHA_LOW + (ALPHA_HIGH - ALPHA_LOW) * f_scream;
				aus.volume = Sound.sounds_enabled ? f_scream : 0 ;


				if (Sound.sounds_enabled && G.self.curr_loc != null)
				{
					G.self.curr_loc.ambient_source.GetComponent<AudioSource>().volume = f_alpha;
				}

				// The cosine has a 0.7 s period and a 0.2 s phase shift, so alpha swings between
				// max_alpha - 0.4 and max_alpha.
				current_alpha = max_alpha - ALPHA_AMP + ALPHA_AMP * Mathf.Cos((time_s - 0.2f) * (float)Math.PI * 2 / 0.7f);
			}
			panel.alpha = current_alpha;
			panel.depth = 0;
			time_s += Time.deltaTime;
		}
	}
}
