/*
 * Debug helper that places a GameObject named sector_vis at a given pose. The SectorVisual on it
 * holds the sector's angle, radius and weight and a translucent red color; Remove destroys that
 * whole GameObject.
 */
using UnityEngine;
using game;

namespace game {
	// debug visual
	public class SectorVisual: MonoBehaviour {
		public float angle; 	// degrees
		public float radius;	// meters
		public float weight;
		new public Color color;

		public static void Show(Vector3 pos, Quaternion rot, float angle, float radius, float weight, float ttl=2f) {
		}
		public static SectorVisual Create(Vector3 pos, Quaternion rot, float angle, float radius, float weight) {
			var go = new GameObject("sector_vis");
			go.transform.position = pos;
			go.transform.rotation = rot;
			var sv = go.AddComponentOnce<SectorVisual>();
			sv.angle = angle;
			sv.radius = radius;
			sv.weight = weight;
			sv.color = new Color(1,0,0,0.3f);
			return sv;
		}
		public static void Remove(SectorVisual sv) {
			GameObject.Destroy(sv.gameObject);
		}
	}
}
