/*
 * Gives the year, month and number of days for the current game time. It falls back to 28 days if
 * DaysInMonth rejects the values.
 */
using System;

namespace game
{
	public struct MonthInfo
	{
		public int year;
		public int month;
		public int days_in_month;

		public static MonthInfo GetCurrent()
		{
			MonthInfo info = new MonthInfo();
			DateTime date = game.GameExtensions.ToDate(G.time_stamp);
			info.year = date.Year;
			info.month = date.Month;
			info.days_in_month = 28;
			try {
				info.days_in_month = DateTime.DaysInMonth(info.year, info.month);
			} catch (System.ArgumentOutOfRangeException)
			{
			}
			return info;
		}
	}
}
