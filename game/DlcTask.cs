/*
 * Runs a list of DLC downloads in sequence as a coroutine on G.self, and exposes size, progress
 * and error to the UI. A pair of stamps tracks whether a finished result has been read: Start
 * bumps current_stamp, Take marks it as read, and done means started, unread and no longer busy.
 * It reports start and error events to stats under a path built from the location's dungeon id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	// операция скачивания DLC.
	public class DlcTask
	{
		int current_stamp = 0;
		int last_taken_stamp = 0;

		// Глобально фактически может быть только 1 это окошко.
		public bool busy { get; private set; }

		public bool empty
		{
			get
			{
				return current_stamp == last_taken_stamp;
			}
		}

		public bool done
		{
			get
			{
				return (!empty && !busy);
			}
		}

		public string error { get; private set; }

		public uint loc_id { get; private set; }

		public List<ConfDlcItem> curr_downloads { get; private set; }

		public uint total_size { get; private set; }

		public uint loaded_size
		{
			get
			{
				return (uint)((float)total_size * progress);
			}
		}

		public float total_mb
		{
			get
			{
				return (float)total_size / 1024f / 1024f;
			}
		}

		public float loaded_mb
		{
			get
			{
				return total_mb * progress;
			}
		}

		public float progress { get; private set; }

		IEnumerator _Start(MonoBehaviour mono, List<ConfDlcItem> new_download)
		{
			// After an error, the next run waits at least 2 unscaled seconds before resetting.
			// busy stays false during that wait.
			for (float delay = !String.IsNullOrEmpty(error) ? 2 : 0; delay > 0;)
			{
				// Если случилась ошибка - минимальное время показа - 2 секунды.
				delay -= Time.unscaledDeltaTime;
				yield return null;
			}

			++current_stamp;
			busy = true;
			error = null;
			progress = 0;
			total_size = 0;

			try
			{
				// Totals the sizes before any download, so total_size is known from the start.
				foreach (ConfDlcItem i in curr_downloads = new_download)
				{
					total_size += i.size;
				}
				foreach (ConfDlcItem i in new_download)
				{
					Debug.LogFormat("DLC:start: {0}", i.path);
					// Each item is downloaded alone and awaited. The callback overwrites error and
					// progress, so loaded_size follows the latest callback value.
					yield return mono.StartCoroutine(Assets.DownloadDLCs(
						  mono
						, (_err, _idx, _progress) =>
						{
							error = _err;
							progress = _progress;

							if (!String.IsNullOrEmpty(error))
							{
								Debug.LogErrorFormat("DLC:read error={0} idx={1}, progress = {2:0.000} : {3}"
									, _err ?? "null"
									, _idx
									, _progress
									, i.path
								);
							}
						}
						, new List<ConfDlcItem> { i }
					));

					var _dlc_code = DLCErrorMessage.Resolve(error);

					if (!String.IsNullOrEmpty(error))
					{
						TrackEvent("error/" + DLCErrorMessage.GetShortDesc(_dlc_code));
						Debug.LogErrorFormat("DLC:break: {0}", error);

						// The first error stops the remaining downloads. error is kept so the UI
						// can show it.
						break;
					}
				}
			}
			finally
			{
				// Clears busy when the loop ends normally or on a break.
				busy = false;

			}
		}

		private string GetShortId()
		{
			BaseDungeon dungeon = WorldNavigator.FindDungeonForLocation(loc_id);
			if (dungeon == null)
				return null;
			// For example, "@location/Foo" becomes "foo".
			return dungeon.GetStrId().Replace("@location/", string.Empty).ToLower();
		}

		private void TrackEvent(string e)
		{
			string short_id = GetShortId();
			// Gives "/dlc/<id>/<event>", or "/dlc/location/<event>" when no dungeon is found.
			string event_str = string.Format("/dlc/{0}/{1}", short_id != null ? short_id : "location", e);
			NStats.Event(event_str);
		}

		public void Start(uint loc_id, List<ConfDlcItem> new_download)
		{
			// loc_id is set before TrackEvent so that the event names this download's location.
			this.loc_id = loc_id;
			TrackEvent("start");
			G.self.StartCoroutine(_Start(G.self, new_download));
		}

		public void Take()
		{
			last_taken_stamp = current_stamp;
		}
	}
}
