/*
 * Plays, stops and mutes game audio through Unity AudioSources. Most one-shot sounds go through
 * PlayAt, which takes a pooled temporary object, applies pitch effects from named presets and
 * inline settings, starts playback and records when the object may be released. Update must be
 * called regularly to return finished objects to the pool. Clips come either from the shared event
 * clip set loaded by Init or from an AudioClips component on a given object. Music is marked by a
 * tag in its AudioSource name, which is how muting tells music from other sounds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public static class Sound
    {
        public static readonly string MUSIC_TAG = "(MUSIC)";

        private static bool _enabled = true;
        private static bool _sounds_enabled = true;
        private static bool _music_enabled = true;

        /// <summary>
        /// Changing the master switch re-applies both mute states, since the sound and music
        /// getters are ANDed with it.
        /// </summary>
        public static bool enabled 
        { 
            get { return _enabled; }
            set { _enabled = value; MuteSounds(!sounds_enabled); MuteMusic(!music_enabled); }
        }

        public static bool sounds_enabled
        {
            get { return _enabled && _sounds_enabled; }
            set { _sounds_enabled = value; MuteSounds(!sounds_enabled); }
        }

        public static bool music_enabled 
        {
            get { return _enabled && _music_enabled; }
            set { _music_enabled = value; MuteMusic(!music_enabled); }
        } 

        private delegate bool MuteFilter(AudioSource aus);

        private static AudioClips events;
        private static List<ConfSoundFxPreset> presets;

        /// <summary>
        /// Must run before any Event, Stop or PlayAt use, because those read events and presets.
        /// </summary>
        public static void Init()
        {
            presets = G.conf.Get<ConfSoundFxPresets>("@config/fx_presets").presets;

            GameObject gameobject = Entity.NewGameObject(Assets.R("event_sounds"));
            events = gameobject.GetComponent<AudioClips>(); 
        }

        private struct TmpSound
        {
            public AudioSource aus;
            public float release_stamp;
        }
        
        /// <summary>
        /// Holds the temporary sources started by PlayAt, each with the time after which Update may
        /// release it.
        /// </summary>
        static List<TmpSound> tmp_sounds = new List<TmpSound>();

        public static void Update()
        {
            int idx = tmp_sounds.Count;
            // Walks backward so RemoveAt does not shift entries not yet visited.
            while (idx-- > 0) {
                if (tmp_sounds[idx].release_stamp < Time.time) {

                    // A looping entry that still has a clip is kept, and the scan ends at that
                    // entry for this frame. Otherwise the source is reset to defaults before its
                    // object goes back to the pool.
                    if (tmp_sounds[idx].aus.loop) {
                        // never go here if tmp sound is a loop with a clip
                        if (tmp_sounds[idx].aus.clip != null) {
                            break;
                        }
                    }

                    tmp_sounds[idx].aus.clip = null;
                    tmp_sounds[idx].aus.pitch = 1f;
                    tmp_sounds[idx].aus.loop = false;

                    Entity.ReleaseGameObject(tmp_sounds[idx].aus.gameObject);
                    tmp_sounds.RemoveAt(idx);
                }
            }
        }

        public static void StopAll()
        {
            StopByName(null);
        }

        /// <summary>
        /// A null name matches every clip. It searches every AudioSource in the scene, not only
        /// temporary ones.
        /// </summary>
        public static void StopByName(string clip_name)
        {
            AudioSource[] all = Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
            for (int i = 0; i < all.Length; i ++) {
                if (all[i].clip != null) {
                    if (clip_name == null || clip_name == all[i].clip.name) {
                        all[i].Stop();
                        all[i].clip = null;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the clip the same way playback does, then stops only temporary sources whose
        /// clip has the same name.
        /// </summary>
        public static void Stop(GameObject clips_source, ConfSound sound)
        {
            if (sound.clip.Length == 0) {
                return;
            }

            AudioClip clip;
            if (clips_source != null && clips_source.GetComponent<AudioClips>() != null) {
                AudioClips src = clips_source.GetComponent<AudioClips>();
                clip = src.FindRandom(sound.clip);
            } else {
                clip = events.FindRandom(sound.clip);
            }

            if (clip == null) {
                return;
            }

            int idx = tmp_sounds.Count;
            while (idx-- > 0) {
                if (tmp_sounds[idx].aus.clip != null) {
                    if (tmp_sounds[idx].aus.clip.name == clip.name) {
                        tmp_sounds[idx].aus.Stop();
                        tmp_sounds[idx].aus.clip = null;
                    }
                }
            }
        }

        /// <summary>
        /// A null filter applies the mute flag to every AudioSource in the scene.
        /// </summary>
        static void Mute(bool flag, MuteFilter filter)
        {
            AudioSource[] all = Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
            for (int i = 0; i < all.Length; i ++) {
                if (filter == null || filter(all[i]) == true) {
                    all[i].mute = flag;
                }
            }
        }

        /// <summary>
        /// Created on first use and cached for later calls.
        /// </summary>
        static MuteFilter muter_sounds;
        static MuteFilter muter_music;

        public static void MuteAll(bool flag)
        {
            Mute(flag, null);
        }

        public static void MuteSounds(bool flag)
        {
            bool flag_ = flag;
            if (muter_sounds == null) {
                muter_sounds = delegate (AudioSource aus) { return !IsMusic(aus); };
            }
            Mute(flag_, muter_sounds);
        }

        public static void MuteMusic(bool flag)
        {
            bool flag_ = flag;
            if (muter_music == null) {
                muter_music = delegate (AudioSource aus) { return IsMusic(aus); };
            }
            Mute(flag_, muter_music);
        }

        /// <summary>
        /// Checks only the master switch here; PlayAt then applies the sound switch.
        /// </summary>
        public static void Event(ConfSound sound, Vector3 target_pos)
        {
            if (!enabled) {
                return;
            }

            AudioClip clip = events.FindRandom(sound.clip);
            if (clip == null) {
                WarnNotFound(sound.clip);
                return;
            }

            PlayAt(clip, target_pos, sound);
        }

        public static void WarnNotFound(string clip_name)
        {
        }

        public static void Event(string clip_name, ConfSound fx_source = null)
        {
            if (!enabled) {
                return;
            }

            AudioClip clip = events.FindRandom(clip_name);
            if (clip == null) {
                WarnNotFound(clip_name);
                return;
            }

            // Non-positional sounds play at the world camera's position, so nothing plays without
            // a camera.
            if (G.self == null || G.self.wcamera == null) {
                return;
            }

            PlayAt(clip, G.self.wcamera.transform.position, fx_source);
        }

        public static AudioClip FindEventClip(string clip_name)
        {
            return events.Find(clip_name);
        }

        /// <summary>
        /// Fills each slot from primary unless secondary exists and primary's clip for that slot is
        /// empty. Example: if primary.hit has an empty clip and secondary is given, sfx.hit becomes
        /// secondary.hit.
        /// </summary>
        public static void ResolveConfSfx(ConfAttackSoundFX primary, ConfAttackSoundFX secondary, ref ConfAttackSoundFX sfx)
        {
            sfx.attack = (secondary != null && primary.attack.clip.Length <= 0) ? secondary.attack : primary.attack;
            sfx.attack_strong = (secondary != null && primary.attack_strong.clip.Length <= 0) ? secondary.attack_strong : primary.attack_strong;
            sfx.miss = (secondary != null && primary.miss.clip.Length <= 0) ? secondary.miss : primary.miss;
            sfx.hit = (secondary != null && primary.hit.clip.Length <= 0) ? secondary.hit : primary.hit;
            sfx.crit = (secondary != null && primary.crit.clip.Length <= 0) ? secondary.crit : primary.crit;
            sfx.dodge = (secondary != null && primary.dodge.clip.Length <= 0) ? secondary.dodge : primary.dodge;
            sfx.block = (secondary != null && primary.block.clip.Length <= 0) ? secondary.block : primary.block;
        }

        public static void Play(string clips_path, ConfSound sound)
        {
            if (clips_path.Length == 0) {
                return;
            }

            // Chance roll: a chance of 0 or less never plays. With 0.3 the sound plays when the
            // roll is at most 0.3, and with 1 it always plays, since the roll never exceeds 1.
            if (sound.chance <= 0f || Random.Range(0f, 1f) > sound.chance) {
                return;
            }

            string clip_name = sound.clip;

            GameObject clips = GameObject.Find(clips_path);
            AudioClips src = clips.GetComponent<AudioClips>();
            AudioClip clip = src.FindRandom(clip_name);
            if (clip == null) {
                WarnNotFound(clip_name);
                return;
            }

            if (G.self == null || G.self.wcamera == null) {
                return;
            }

            PlayAt(clip, G.self.wcamera.transform.position, sound);
        }

        /// <summary>
        /// Plays on a caller-supplied AudioSource instead of a pooled one, so the source is not
        /// added to tmp_sounds and Update never releases it.
        /// </summary>
        public static void Play(GameObject clips_source, GameObject audio_source, ConfSound sound, bool loop)
        {
            if (sound.chance <= 0f || Random.Range(0f, 1f) > sound.chance) {
                return;
            }

            string clip_name = sound.clip;

            AudioSource aus = audio_source.GetComponent<AudioSource>();
            AudioClips src = clips_source.GetComponent<AudioClips>();

            AudioClip clip = src.FindRandom(clip_name);
            if (clip == null) {
                WarnNotFound(clip_name);
                return;
            }

            aus.clip = clip;
            aus.loop = loop;
            // The source still plays when sounds are off, only muted, so a later MuteSounds(false)
            // can make it audible.
            aus.mute = !sounds_enabled;

            ApplySoundFx(audio_source, sound);

            aus.Play();
        }

        public static void Play(GameObject clips_source, ConfSound sound, float pan_level = 1)
        {
            // Unlike the path-based overload, this checks the sound switch up front and returns
            // quietly when the source has no AudioClips.
            if (!sounds_enabled) {
                return;
            }
            if (sound.clip.Length == 0) {
                return;
            }

            AudioClip clip = GetClip(clips_source, sound);
            if (clip == null) {
                return;
            }

            if (G.self == null || G.self.wcamera == null) {
                return;
            }

            PlayAt(clip, G.self.wcamera.transform.position, sound, pan_level);
        }

        public static void Play(GameObject clips_source, Vector3 pos, ConfSound sound)
        {
            if (!sounds_enabled) {
                return;
            }

            AudioClip clip = GetClip(clips_source, sound);
            if (clip == null) {
                return;
            }

            PlayAt(clip, pos, sound);
        }

        private static AudioClip GetClip(GameObject clips_source, ConfSound sound)
        {
            if (sound.chance <= 0f || Random.Range(0f, 1f) > sound.chance) {
                return null;
            }

            string clip_name = sound.clip;
            if (clip_name.Length == 0) {
                return null;
            }

            AudioClips srcs = clips_source.GetComponent<AudioClips>();
            if (srcs == null) {
                return null;
            }

            AudioClip clip = srcs.FindRandom(clip_name);
            if (clip == null) {
                WarnNotFound(clip_name);
            }

            return clip;
        }

        /// <summary>
        /// The default pan_level of 1 makes the sound fully positional, and the distances set its
        /// 3D falloff range.
        /// </summary>
        public static void PlayAt(AudioClip clip, Vector3 pos, ConfSound sound, float pan_level = 1)
        {            
            if (!sounds_enabled) {
                return;
            }

            GameObject go = Entity.ReuseGameObject(Assets.R("temp_audio"));
            go.transform.position = pos;

            AudioSource aus = go.GetComponent<AudioSource>();
            aus.clip = clip;
            // Pitch is reset before effects, since the pooled source may still carry the previous
            // sound's pitch.
            aus.pitch = 1f;
            aus.panLevel = pan_level;
            aus.minDistance = 10f;
            aus.maxDistance = 25f;

            if (sound != null) {
                aus.loop = sound.loop == 1;
            }

            // Presets are applied before the sound's own fx, so a ConfPitch in fx overrides a
            // preset's pitch.
            ApplySoundFx(aus, sound);
            aus.Play();

            TmpSound tsound;
            tsound = new TmpSound();
            tsound.aus = aus;
            // Release time scales with pitch, so a sound sped up or slowed down is freed when its
            // playback ends.
            tsound.release_stamp = Time.time + (Mathf.Abs(aus.pitch) > 0f ? clip.length / Mathf.Abs(aus.pitch) : clip.length);
            tmp_sounds.Add(tsound);
        }

        /// <summary>
        /// Picks one of total_steps + 1 evenly spaced values from min to max, while zero steps
        /// means a continuous range. Example: min 0.8, max 1.2 and 4 steps give a step of 0.1, so
        /// the results are 0.8, 0.9, 1.0, 1.1 or 1.2.
        /// </summary>
        static float RandomRangeBySteps(float min, float max, uint total_steps)
        {
            if (total_steps == 0) {
                return Random.Range(min, max);
            }
            
            float total_range = max - min;
            float step = total_range / total_steps;
            // The float Random.Range includes its max, and truncating a value up to total_steps +
            // 0.9 yields the integers 0 through total_steps.
            int rand_step = (int)Random.Range(0f, (float)total_steps + 0.9f);

            return min + rand_step * step;
        }

        /// <summary>
        /// Matches a preset by exact name; an unknown name fails Error.Verify and yields null.
        /// </summary>
        static List<ConfSoundEffect> ResolveFxPreset(string preset)
        {
            for (int i = 0; i < presets.Count; i ++) {
                if (presets[i].name.Equals(preset)) {
                    return presets[i].fx;
                }
            }

            Error.Verify(false, "No such preset: {0}. Maybe a spelling error in config?", preset);
            return null;
        }

        static void ApplySoundFx(GameObject audio_source, List<ConfSoundEffect> fx)
        {
            AudioSource aus = audio_source.GetComponent<AudioSource>();
            if (!aus) {
                return;
            }
            ApplySoundFx(aus, fx);
        }

        /// <summary>
        /// Only ConfPitch entries are acted on; when there are several, the last one sets the
        /// pitch.
        /// </summary>
        static void ApplySoundFx(AudioSource aus, List<ConfSoundEffect> fx)
        {
            for (int j = 0; j < fx.Count; j ++) {
                if (fx[j] is ConfPitch) {
                    ConfPitch cpitch = fx[j] as ConfPitch;
                    // When the range lies wholly above or below 1, the pitch is picked within it.
                    // When it spans 1, a side is chosen first: the draw from -1/min to max falls
                    // below zero with weight 1/min against max. Example: min 0.5 and max 2 draw
                    // from -2 to 2, so each side wins half the time. A min of 0 or less always
                    // picks 1 to max.
                    if (cpitch.min >= 1 || cpitch.max < 1) {
                        aus.pitch = RandomRangeBySteps(cpitch.min, cpitch.max, cpitch.steps);
                    } else if (cpitch.min > 0 && Random.Range(-1 / cpitch.min, cpitch.max) < 0) {
                        aus.pitch = RandomRangeBySteps(cpitch.min, 1f, cpitch.steps);
                    } else {
                        aus.pitch = RandomRangeBySteps(1f, cpitch.max, cpitch.steps);
                    }
                }
            }
        }

        static void ApplySoundFx(GameObject audio_source, ConfSound sound)
        {
            if (sound == null) {
                return;
            }

            AudioSource aus = audio_source.GetComponent<AudioSource>();
            if (aus == null) {
                return;
            }

            ApplySoundFx(aus, sound);
        }

        /// <summary>
        /// Applies each named preset in list order, then the sound's own effect list.
        /// </summary>
        static void ApplySoundFx(AudioSource aus, ConfSound sound)
        {
            if (sound == null) {
                return;
            }

            for (int i = 0; i < sound.presets.Count; i ++) {
                ApplySoundFx(aus, ResolveFxPreset(sound.presets[i]));
            }

            ApplySoundFx(aus, sound.fx);            
        }

        /// <summary>
        /// Plays the clip looping on the current location's source, then makes it non-positional.
        /// Its mute is taken from the music switch rather than the sound switch, and its name is
        /// tagged so IsMusic and MuteMusic find it.
        /// </summary>
        public static void PlayMusic(string clip_name)
        {
            if (G.self.curr_loc == null) {
                return;
            }

            Play(G.self.curr_loc.audio_clips, G.self.curr_loc.audio_source, clip_name, true);

            AudioSource source = G.self.curr_loc.audio_source.GetComponent<AudioSource>();
            if (source != null) {
                source.panLevel = 0f;
                source.mute = !music_enabled;
                source.name = source.name + MUSIC_TAG;
            }
        }

        static bool IsMusic(AudioSource source) { return source.name.Contains(MUSIC_TAG); }

        public static void Play(GameObject clips_source, GameObject audio_source, string clip_name, bool loop)
        {
            ConfSound dummy = DummySound(clip_name);
			Play(clips_source, audio_source, dummy, loop);
        }

        public static void Play(GameObject clips_source, Vector3 pos, string clip_name)
        {
            ConfSound dummy = DummySound(clip_name);
            Play(clips_source, pos, dummy);
        }

        public static void Play(GameObject clips_source, string clip_name)
        {
            ConfSound dummy = DummySound(clip_name);
			Play(clips_source, dummy, 1f);
        }

        public static void Play(string clips_path, string clip_name)
        {
            ConfSound dummy = DummySound(clip_name);
            Play(clips_path, dummy);
        }

        public static void Play(AudioSource source)
        {
            source.mute = !sounds_enabled;
            source.Play();
        }

        public static void Stop(AudioSource source)
        {
            source.Stop();
        }

        /// <summary>
        /// A chance of 1 makes every chance roll pass for plays given only a clip name; other
        /// fields keep whatever reset() sets.
        /// </summary>
        static ConfSound DummySound(string clip_name) 
        {
            ConfSound sound = new ConfSound();
            sound.reset();
            sound.chance = 1f;
            sound.clip = clip_name;
            return sound;
        }
    }
}
