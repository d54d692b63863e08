using UnityEngine;
using System.Linq;
using Magnet;
using Network;
using GoKitLiteEasing;
using Prime31.GoKitLite;
using CollisionType = Collision.CollisionType;
using SimplePath;

namespace game {
/// <summary>
/// World camera is a component for a camera that moves along a predetermined
/// camera path and contains operations and utilities concerning the camera's
/// movement.
///
/// To elaborate, this camera is meant for a rail shooter. As such, at any given time,
/// the camera will only be at a point on the camera path and will not deviate to
/// complete a field of view.
///
/// WorldCamera extends the camera concept by introducing percentages which describe
/// the camera's positions on the path. This yields a description of camera position
/// relative to the path. Most of this class is concerned with projections of screen,
/// viewport, and world coordinates and ascertaining the camera's position relative
/// to the path and where it should be relative to things like player position, scaled
/// to the camera path.
/// </summary>
public class WorldCamera : MonoBehaviour {

    // hack to ignore hidden hud fields
    public static readonly Bounds FULL_BOUNDS = MathUtils.MakeBounds(new Vector3(0.03f, 0.02f, -1f), new Vector3(0.98f, 0.98f, 1f));
    /// <summary>
    /// Viewport-space box reaching 0.1 past each screen edge, so points slightly off screen still
    /// count as inside.
    /// </summary>
    public static readonly Bounds EXTRA_FULL_BOUNDS = MathUtils.MakeBounds(new Vector3(-0.1f, -0.1f, -1.1f), new Vector3(1.1f, 1.1f, 1.1f));

    /// <summary>
    /// The playable viewport area split around the HUD strip: a left column, the middle above the
    /// HUD, and a right column. Together they cover FULL_BOUNDS minus HUD_EXTRUDE.
    /// </summary>
    public static readonly Bounds[] NO_HUD_BOUNDS = new Bounds[] {
		MathUtils.MakeBounds(new Vector3(0.03f, 0.02f, -1f), new Vector3(0.21f, 0.98f, 1f)),
		MathUtils.MakeBounds(new Vector3(0.21f, 0.15f, -1f), new Vector3(0.79f, 0.98f, 1f)),
		MathUtils.MakeBounds(new Vector3(0.79f, 0.02f, -1f), new Vector3(0.98f, 0.98f, 1f))
	};

	/// <summary>
	/// The HUD strip along the bottom middle of the viewport, from x 0.21 to 0.79 and y 0.02 to
	/// 0.15.
	/// </summary>
	public static readonly Bounds HUD_EXTRUDE = MathUtils.MakeBounds(new Vector3(0.21f, 0.02f, -1f), new Vector3(0.79f, 0.15f, 1f));

	public float percent_max = 1.0f;
	public float percent_min = 0.0f;

	public float scroll_target = -1.0f;
	public float inertia_speed = 0.0f;
	public bool dragged { get; private set; }

	public bool path_inverted = false;

	public float resist_force { get; private set; }

	public float scroll_time { get; private set; }

	public float curr_percent { get; private set; }

	public CameraPath path { get; private set; }

	public EnumCameraTrackingMode mode { get; set; }

	private Plane[] frustum_planes;
	private Vector3 frustum_pos;

	private int shake_id = -1;

	/// <summary>
	/// Detaches the camera path and resets the tracking mode and path progress.
	/// </summary>
	public void Init() {
		path = null;
		mode = EnumCameraTrackingMode.Invalid;
		scroll_time = 0f;
		curr_percent = 0f;
	}

	public void Detach() {
		this.path = null;
		this.mode = EnumCameraTrackingMode.Invalid;
	}

	// This method is a general utility for the camera's event
	// mechanism. Camera paths hold 'event points' which define
	// some event which happens when the camera reaches that point.
	// This method checks each such point and, if a point meets the
	// condition, it propagates out the event associated with that point.
	void CheckEvents () {
		// Events are stored in raw path percent, so the inversion mapping is applied first.
		float percent = PathPercent (curr_percent);
		for (int i = 0; i < path.eventList.realNumberOfPoints; i++) {
			CameraPathEvent e = path.eventList[i];
			// This is an exact float comparison, so an event fires only on a frame where the
			// mapped percent equals rawPercent exactly, such as the path ends 0 or 1 after
			// clamping.
			if (e.rawPercent == percent) {
				path.eventList.BroadCast (e);
			}
		}
	}

