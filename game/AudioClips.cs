using System.Collections.Generic;
using UnityEngine;

namespace game {

/// <summary>
/// The sound clips an object carries, set on its prefab: found by name, or one at random among a
/// name's variants ("hit" finds "hit", "hit_1", "hit_2").
/// </summary>
public class AudioClips : MonoBehaviour {
	public List<AudioClip> clips = new List<AudioClip>();
	List<AudioClip> found = new List<AudioClip>();

	public AudioClip Find(string name) {
		for (int i = 0; i < clips.Count; i++) {
			if (clips[i] != null && clips[i].name == name) { return clips[i]; }
		}
		return null;
	}

	public AudioClip FindRandom(string name) {
		found.Clear();
		for (int i = 0; i < clips.Count; i++) {
			var c = clips[i];
			if (c != null && (c.name == name || c.name.StartsWith(name + "_"))) { found.Add(c); }
		}
		return found.Count == 0 ? null : found[Random.Range(0, found.Count)];
	}
}

}
