/*
 * A map animation that, when it begins, shows the spot, centres the map on it and tweens its alpha
 * from 0 to 1 over FADE_TIME seconds. Update reports it running until that much time has passed,
 * and Finish sets full alpha so the spot ends fully visible however the tween stands.
 */
using UnityEngine;

namespace game
{
    /// <summary>
    /// The first showing of a treasure-search spot: the map centres on it and it fades in.
    /// </summary>
    public class TreasureSearchSpotApearAnimation : AnimationManager.MapAnimation
    {
        public static readonly float FADE_TIME = 1.0f;

        MapUI map;
        GameObject spot;
        TreasureSearchDungeon dungeon;
        float time;

        public TreasureSearchSpotApearAnimation(MapUI map, GameObject spot, TreasureSearchDungeon dungeon)
        {
            this.map = map;
            this.spot = spot;
            this.dungeon = dungeon;
        }

        protected override void OnBegin()
        {
            map.ShowTreasureSearchSpot(spot);
            map.CenterOnSpot(spot);
            spot.GetComponent<UIWidget>().alpha = 0.0f;
            TweenAlpha.Begin(spot, FADE_TIME, 1.0f).method = UITweener.Method.EaseOut;
        }

        public override bool Update(float dt)
        {
            time += dt;
            // Frame deltas add up; with FADE_TIME 1 and steps of 1/60, it stops after about 60
            // updates.
            return time < FADE_TIME;
        }

        public override void Finish()
        {
            spot.GetComponent<UIWidget>().alpha = 1.0f;
        }
    }
}
