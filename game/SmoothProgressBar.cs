/*
 * Drives a UISprite's fill amount as a progress bar that starts empty. SetProgress either sets the
 * value at once or animates it over half a second with a quadratic ease-out through GoKitLite.
 * Before a new animation starts, any running one is stopped first.
 */
using Prime31.GoKitLite;
using UnityEngine;

namespace game
{
public class SmoothProgressBar

{
    UISprite progress_bar;

    public SmoothProgressBar(GameObject root)
    {
        progress_bar = root.GetComponent<UISprite>();
        Error.Verify(progress_bar != null);
        SetProgress(0.0f, false);
    }

    public GameObject GetLayout()
    {
        return progress_bar.gameObject.GetParent();
    }

    public void SetProgress(float progress, bool smooth = true)
    {
        // Values above 1 are clamped to a full bar.
        if (progress > 1.0f)
            progress = 1.0f;

        float old_progress = progress_bar.fillAmount;

        if (smooth)
        {
            float time = 0.5f;

            // prevent animation stacking by terminating already running one
            if (is_tweening && t != null)
            {
                Prime31.GoKitLite.GoKitLite.instance.stopTween(t.id, true);
            }

            is_tweening = true;

            t = Prime31.GoKitLite.GoKitLite.instance.customAction(progress_bar.transform, time,
                (tfm, dt) =>
                {
                    // dt is used as the blend fraction: moving from 0.2 to 0.6, dt 0.5 gives 0.4,
                    // and reaching 1 marks the tween finished.
                    progress_bar.fillAmount = old_progress + (progress - old_progress) * dt;
                    if (dt >= 1.0f)
                        is_tweening = false;
                }, 0, GoKitLiteEasing.Quadratic.EaseOut);
        }
        else
        {
            progress_bar.fillAmount = progress;
        }
    }

    Prime31.GoKitLite.GoKitLite.Tween t;
    bool is_tweening = false;

}

}
