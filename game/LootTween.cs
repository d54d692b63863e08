/*
 * Animates a loot object flying to a destination in screen space. Two custom tweens on the same
 * transform move X with ease-in and Y with ease-out between the screen projections of start and
 * destination, which gives a curved path. A third tween rotates the object to 45 degrees on Z.
 * Both endpoints are projected once, at call time, so a moving destination is not followed.
 */
using System;
using Prime31.GoKitLite;
using UnityEngine;
using GoKitLiteEasing;
using game;

namespace game
{
    public static class LootTween
    {
        public static void Pickup(
            Transform transform,
            Transform dst,
            float TWEEN_TIME,
            Action<Transform> onComplete = null)
        {
            var uicam = UI.camera;
            var screen_src = uicam.WorldToScreenPoint(transform.position);
            var screen_dst = uicam.WorldToScreenPoint(dst.position);

            GoKitLite.instance.customAction(
                transform,
                TWEEN_TIME,
                (tfm, dt) =>
                {
                    // Reads the current screen position so the other axis's tween is preserved.
                    // Only X is replaced, using dt as the fraction along the path, and depth is
                    // forced to 0 before converting back to world space.
                    var xxx = uicam.WorldToScreenPoint(tfm.position);
                    xxx.x = screen_src.x + dt * (screen_dst.x - screen_src.x);
                    xxx.z = 0;
                    tfm.position = uicam.ScreenToWorldPoint(xxx);
                },
                0, Quadratic.EaseIn);

            GoKitLite.instance.customAction(
                transform,
                TWEEN_TIME,
                (tfm, dt) =>
                {
                    // Mirrors the X tween for Y with a different easing; the mismatch between the
                    // two easings is what bends the path.
                    var xxx = uicam.WorldToScreenPoint(tfm.position);
                    xxx.y = screen_src.y + dt * (screen_dst.y - screen_src.y);
                    xxx.z = 0;
                    tfm.position = uicam.ScreenToWorldPoint(xxx);
                },
                0, Quadratic.EaseOut);

            // All three tweens share TWEEN_TIME. The completion handler is attached only to this
            // rotation tween, so it fires when the rotation ends.
            GoKitLite.instance.rotationTo(
                transform,
                TWEEN_TIME,
                new Vector3(0.0f, 0.0f, 45.0f),
                0,
                Quadratic.EaseOut).setCompletionHandler(onComplete);
        }
    }
}
