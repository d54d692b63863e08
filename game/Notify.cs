/*
 * Keeps a saved list of local notifications for crafting and brewing jobs and schedules them
 * through the notification controller. AddLocal only records an entry with id -1. SetupAll later
 * drops finished entries and schedules each unscheduled one, moving its time into the allowed
 * daytime hours. CancelAll unschedules everything but keeps the entries, and RemoveLocal cancels
 * and forgets one job's entry. Load and Save copy the list to and from persisted data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
public static class Notify
{
	static List<DataNotification> notifications = new List<DataNotification>();

	/// <summary>
	/// Notifications fire only from hour NOTIFY_HR_SINCE up to, but not including, hour
	/// NOTIFY_HR_TILL.
	/// </summary>
	static readonly int NOTIFY_HR_SINCE = 9;
	static readonly int NOTIFY_HR_TILL = 22;

	public static void AddLocal(CraftJob job)
	{
		string title = string.Empty;
		string message = string.Empty;

		if (job.type == EnumItemList.equipment)
		{
			title = L.T("Equipment upgrade complete!");
			message = L.T("'{0}' has leveled up! Grab it from the Blacksmith", job.product.proto.name);
		}
		else if (job.type == EnumItemList.ability)
		{
			title = L.T("Ability upgrade complete!");
			message = L.T("'{0}' has leveled up! Grab it from the White Mage", job.product.proto.name);
		}
		else if (job.type == EnumItemList.gemstone)
		{
			title = L.T("Mana extraction complete!");
			message = L.T("Grab it from Jeweler and upgrade something right now!");
		}	
		else if(job.type == EnumItemList.workshop)
		{
			title = L.T("Jewelry level improved!");
			message = L.T("Mana storage capacity increased.");
		}
		else
		{
			title = L.T("'{0}' ready", job.product.proto.name);
			message = L.T("Grab it while it's hot!");
		}

		// On iPhone the title is folded into the message and replaced by a fixed app title.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			message = string.Format("{0}. {1}", title, message);
			title = L.T("Guild Of Heroes");
		}

		AddLocal(title, message, (uint)job.duration, job.product.proto_id, job.start_stamp);
	}

	public static void AddLocal(RecipeJob job)
	{
		bool potion = (job.item.proto is ProtoPotion);
		string title = potion? L.T("Potion brewing complete!") : L.T("Potion-Making level improved!");
		string message = potion? L.T("Grab it from the Healer while it's hot!") : L.T("Now you can craft better potions.");

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			message = string.Format("{0}. {1}", title, message);
			title = L.T("Guild Of Heroes");
		}

		AddLocal(title, message, job.proto.time, job.proto.id, job.start_stamp);
	}

	public static int NewLocal(string title, string msg, int seconds)
	{
		int id = UM_NotificationController.instance.ScheduleLocalNotification(title, msg, seconds);
		return id;
	}

	/// <summary>
	/// Entries are keyed by proto_id and start_stamp, which RemoveLocal uses to find them; id -1
	/// marks an entry not yet scheduled.
	/// </summary>
	public static void AddLocal(string title, string msg, uint duration, uint proto_id, uint start_stamp)
	{
		DataNotification n = new DataNotification();
		n.id = -1;
		n.payload = proto_id;
		n.start_stamp = start_stamp;
		n.duration = duration;
		n.title = title;
		n.msg = msg;
		notifications.Add(n);
	}

	/// <summary>
	/// Drops entries whose finish time is strictly before time_stamp; an entry finishing exactly
	/// then is kept.
	/// </summary>
	public static void PurgeOld(double time_stamp)
	{
		int i = notifications.Count;
		while (i-- > 0)
		{
			DataNotification n = notifications[i];
			if (n.start_stamp + n.duration < time_stamp)
				notifications.RemoveAt(i);
		}
	}

	public static void SetupAll(double time_stamp)
	{
		PurgeOld(time_stamp);

		for (int i = 0; i < notifications.Count; ++i)
		{
			DataNotification n = notifications[i];
			if (n.id != -1)
				continue;

			double done_stamp = n.start_stamp + n.duration;

			DateTime dtDone = done_stamp.ToDate();
			// Example: a finish at 23:30 or at 22:00 moves to 09:00 the next day, a finish at
			// 03:00 moves to 09:00 the same day, and one at 21:59 stays.
			if (dtDone.Hour >= NOTIFY_HR_TILL || dtDone.Hour < NOTIFY_HR_SINCE)
			{
				// If complete till is past midnight, push til the next day
				if (dtDone.Hour >= NOTIFY_HR_TILL)
				{
					dtDone = dtDone.AddDays(1);
				}

				// Convert the notification to now + n days
				dtDone = new DateTime(dtDone.Year, dtDone.Month, dtDone.Day, NOTIFY_HR_SINCE, 0, 0);
				done_stamp = dtDone.ToStamp();
			}

			// Delay from now in whole seconds; the fractional part of time_stamp is dropped before
			// subtracting.
			int seconds = (int)(done_stamp - (uint)time_stamp);
			n.id = NewLocal(n.title, n.msg, seconds);
		}
	}

	/// <summary>
	/// Entries stay in the list with id reset, so a later SetupAll schedules them again.
	/// </summary>
	public static void CancelAll()
	{
		UM_NotificationController.instance.CancelAllLocalNotifications();
		for (int i = 0; i < notifications.Count; ++i)
		{
			DataNotification n = notifications[i];
			n.id = -1;
		}
	}

	public static void Load(List<DataNotification> data)
	{
		notifications.Clear();
		notifications.AddRange(data);
	}

	public static void Save(ref List<DataNotification> data)
	{
		data.Clear();
		data.AddRange(notifications);
	}

	public static void RemoveLocal(CraftJob job)
	{
		RemoveLocal(job.product.proto_id, job.start_stamp);
	}

	public static void RemoveLocal(RecipeJob job)
	{
		RemoveLocal(job.proto.id, job.start_stamp);
	}

	static void RemoveLocal(uint proto_id, uint start_stamp)
	{
		DataNotification n = Find(proto_id, start_stamp);
		if (n == null)
			return;

		UM_NotificationController.instance.CancelLocalNotification(n.id);
		notifications.Remove(n);
	}

	/// <summary>
	/// Returns the first entry whose payload and start stamp both match, or null.
	/// </summary>
	static DataNotification Find(uint payload, uint start_stamp)
	{
		for (int i = 0; i < notifications.Count; ++i)
		{
			DataNotification n = notifications[i];
			if (n.payload == payload && n.start_stamp == start_stamp)
				return n;
		}

		return null;
	}
} // Notify
}
