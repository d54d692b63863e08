/*
 * Shows a travel screen between dungeon levels: a row of step markers, a fill bar and a player
 * marker that slides from the step being left to the step being entered. ChangeLevelUI builds a
 * ChangeLevelView over its own GameObject and calls Init with step numbers. It fades the panel in,
 * and only then calls the view's Start to begin the slide. Each frame it polls the view's Update,
 * which keeps the bar under the moving player and reports when the slide has ended. The window
 * then fades out, closes and opens StartLevelUI.
 */
namespace game
{
using UnityEngine;

public class ChangeLevelView { // not a MonoBehaviour on purpose
    private GameObject r; // root
    private GameObject player;
    private GameObject new_point_off;
    private GameObject new_point_on;
    private GameObject shining;
    private UISprite progress_bar;
    private float target_progress;
    private float progress;
    private bool finished;
    private Character dummy;
    private Transform dummy_spot;
    private GameObject dummy_cam;

    public float MIN_X = -200f;
    public float MAX_X = 200f;
    public float OFFSET_X = 33; // this needed because player is not centered in his tpl

    public ChangeLevelView (GameObject root) { r = root; }

    private static readonly float TWEEN_TIME = 1.5f;
    private TweenPosition tween;

    /// <summary>
    /// Steps are 1-based, and a from_step of 0 means there is no starting step. Example with
    /// total_steps 5, to_step 3 and from_step 2: progress is 0.25 and target_progress is 0.5.
    /// Markers sit at x -200, -100, 0, 100 and 200, and the first two are drawn complete. The
    /// player is placed at -100 and the slide ends at 0.
    /// </summary>
    public void Init (int total_steps, int to_step, int from_step, string name, ConfAtlasItem banner_sprite = null) {
        finished = false;
        progress_bar = r.GetChildRecursive("progress").GetComponent<UISprite>();

        var txt_description = r.FindChild("txt_description");
        if (txt_description != null && name != null)
            txt_description.GetComponent<UILabel>().text = L.T("Travelling to {0}", name);

        var tpl_level_complete = r.GetChildRecursive("level_complete");
        var tpl_level_incomplete = r.GetChildRecursive("level_incomplete");
        shining = r.GetChildRecursive("blick");

        player = r.GetChild("current");
        // This start position is left of the first marker, and CalcFillAmount maps it to 0. The
        // player stays here, with an empty bar, when no step matches from_step.
        player.transform.localPosition = player.transform.localPosition.X(MIN_X - OFFSET_X);

        if (banner_sprite != null) {
            UI.SetAtlasIcon(r.GetChildRecursive("banner"), banner_sprite);
        }

        if (to_step < 1) to_step = 1;
        if (from_step > to_step) from_step = to_step;
        if (to_step > total_steps) to_step = total_steps;

        // With fewer than two steps there is no spacing to divide by. The markers are hidden and
        // the player slides from the left edge to MAX_X.
        bool no_progress = (total_steps < 2);
        if (no_progress) {
            progress = 0;
            target_progress = 1;
        } else {
            progress = from_step == 0 ? 0 : (float) (from_step - 1) / (total_steps - 1);
            target_progress = (float) (to_step - 1) / (total_steps - 1);
        }
        progress_bar.fillAmount = progress;

        if (no_progress) {
            shining.SetActive(false);
            tpl_level_complete.SetActive(false);
            tpl_level_incomplete.SetActive(false);
            return;
        }

        for (int i = 0; i < total_steps; ++ i) {
            bool passed = i < to_step - 1;

            var tpl = UIWindowBase.CloneTpl(passed ? tpl_level_complete : tpl_level_incomplete);
            float x = LerpX((float) i / (total_steps - 1));
            tpl.transform.localPosition = tpl.transform.localPosition.X(x);

            // The target step gets an incomplete marker plus a hidden complete copy at the same x.
            // OnTweenDone swaps them when the player arrives, and the shining object is moved
            // there too.
            if (i == to_step - 1) {
                new_point_off = tpl;
                new_point_on = UIWindowBase.CloneTpl(tpl_level_complete);
                new_point_on.SetActive(false);
                new_point_on.transform.localPosition = new_point_on.transform.localPosition.X(x);
                shining.transform.localPosition = shining.transform.localPosition.X(x);
            }

            if (i == from_step - 1) {
                player.transform.localPosition = player.transform.localPosition.X(x);
            }
        }
        tpl_level_complete.SetActive(false);
        tpl_level_incomplete.SetActive(false);
        // The bar follows the player's x rather than the step fraction. At x -100 it is
        // (-100+200+33)/(400+66), about 0.29.
        progress_bar.fillAmount = CalcFillAmount(player.transform.localPosition);
    }

