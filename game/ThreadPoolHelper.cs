using System;
using System.Threading;
using UnityEngine;

namespace game {
	/// <summary>
	/// Runs ThreadTasks: Exec on a pool thread, then Merge on the main thread in the frame after
	/// Exec finished. Queue must be called from the main thread; it makes the object that merges.
	/// </summary>
	public static class ThreadPoolHelper {
		static readonly ThreadQueue<ThreadTask> done = new ThreadQueue<ThreadTask>();
		static Merger merger;

		public static void Queue(ThreadTask task) {
			if (merger == null) {
				var go = new GameObject("ThreadPoolHelper");
				UnityEngine.Object.DontDestroyOnLoad(go);
				merger = go.AddComponent<Merger>();
			}
			ThreadPool.QueueUserWorkItem(_ => {
				try {
					task.Exec();
				} catch (Exception e) {
					Debug.LogError("Thread task failed: " + e);
				}
				done.Add(task);
			});
		}

		/// <summary>
		/// Merges the finished tasks, each frame.
		/// </summary>
		public class Merger : MonoBehaviour {
			void Update() {
				ThreadTask task;
				while (done.TryGet(out task))
					task.Merge();
			}
		}
	}
}
