using UnityEngine;

namespace game
{
    /// <summary>
    /// A star newly earned in a dungeon: the map centres on the spot, the arm brings the star in
    /// (the map keeps it in place through its placeholder), a beam marks the spot, then the
    /// dungeon's star is shown as earned.
    /// </summary>
    public class NewStarAnimation : AnimationManager.MapAnimation
    {
        public static readonly float FLIGHT_TIME = 1.5f;
        public static readonly float BEAM_TIME = 1.0f;

        MapUI map;
        GameObject spot;
        Dungeon dungeon;
        GameObject arm;
        GameObject beam;
        float time;

        public NewStarAnimation(MapUI map, GameObject spot, Dungeon dungeon)
        {
            this.map = map;
            this.spot = spot;
            this.dungeon = dungeon;
        }

        protected override void OnBegin()
        {
            map.CenterOnSpot(spot, true);
            GameObject placeholder = spot.GetChild("placeholder");
            arm = AnimationManager.Spawn("effects/map_star_flight", placeholder);
            map.placeholder = placeholder;
        }

        public override bool Update(float dt)
        {
            time += dt;
            if (arm != null && time >= FLIGHT_TIME) {
                Object.Destroy(arm);
                arm = null;
                map.placeholder = null;
                beam = AnimationManager.Spawn("effects/map_star_beam_fx", spot);
            }
            return time < FLIGHT_TIME + BEAM_TIME;
        }

        public override void Finish()
        {
            if (arm != null)
                Object.Destroy(arm);
            if (beam != null)
                Object.Destroy(beam);
            if (map.placeholder != null && map.placeholder.transform.parent == spot.transform)
                map.placeholder = null;
            dungeon.has_new_star = false;
            if (!map.released)
                map.Refresh();
        }
    }
}
