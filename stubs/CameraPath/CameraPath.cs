// Stand-in for the Camera Path Animator asset (CameraPath, its event list and events): a path through the listed points, measured by length; events are broadcast to listeners.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CameraPathEvent
{
	public string eventName = "";
	public float rawPercent;
	public GameObject target;
	public string methodName, methodArgument;
	// The prefab form of an event: `name@percent`.
	public static CameraPathEvent Parse(string s)
	{
		int at = s.LastIndexOf('@');
		return new CameraPathEvent { eventName = at < 0 ? s : s.Substring(0, at), rawPercent = at < 0 ? 0f : float.Parse(s.Substring(at + 1), CultureInfo.InvariantCulture) };
	}
}

public class CameraPathEventList
{
	public List<CameraPathEvent> points = new List<CameraPathEvent>();
	public event Action<string> CameraPathEventPoint;
	public int realNumberOfPoints => points.Count;
	public CameraPathEvent this[int index] => points[index];
	public void BroadCast(CameraPathEvent e)
	{
		CameraPathEventPoint?.Invoke(e.eventName);
		if (e.target != null && !string.IsNullOrEmpty(e.methodName)) e.target.SendMessage(e.methodName, e.methodArgument, SendMessageOptions.DontRequireReceiver);
	}
}

public class CameraPath : MonoBehaviour
{
	// The path's points in the object's local space; a prefab lists them as `x,y,z;x,y,z;...`.
	public List<Vector3> points = new List<Vector3>();
	public List<CameraPathEvent> events { get => eventList.points; set => eventList.points = value; }
	public CameraPathEventList eventList = new CameraPathEventList();
	public bool loop;

	Vector3 World(int i) => transform.TransformPoint(points[i]);
	public float pathLength { get { float l = 0f; for (int i = 1; i < points.Count; i++) l += Vector3.Distance(World(i - 1), World(i)); return l; } }

	public Vector3 GetPathPosition(float percentage) => GetPathPosition(percentage, false);
	public Vector3 GetPathPosition(float percentage, bool ignoreNormalisation)
	{
		if (points.Count == 0) return transform.position;
		float total = pathLength, want = Mathf.Clamp01(percentage) * total;
		for (int i = 1; i < points.Count; i++)
		{
			float seg = Vector3.Distance(World(i - 1), World(i));
			if (want <= seg && seg > 0f) return Vector3.Lerp(World(i - 1), World(i), want / seg);
			want -= seg;
		}
		return World(points.Count - 1);
	}

	float Nearest(Func<Vector3, float> dist2)
	{
		if (points.Count < 2) return points.Count == 1 ? 0f : float.NaN;
		float total = pathLength, best = float.PositiveInfinity, bestPercent = float.NaN, done = 0f;
		for (int i = 1; i < points.Count; i++)
		{
			var a = World(i - 1); var b = World(i); float seg = Vector3.Distance(a, b);
			for (int k = 0; k <= 32; k++)
			{
				float t = k / 32f, d = dist2(Vector3.Lerp(a, b, t));
				if (d < best) { best = d; bestPercent = total > 0f ? (done + seg * t) / total : 0f; }
			}
			done += seg;
		}
		return bestPercent;
	}
	public float GetNearestPoint(Vector3 point) => Nearest(p => (p - point).sqrMagnitude);
	// The path carries the camera, so its points lie in the camera's own plane and project nowhere: the
	// point seen there (at the screen point's depth) is taken where the camera standing on each path
	// point, turned as now, sees it nearest its screen's middle.
	public float GetNearestScreenPoint(Camera cam, Vector3 screenPoint)
	{
		Vector3 seen = cam.ScreenToWorldPoint(screenPoint), f = cam.transform.forward;
		return Nearest(p => { var d = seen - p; return (d - f * Vector3.Dot(d, f)).sqrMagnitude; });
	}
}