	private float RESIST_MAX_PERCENTS {
		get {
			// 1.5 world units expressed as a path fraction: with a path length of 30, that is 1.5
			// / 30 = 0.05. When no path is attached, the density is 0 and this becomes infinity.
			return 1.5f / GetPercentDensity();
		}
	}

	public bool Ready () {
		return path != null;
	}

	public bool Busy () {
		return dragged || inertia_speed != 0.0f || scroll_target != -1.0f;
	}

	/// <summary>
	/// Finds the x s.t. x / percent_length = 1 / path_length, (where path length is in world uints).
	/// This is the density of the camera path measured in world units.
	/// </summary>
	public float GetPathDensity () {
		if (!Ready ()) {
			return 0.0f;
		}
		return 1.0f / path.pathLength;
	}

	public float GetPercentDensity () {
		if (!Ready ()) {
			return 0.0f;
		}
		return path.pathLength;
	}

	/// <summary>
	/// Builds a square from the vertical screen extent of the bounds' min and max corners, centered
	/// between them. The width is ignored.
	/// </summary>
	public Rect GetScreenRect(Bounds b) {
		Vector3 b0 = camera.WorldToScreenPoint(b.min);
		Vector3 b1 = camera.WorldToScreenPoint(b.max);
		float max_width = Mathf.Abs(b1.y - b0.y);

		Rect r = new Rect(0f, 0f, max_width, max_width);
		r.center = b0 + (b1 - b0) * 0.5f;
		return r;
	}

	public Rect GetScreenRectPrecise(Unit u) {
		return GetScreenRectPrecise(u.GetBoundsPrecise());
	}

	/// <summary>
	/// Projects all eight corners and takes their screen-space extent; the z depth is dropped.
	/// </summary>
	public Rect GetScreenRectPrecise(Bounds b) {
		Vector3[] p = new Vector3[8];

		p[0] = camera.WorldToScreenPoint(b.min);
		p[1] = camera.WorldToScreenPoint(b.max);
		p[2] = camera.WorldToScreenPoint(new Vector3(b.max.x, b.min.y, b.min.z));
		p[3] = camera.WorldToScreenPoint(new Vector3(b.min.x, b.max.y, b.min.z));
		p[4] = camera.WorldToScreenPoint(new Vector3(b.max.x, b.min.y, b.max.z));
		p[5] = camera.WorldToScreenPoint(new Vector3(b.min.x, b.max.y, b.max.z));
		p[6] = camera.WorldToScreenPoint(new Vector3(b.max.x, b.max.y, b.min.z));
		p[7] = camera.WorldToScreenPoint(new Vector3(b.min.x, b.min.y, b.max.z));

		Vector3 rect_min = new Vector3(p[0].x, p[0].y, 0f);
		Vector3 rect_max = rect_min;
		for (int i = 1; i < 8; i++) {
			rect_min.x = Mathf.Min(rect_min.x, p[i].x);
			rect_min.y = Mathf.Min(rect_min.y, p[i].y);
			rect_max.x = Mathf.Max(rect_max.x, p[i].x);
			rect_max.y = Mathf.Max(rect_max.y, p[i].y);
		}

		Rect r = new Rect();
		r.min = rect_min;
		r.max = rect_max;
		return r;
	}

	public void LateUpdate () {
		if (!Ready ()) {
			return;
		}

		if (mode == EnumCameraTrackingMode.FollowPlayer) {
			CheckPlayerPosition ();
		} else if (mode == EnumCameraTrackingMode.ScrollToPlayer) {
			// Battle mode stops the scroll toward the player and hands control back to manual
			// mode.
			if (G.self.IsInBattleMode ()) {
				mode = EnumCameraTrackingMode.Manual;
				return;
			}
			if (G.self.player == null) {
				return;
			}
			// The target is refreshed every frame so the scroll tracks a moving player.
			// GetClosestPercent returns -1 on failure, which CheckScrolling treats as no target.
			scroll_target = GetClosestPercent (G.self.player.transform.position);
			CheckScrolling ();
		} else if (mode == EnumCameraTrackingMode.Manual) {
			if (dragged) {
				ResetAutoMovement ();
			} else {
				CheckScrolling ();
				CheckInertia ();
			}
		}
	}

