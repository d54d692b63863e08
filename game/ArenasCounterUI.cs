/*
 * Shows a short banner with the current arena number out of the location's total, then closes
 * itself. Awake stretches the widget to the UI root, and Start fills the label and launches the
 * Animate coroutine. Animate drives one TweenPosition through an appear phase and a disappear
 * phase, then calls CloseSelf.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{
  public class ArenasCounterUI : UIWindow<ArenasCounterUI>
  {
    public static readonly string[] PREFABS = new[] {
      "level_counter"
    };
      
    private int height;
    private GameObject c;

    static readonly float DELAY_TIME = 1.0f;
    static readonly float APPEAR_TIME = 0.6f;
    static readonly float SHOW_TIME = 1.5f;
    static readonly float DISAPPEAR_TIME = 0.4f;

    IEnumerator Animate()
    {
      // The container starts twice its own widget height above its rest point: for a height of 100
      // it starts at y = 200 and ends at 0.
      height = c.GetComponent<UIWidget>().height;
      var init_pos = new Vector3(0, height * 2, 0);
      var fin_pos = Vector3.zero;
      c.transform.localPosition = init_pos;

      yield return new WaitForSeconds(DELAY_TIME);

      TweenPosition t = c.AddComponentOnce<TweenPosition>();
      t.from = init_pos;
      t.to = fin_pos;
      t.method = UITweener.Method.BounceIn;
      t.duration = APPEAR_TIME;
      t.PlayForward();

      // Waiting for the appear time plus the show time (2.1 s) lets the bounce finish and then
      // holds the banner for 1.5 s.
      yield return new WaitForSeconds(APPEAR_TIME + SHOW_TIME);

      // The same tweener is rewound and reused with its endpoints swapped, so the banner leaves
      // along the path it came in on.
      t.ResetToBeginning();
      t.from = fin_pos;
      t.method = UITweener.Method.EaseOut;
      t.duration = DISAPPEAR_TIME;
      t.to = init_pos;
      t.PlayForward();

      yield return new WaitForSeconds(DISAPPEAR_TIME);

      CloseSelf(null);
    }

    void Awake()
    {
      UIWidget w = gameObject.GetComponent<UIWidget>();
      w.topAnchor.target = UI.root.transform;
      w.bottomAnchor.target = UI.root.transform;
      w.leftAnchor.target = UI.root.transform;
      w.rightAnchor.target = UI.root.transform;
      w.ResetAnchors();
    }

    void Start()
    {
      // With no current location or no active arena there is nothing to count, so the window
      // closes before c is set and Animate never runs.
      if (G.self.curr_loc == null)
      {
        CloseSelf(null);
        return;
      }
      var active_arena = G.self.curr_loc.active_arena;
      if (active_arena == null)
      {
        CloseSelf(null);
        return;
      }
      c = GetChild("container");
      c.GetChild("txt_counter").GetComponent<UILabel>().text = string.Format("{0}/{1}", G.self.arena_num, G.self.curr_loc.arenas_total);
      StartCoroutine(Animate());
    }
  }
}