    public void Start () {
        var target_position = player.transform.localPosition.X(LerpX(target_progress));
        tween = TweenPosition.Begin(player.gameObject, TWEEN_TIME, target_position);
        tween.method = UITweener.Method.EaseOut;
        tween.SetOnFinished(new EventDelegate.Callback(OnTweenDone));
    }

    /// <summary>
    /// Start must have run first, because tween is created there. This moves the player straight to
    /// the target, but finished is still set only by the tween's finish callback.
    /// </summary>
    public void FinishNow () {
        var target_position = player.transform.localPosition.X(LerpX(target_progress));
        tween.value = target_position;
    }

    /// <summary>
    /// The range is widened by OFFSET_X on both sides, so x = MIN_X - OFFSET_X gives 0 and x =
    /// MAX_X + OFFSET_X gives 1.
    /// </summary>
    private float CalcFillAmount (Vector3 pos) {
        return  (pos.x - MIN_X + OFFSET_X) / (MAX_X - MIN_X + 2 * OFFSET_X);
    }

    // return if finished
    public bool Update () {
        // Before Start the tween is null, and the bar keeps the value Init gave it.
        if (tween != null)
            progress_bar.fillAmount = CalcFillAmount(tween.value);

        return finished;
    }

    private void OnTweenDone () {
        finished = true;
        if (new_point_on) new_point_on.SetActive(true);
        if (new_point_off) new_point_off.SetActive(false);
    }

    private float LerpX (float t) { return MIN_X + (MAX_X - MIN_X) * t; }

    public void UpdateDummyPos() {
    }

    public void Destroy () {
    }
}

public class ChangeLevelUI : UIWindow<ChangeLevelUI> {
    private ChangeLevelView lv;

    public uint from_location;
    public uint to_location;

    public bool may_close;

    public static readonly string[] PREFABS = new [] {"level_progress_window", "location_banners"};
    public static readonly float TWEEN_TIME = 0.5f;

    void Start () {
        lv = new ChangeLevelView(gameObject);

        // When neither location is set, fixed sample values are shown. Only this branch sets
        // may_close; otherwise the field keeps the value it already had.
        if (from_location == 0 && to_location == 0) {
            lv.Init(5, 3, 2, "Level 3");
            may_close = true;
        } else {
            var dungeon = WorldNavigator.FindDungeonForLocation(to_location);
            var levels = dungeon.GetLevels();
            // List indices are 0-based while the view takes 1-based steps, hence the +1 below. A
            // from location missing from the list falls back to the level just before the target.
            var from_idx = levels.IndexOf(from_location);
            var to_idx = levels.IndexOf(to_location);

            if (from_idx < 0)
                from_idx = to_idx - 1;
            lv.Init(levels.Count, to_idx + 1, from_idx + 1, G.conf.Get<ProtoLocation>(to_location).name, dungeon.GetBannerSprite());
        }
        GetComponent<UIPanel>().alpha = 0f;
        var t = TweenAlpha.Begin(gameObject, TWEEN_TIME, 1f);
        t.method = UITweener.Method.EaseOut;
        // The player slide begins only after the 0.5 s fade-in completes.
        t.SetOnFinished(lv.Start);
    }

    private void StartView () {
        lv.Start();
    }

    void Update () {
        var done = lv.Update();
        // fading stops the fade-out from being started again on later frames while the view still
        // reports done.
        if (!fading)
            if (done && may_close)
                FadeOutAndClose();
    }

    private bool fading;
    private void FadeOutAndClose () {
        fading = true;
        var t = TweenAlpha.Begin(gameObject, TWEEN_TIME, 0f);
        t.method = UITweener.Method.EaseOut;
        t.SetOnFinished(DoClose);
    }

    private void DoClose () {
        UI.Close(this);
        UI.Open<StartLevelUI>();
    }

    public override void OnRelease () {
        base.OnRelease();
        lv.Destroy();
    }
}
}