	/// <summary>
	/// Get the camera stage of the camera before the player movement update is applied.
	/// </summary>
	private Vector3 GetCurrentOrigCameraPosition() {
		// In follow mode the transform itself is the reference, since the camera leaves the path
		// there; other modes use the path point for curr_percent.
		if (this.mode == EnumCameraTrackingMode.FollowPlayer) {
			return transform.position;
		}

		return PathPosition(this.curr_percent);
	}

	/// <summary>
	/// Check the player's position and move the camera a tenth of the way towards the player
	/// when it is more than 0.1 units away.
	/// </summary>
	private void CheckPlayerPosition (float treshold = 1.5f) {
        // Don't even check the player position if they don't exist
        if (G.self.player == null) {
			return;
		}

        Vector3 player_position = G.self.player.transform.position;

        Vector3 camera_position = GetCurrentOrigCameraPosition ();
		Vector3 diff = player_position - camera_position;

        // The move happens only when the gap exceeds 0.1 units. Each frame moves a tenth of the
        // remaining gap, so a 5 unit gap shrinks to 4.5 after one frame. The treshold parameter is
        // not used.
        if (diff.sqrMagnitude > 0.1 * 0.1) {
			transform.position += diff / 10.0f;
		}
	}

	/// <summary>
	/// While there is a scroll target, move the camera towards it over time depending on the time
	/// between scroll checks (probably 1/60th of a second). Once about 99% reached, reset motion.
	/// </summary>
	private void CheckScrolling () {
		// A value of -1 means no scroll target, so any real target has to be a percent in the
		// range 0 to 1.
		if (scroll_target == -1.0f) {
			return;
		}

        // An explicit scroll overrides any leftover drag momentum.
        inertia_speed = 0.0f;

        // Compute an absolute percentage delta, giving the absolute amount of the way along the path we have
        // to travel, anyway we go.
        float path_delta = Mathf.Abs(scroll_target - curr_percent);

        // Take the sign of the scroll direction - including zero (usually when the scroll is done)
        float move_dir = Mathf.Sign(scroll_target - curr_percent);

        // If we need to move...
        if (path_delta > 0.01f) {
            scroll_time += Time.deltaTime;

            // Speed ramps up from zero over the first 0.4 s of scrolling. It also eases down once
            // less than 0.16 of the path remains, and it peaks at 0.5 path per second.
            float time = scroll_time * 0.5f;
            float time_scale = Mathf.Clamp01(time / 0.2f);
            float path_z = Mathf.Clamp01(path_delta / 0.16f);
            float velocity = move_dir * 0.5f * time_scale * path_z;

            MoveToPercent(curr_percent + velocity * Time.deltaTime);
        } else {
            // If we don't need to move, stop walking.
            ResetAutoMovement ();
        }
	}

    /// <summary>
    /// While there is movement momentum, creep forward. Zero out and stop movement when near enough to 0.
    /// </summary>
    private void CheckInertia () {
		if (inertia_speed == 0.0f) {
			return;
		}

		if (Mathf.Abs(inertia_speed) > 0.01f) {
			// The velocity reference is reset to 0 on every call, so SmoothDamp keeps no state
			// between frames.
			float SmoothZero = 0.0f;
			inertia_speed = Mathf.SmoothDamp(inertia_speed, 0, ref SmoothZero, 0.1f);

			float delta = Time.deltaTime * inertia_speed;
			MoveToPercent(curr_percent + delta);
		} else {
			ResetAutoMovement ();
		}
	}

	void CheckResistForce () {
		// Any active scroll target suppresses the resistance.
		if (scroll_target != -1.0f) {
			return;
		}

		if (Mathf.Abs(resist_force) > 0.01f) {
			float SmoothZero = 0.0f;
			resist_force = Mathf.SmoothDamp(resist_force, 0, ref SmoothZero, 0.02f);
			float delta = Time.deltaTime * resist_force;
			MoveToPercent(curr_percent + delta);
		} else {
			resist_force = 0.0f;
		}
	}

	public void ResetAutoMovement () {
		scroll_target = -1.0f;
		scroll_time = 0.0f;
		inertia_speed = 0.0f;
	}

	public bool IsInView (Bounds bounds) {
		// Frustum planes are cached and recomputed only when the camera position changes. A
		// rotation or field-of-view change alone keeps the cached planes.
		if (frustum_planes == null || frustum_pos != transform.position) {
			frustum_planes = GeometryUtility.CalculateFrustumPlanes (camera);
			frustum_pos = transform.position;
		}
		return GeometryUtility.TestPlanesAABB (frustum_planes, bounds);
	}

