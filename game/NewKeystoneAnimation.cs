/*
 * Spawns count keystone effects at the spot, INTERVAL seconds apart, each rising 50 units over
 * LIFETIME. OnBegin centres the map, Update spawns on schedule and reports whether the sequence
 * still runs, and Finish destroys every effect spawned so far.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    /// <summary>
    /// Keystones newly found in a dungeon: one keystone effect per keystone rises over the spot,
    /// a short while apart.
    /// </summary>
    public class NewKeystoneAnimation : AnimationManager.MapAnimation
    {
        public static readonly float INTERVAL = 0.3f;
        public static readonly float LIFETIME = 1.0f;

        MapUI map;
        GameObject spot;
        int count;
        List<GameObject> shown = new List<GameObject>();
        float time;

        public NewKeystoneAnimation(MapUI map, GameObject spot, int count)
        {
            this.map = map;
            this.spot = spot;
            this.count = count;
        }

        protected override void OnBegin()
        {
            map.CenterOnSpot(spot);
        }

        public override bool Update(float dt)
        {
            time += dt;
            // A loop, not an if, so one long frame catches up on every spawn now due: with count
            // 3, effects start at 0, 0.3 and 0.6 seconds.
            while (shown.Count < count && time >= shown.Count * INTERVAL) {
                GameObject ks = AnimationManager.Spawn("effects/keystone", spot);
                TweenPosition.Begin(ks, LIFETIME, new Vector3(0, 50, 0));
                shown.Add(ks);
            }
            // Runs until the last effect's lifetime ends: with count 3 that is 0.6 + 1.0 = 1.6
            // seconds.
            return time < (count - 1) * INTERVAL + LIFETIME;
        }

        public override void Finish()
        {
            for (int i = 0; i < shown.Count; i++) {
                // Skips effects that Unity has already destroyed.
                if (shown[i] != null)
                    Object.Destroy(shown[i]);
            }
            shown.Clear();
        }
    }
}
