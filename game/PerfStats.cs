/*
 * Averages the per-frame frame rate over windows of updateInterval seconds and can report one
 * measurement to a callback after a delay. Each frame adds timeScale divided by deltaTime, and at
 * each window's end FPS becomes the mean of those values.
 */
using UnityEngine;

namespace game
{
public class PerfStats : MonoBehaviour
{
	float accum = 0;
	int frames = 0;
	float timeleft;

	public delegate void MeasureFPSCallback(float fps);
	float measureDelay = 0;
	MeasureFPSCallback onMeasure = null;
	bool measureScheduled = false;

	public float FPS { get; private set; }
	public float updateInterval = 3.0F;

	void Start()
	{
		timeleft = updateInterval;
	}

	/// <summary>
	/// A pending callback is armed at the first window end after the delay runs out and is called
	/// at the next one, so it gets a full window measured after the delay. With a delay of 0 and a
	/// 3 s interval, it fires after 3 to 6 s.
	/// </summary>
	void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames++;

		measureDelay -= Time.deltaTime;

		if( timeleft <= 0.0 ) {
			FPS = accum / frames;
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;

			if (onMeasure != null)
			{
				if (measureScheduled)
				{
					onMeasure(FPS);
					onMeasure = null;
				}
				else if (measureDelay <= 0)
				{
					measureScheduled = true;
				}
			}
		}
	}

	public void MeasureFPS(MeasureFPSCallback onMeasure, float delay = 0)
	{
		this.onMeasure = onMeasure;
		this.measureDelay = delay;
		this.measureScheduled = false;
	}

	public static string GetMemGradeStr()
	{
		int mb = SystemInfo.systemMemorySize;

		if (mb >= 4096)
			return "4gb";
		if (mb >= 2048)
			return "2gb";
		if (mb >= 1024)
			return "1gb";
		if (mb >= 512)
			return "512mb";
		if (mb >= 256)
			return "256mb";

		return "128mb";
	}

	/// <summary>
	/// Buckets fps downward; 29.5 gives 30fps and 24 gives 20fps.
	/// </summary>
	public static string GetFPSGradeStr(float fps)
	{
		if (fps > 29)
			return "30fps";
		if (fps > 24)
			return "25fps";
		if (fps > 19)
			return "20fps";
		if (fps > 14)
			return "15fps";
		if (fps > 9)
			return "10fps";
		if (fps > 4)
			return "5fps";

		return "slideshow";
	}

}
}