	public bool IsPartiallyInBounds (Unit u) {
		Rect screen_rect = GetScreenRect (u.GetBounds ());
		return IsPartiallyInBounds (screen_rect.center, screen_rect.size, false);
	}

	public bool IsFullyInBounds (Unit u) {
		Rect screen_rect = GetScreenRect (u.GetBounds ());
		return IsFullyInBounds (screen_rect.center, screen_rect.size, false);
	}

	public bool IsPartiallyInBounds (Vector3 pt, Vector2 screen_size, bool is_world_pt = true) {
		int res = BoundsCheck (pt, screen_size, is_world_pt);
		return res == 1 || res == 2;
	}

	public bool IsFullyInBounds (Vector3 pt, Vector2 screen_size, bool is_world_pt = true) {
		return BoundsCheck (pt, screen_size, is_world_pt) == 1;
	}

	private Bounds GetViewBounds (Vector2 screen_pt, Vector2 screen_size) {
		Bounds screen_bounds = new Bounds();
		Vector2 screen_bounds_min = camera.ScreenToViewportPoint (screen_pt - screen_size * 0.5f);
		Vector2 screen_bounds_max = camera.ScreenToViewportPoint (screen_pt + screen_size * 0.5f);
		// z spans -0.5 to 0.5 so the box sits within the z range of -1 to 1 used by the bounds
		// constants, and Contains/Intersects only depend on x and y.
		screen_bounds.min = new Vector3(screen_bounds_min.x, screen_bounds_min.y, -0.5f);
		screen_bounds.max = new Vector3(screen_bounds_max.x, screen_bounds_max.y, 0.5f);
		return screen_bounds;
	}

	/// <summary>
	/// Returns 1 when the box lies fully inside FULL_BOUNDS and clear of the HUD strip, 2 when it
	/// only touches one of the NO_HUD_BOUNDS regions, and 0 otherwise. The public wrappers rely on
	/// these three codes.
	/// </summary>
	private int BoundsCheck (Vector3 pt_, Vector2 screen_size, bool is_world_pt) {
		// Screen points are used as given, while world points are projected to the screen first;
		// the size is always in pixels.
		Vector2 screen_pt = (!is_world_pt) ? pt_ : camera.WorldToScreenPoint(pt_);
		Bounds screen_bounds = GetViewBounds (screen_pt, screen_size);

		bool inside_soft_bounds = FULL_BOUNDS.Contains (screen_bounds);
		bool intersects_hud = HUD_EXTRUDE.Intersects (screen_bounds);
		bool intersects_hud_full = HUD_EXTRUDE.Contains (screen_bounds);

		int result = 0;
		// A box that touches the HUD strip never counts as fully in bounds, even if it lies inside
		// FULL_BOUNDS.
		if (inside_soft_bounds && !intersects_hud && !intersects_hud_full) {
			result = 1;
		} else {
			for (int i = 0; i < NO_HUD_BOUNDS.Length; i++) {
				if (NO_HUD_BOUNDS[i].Intersects(screen_bounds)) {
					result = 2;
				}
			}
		}

		return result;
	}

	public bool IsInExtraFullBounds (Vector3 pt) {
		Vector3 view_pos = camera.WorldToViewportPoint (pt);
		// z is zeroed because WorldToViewportPoint returns the camera distance in z, which would
		// fall outside the z range of -1 to 1 in the bounds.
		view_pos.z = 0;
		return EXTRA_FULL_BOUNDS.Contains (view_pos);
	}

	public bool IsInBounds (Vector3 pt) {
		Vector3 view_pos = camera.WorldToViewportPoint (pt);
		view_pos.z = 0;
		return FULL_BOUNDS.Contains (view_pos) && (!HUD_EXTRUDE.Contains (view_pos));
	}

	/// <summary>
	/// Briefly moves the camera to the given percent to test the point, then restores it. The
	/// camera transform and curr_percent change for the duration of the call.
	/// </summary>
	public bool TryIsInBounds(float percent, Vector3 pt) {
		float current = this.curr_percent;
		this.MoveToPercent(percent);
		bool result = this.IsInBounds(pt);
		this.MoveToPercent(current);
		return result;
	}

	public Vector3 GetCenter () {
		return ViewportPointToGround (new Vector3(0.5f, 0.5f, 1f));
	}

