/*
 * Turns a date or timestamp into a game day that starts at 05:00. raw is the whole number of days
 * since TIME_ZERO, which gives a single number for comparing days.
 */
using System;

namespace game
{
	public struct MonthDay
	{
		public int month;
		public int day;
		public int raw;

		static readonly int DAY_STARTS_AT_HOUR = 5;

		public static MonthDay FromDate(DateTime date)
		{
			MonthDay res = new MonthDay();
			if (date.Hour < DAY_STARTS_AT_HOUR)
			{
				// Hours before 05:00 count as the day before. 03:00 on the 10th becomes day 9.
				date = date.AddSeconds(-3600 * DAY_STARTS_AT_HOUR);
			}
			res.day = date.Day;
			res.month = date.Month;
			res.raw = (int)date.Subtract(GameExtensions.TIME_ZERO).TotalDays;
			return res;
		}

		public static MonthDay FromStamp(double time_stamp)
		{
			DateTime date = game.GameExtensions.ToDate(time_stamp);
			return FromDate(date);
		}

		public override string ToString()
		{
			return string.Format("{0}.{1} ({2})", day.ToString("D2"), month.ToString("D2"), raw);
		}
	}
}