	/// <summary>
	/// Linecast against the gameplay bounds. Returns the hit point on the ground.
	/// </summary>
	public Vector3 LinecastBounds(Vector3 pt0, Vector3 pt1) {
		Vector3 res = Vector3.zero;
		bool success = LinecastBounds(pt0, pt1, ref res);
		return res;
	}

	public bool LinecastBounds (Vector3 pt0, Vector3 pt1, ref Vector3 res) {
		Vector3 vpt0 = camera.WorldToViewportPoint (pt0);
		Vector3 vpt1 = camera.WorldToViewportPoint (pt1);

		bool result = false;
		// When the start point is already playable, the line is moved outward: it now starts 100
		// viewport units past pt1 and points back toward pt1, so the intersection found is an exit
		// edge.
		if (IsInBounds (pt0)) {
			Vector3 dir = (vpt1 - vpt0).normalized;
			vpt0 = vpt1 + dir * 100f;
		}

		float min_sqr = float.PositiveInfinity;
		for (int i = 0; i < NO_HUD_BOUNDS.Length; i++) {
			Bounds test_bounds = NO_HUD_BOUNDS[i];
			Vector3 point_in_bounds = Vector3.zero;
			if (Collision.IntersectLineAABB (vpt0, vpt1, test_bounds.min, test_bounds.max, ref point_in_bounds)) {
				// The nearest intersection to the line start across the three regions wins.
				float sqr_dist = (vpt0 - point_in_bounds).sqrMagnitude;
				if (min_sqr > sqr_dist) {
					min_sqr = sqr_dist;
					res = point_in_bounds;
					result = true;
				}
			}
		}
		// The hit is in viewport space, so it is projected onto the ground; the result is false if
		// that ray misses the ground plane.
		return result ? TryViewportPointToGround (res, ref res) : result;
	}

	public Vector3 CapBounds (Vector3 start, Vector3 dest) {
		Vector3 result = Vector3.zero;
		bool success = TryCapBounds (start, dest, ref result);
		return result;
	}

	public bool TryCapBounds (Vector3 start, Vector3 dest, ref Vector3 res) {
		Vector3 cap = Vector3.zero;
		bool result = LinecastBounds (start, dest, ref cap);
		if (!result) {
			return false;
		}
		// Keeps dest when it is closer to start than the capped point; otherwise the move is cut
		// at the bounds edge.
		res = (start - dest).sqrMagnitude >= (start - cap).sqrMagnitude ? cap : dest;
		return true;
	}

	public delegate void BoundPtCb (Vector3 pt);

	public void ForeachBoundPoint(float step, Vector3 lb, Vector3 rt, BoundPtCb cb) {
		Vector3 view_pt = Vector3.zero;
		for (float x = lb.x; x < rt.x; x += step) {
			view_pt.x = x;
			view_pt.y = lb.y;
			cb (ViewportPointToGround (view_pt));
			view_pt.y = rt.y;
			cb (ViewportPointToGround (view_pt));
		}

		for (float y = lb.y; y < rt.y; y += step) {
			view_pt.x = lb.x;
			view_pt.y = y;
			cb (ViewportPointToGround (view_pt));
			view_pt.x = rt.x;
			cb (ViewportPointToGround (view_pt));
		}
	}

	public struct BoundaryRects {
		public Bounds l;
		public Bounds r;
		public Bounds t;
		public Bounds b;
	}

	public BoundaryRects GetBoundaryRects (Vector3 lb, Vector3 rt) {
		BoundaryRects res = new BoundaryRects ();

		res.l.min = ViewportPointToGround (lb);
		res.l.max = ViewportPointToGround (new Vector3(lb.x, rt.y, 0f));

		res.r.min = ViewportPointToGround (new Vector3(rt.x, lb.y, 0f));
		res.r.max = ViewportPointToGround (rt);

		res.t.min = ViewportPointToGround (new Vector3(lb.x, rt.y, 0f));
		res.t.max = ViewportPointToGround (new Vector3(rt.x, rt.y, 0f));

		res.b.min = ViewportPointToGround (new Vector3(lb.x, lb.y, 0f));
		res.b.max = ViewportPointToGround (new Vector3(rt.x, lb.y, 0f));
		return res;
	}

	private void DebugDraw () {
		DebugDrawViewBounds (FULL_BOUNDS);
		DebugDrawViewBounds (HUD_EXTRUDE);
	}

	private void DebugDrawViewBounds (Bounds b) {
		Vector3 v0 = camera.ViewportToWorldPoint(new Vector3(b.min.x, b.min.y, 1f));
		Vector3 v1 = camera.ViewportToWorldPoint(new Vector3(b.min.x, b.max.y, 1f));
		Vector3 v2 = camera.ViewportToWorldPoint(new Vector3(b.max.x, b.min.y, 1f));
		Vector3 v3 = camera.ViewportToWorldPoint(new Vector3(b.max.x, b.max.y, 1f));
		Debug.DrawLine (v0, v1, Color.blue);
		Debug.DrawLine (v1, v3, Color.blue);
		Debug.DrawLine (v3, v2, Color.blue);
		Debug.DrawLine (v2, v0, Color.blue);
	}

	public Vector3 ScreenPointToGround (Vector3 pt) {
		Ray ray = camera.ScreenPointToRay (pt);
		float intr;
		bool res = G.GROUND_PLANE.Raycast (ray, out intr);
		return ray.GetPoint (intr);
	}

	public Vector3 ViewportPointToGround (Vector3 pt) {
		Vector3 result = Vector3.zero;
		bool success = TryViewportPointToGround (pt, ref result);
		return result;
	}

	public bool TryViewportPointToGround (Vector3 pt, ref Vector3 res) {
		Ray ray = camera.ViewportPointToRay (pt);
		float intr;
		if (!G.GROUND_PLANE.Raycast (ray, out intr)) {
			return false;
		}
		res = ray.GetPoint (intr);
		return true;
	}

	public float PathPercent (float percent) {
		// Caller percents are flipped for an inverted path, so 0 always means the start as seen by
		// the camera.
		return !path_inverted ? percent :  1f - percent;
	}

	public Vector3 PathPosition (float percent) {
		return path.GetPathPosition (PathPercent (percent));
	}

	public void DragStart () {
		dragged = true;
	}

	public void DragCancel () {
		dragged = false;
	}

	/// <summary>
	/// The result ramps linearly from 0 at one resist zone width inside the limit to ±1 at the
	/// limit. It is positive near percent_min and negative near percent_max, so it pushes back
	/// toward the middle.
	/// </summary>
	float CalcResistK(float percent) {
		float min = percent_min + RESIST_MAX_PERCENTS;
		float max = percent_max - RESIST_MAX_PERCENTS;

		percent = Mathf.Clamp(percent, percent_min, percent_max);
		float res = 0.0f;
		if (percent < min) {
			res = (min - percent) / RESIST_MAX_PERCENTS;
		} else if (percent > max) {
			res = (max - percent) / RESIST_MAX_PERCENTS;
		}
		return res;
	}

	public void Drag (float percent_delta) {
		if (!Ready()) {
			return;
		}

        scroll_target = -1;
        inertia_speed = 0;
		float move_percent = 1f;
		// move_percent stays at 1, so the delta is applied as is and then clamped to the allowed
		// range.
		float move_to = Mathf.Clamp(curr_percent + move_percent * percent_delta, percent_min, percent_max);

		MoveToPercent(move_to);
	}

	public void Focus (Vector3 pos) {
		scroll_target = Mathf.Clamp(GetClosestScreenPercent(camera.WorldToScreenPoint(pos)), percent_min, percent_max);
	}

	public void MoveToPercent (float percent) {
		if (!Ready()) {
			return;
		}

		// Clamping here keeps curr_percent inside percent_min and percent_max on every path.
		percent = Mathf.Clamp(percent, percent_min, percent_max);

		Vector3 pos = PathPosition(percent);
		this.transform.position = pos;
		this.curr_percent = percent;
	}

	public static float GetClosestEdgePercent (CameraPath path, Vector3 pos) {
		float min_sqr = float.PositiveInfinity;
		float res = -1f;
		// Only the two raw path ends, 0 and 1, are tested. Inversion is not applied, and a tie
		// keeps 0.
		for (int i = 0; i < 2; i++) {
			Vector3 edge_pos = path.GetPathPosition (i);
			float sqr = (pos - edge_pos).sqrMagnitude;
			if (sqr < min_sqr) {
				res = i;
				min_sqr = sqr;
			}
		}
		return res;
	}

	public void AttachCameraPath(CameraPath path_, bool inverted = false) {
		this.path = path_;
		percent_min = 0f;
		percent_max = 1f;
		path_inverted = inverted;

		this.curr_percent = 0f;
		this.scroll_target = -1f;
	}

	public CameraPathEvent FindEventPoint (string name) {
		if (!Ready()) {
			return null;
		}
		for (int i = 0; i < path.eventList.realNumberOfPoints; i++) {
			CameraPathEvent ep0 = path.eventList[i];
			if (ep0.eventName == name) {
				return ep0;
			}
		}
		return null;
	}

	public Vector3 PercentToGround (float percent) {
		Vector3 res = Vector3.zero;
		bool success = TryPercentToGround(percent, ref res);
		return res;
	}

	public bool TryPercentToGround(float percent, ref Vector3 res) {
		if (!Ready()) {
			return false;
		}
		Vector3 path_pos = PathPosition(percent);
		Vector3 screen_pos = camera.WorldToScreenPoint (path_pos);
		res = ScreenPointToGround (screen_pos);
		return true;
	}

	public Vector3 GetScreenPoint (float percent) {
		Vector3 pos = Vector3.zero;
		Error.Verify(GetScreenPoint(percent, ref pos));
		return pos;
	}

	public bool GetScreenPoint (float percent, ref Vector3 pos) {
		if (!Ready()) {
			return false;
		}
		pos = camera.WorldToScreenPoint (PathPosition (percent));
		return true;
	}

	public float GetClosestPercent (Vector3 pos) {
		if (!Ready()) {
			return -1f;
		}
		float res = path.GetNearestPoint (pos);
		if (float.IsNaN(res)) {
			return -1.0f;
		}
		// Nearest-point search works in raw path space, so its result is mapped back; NaN becomes
		// the -1 no-result value.
		return !path_inverted ? res : 1f - res;
	}

	public float GetClosestScreenPercent (Vector3 spos) {
		if (!Ready()) {
			return -1f;
		}
		float res = path.GetNearestScreenPoint (camera, spos);
		if (float.IsNaN(res)) {
			return -1.0f;
		}
		return !path_inverted ? res : 1f - res;
	}

	public float GetCameraPathFirstInvisiblePercent () {
		if (!Ready()) {
			return -1f;
		}
		// Walks forward in 0.01 steps from the current percent and returns the first percent whose
		// ground point falls outside the playable area.
		for (float percent = curr_percent; percent <= 1.0f; percent += 0.01f) {
			Vector3 pt = PercentToGround (percent);
			if (!IsInBounds (pt)) {
				return percent;
			}
		}
		return 1.0f;
	}

	public float GetCameraPathLastInvisiblePercent () {
		if (!Ready()) {
			return -1f;
		}
		for (float percent = curr_percent; percent >= 0.0f; percent -= 0.01f) {
			Vector3 pt = PercentToGround (percent);
			if (!IsInBounds (pt)) {
				return percent;
			}
		}
		return 0.0f;
	}

	private System.Action<Transform, float> MakeShake (float time, float intensity) {
		WorldCamera wcam = this;
		// A tick lasts 1/(time*60) of normalized progress, which gives roughly 60 jitters per
		// second whatever the duration. For example, with time = 0.5 the tick is 1/30.
		float shake_tick = 1f / (time * 60f);
		float last_shake_time = 0f;
		System.Action<Transform, float> action = (Transform t, float current_time) => {
			Vector3 cam_pos = GetCurrentOrigCameraPosition();
			if (current_time - last_shake_time > shake_tick) {
				last_shake_time = current_time;
				// The offset shrinks linearly to zero as progress goes from 0 to 1.
				Vector3 shake_dir = cam_pos + UnityEngine.Random.insideUnitSphere * intensity * (1f - current_time);
				wcam.transform.position = shake_dir;
			}
			// At the end the camera snaps back to its rest position so no offset remains.
			if (current_time >= 1f) {
				t.position = cam_pos;
			}
		};
		return action;
	}

	public void Shake (float time, float intensity) {
		if (!Ready()) {
			return;
		}
		// The previous shake is stopped first so two tweens never move the transform at once.
		ShakeCancel ();
		shake_id = GoKitLite.instance.customAction(transform, time, MakeShake(time, intensity), 0f, Linear.EaseNone).id;
	}

	public void ShakeCancel () {
		if (!Ready()) {
			return;
		}
		// The stored id may be -1 when no shake is running.
		GoKitLite.instance.stopTween (shake_id, true);
		shake_id = -1;
	}
}

}
