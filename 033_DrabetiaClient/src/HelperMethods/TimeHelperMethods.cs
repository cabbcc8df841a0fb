/*
 * Converts between seconds, clock-style "hh:mm:ss" text and times of day. Each method discards a
 * negative sign, and the parsing methods return -1 instead of throwing.
 */
using System;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.HelperMethods
{
	public static class TimeHelperMethods
	{
		/// <summary>
		/// Hours are not wrapped at 24, so 90061 seconds gives "25:01:01", and -61 gives
		/// "00:01:01".
		/// </summary>
		public static string GetTimeFormatFromSeconds(int jobLength)
		{
			// Store the abs so we dont get weird rounding when dealing with negatives
			var timeSpan = new TimeSpan(0, 0, Math.Abs(jobLength));

			return string.Format("{0:00}:{1:00}:{2:00}", (int) timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
		}

		/// <summary>
		/// Only the Hours component is used, so a length past one day wraps. For example, 90061
		/// seconds gives today's date at 01:01:01.
		/// </summary>
		public static DateTime GetDateTimeFormatFromSeconds(int jobLength)
		{
			var timeSpan = new TimeSpan(0, 0, Math.Abs(jobLength));
			var dateTime = new DateTime(
				DateTime.Now.Year,
				DateTime.Now.Month,
				DateTime.Now.Day,
				timeSpan.Hours,
				timeSpan.Minutes,
				timeSpan.Seconds);
			return dateTime;
		}

		/// <summary>
		/// Returns the seconds since midnight; 14:30:00 gives 52200.
		/// </summary>
		public static int GetSecondsFromDateTime(DateTime time)
		{
			try
			{
				TimeSpan dateTimeAsSeconds = time.TimeOfDay;
				return Convert.ToInt32(dateTimeAsSeconds.TotalSeconds);
			}
			catch (FormatException)
			{
				Logger.Debug("Time passed in was not a date time, trying to convert as a time.");
				return -1;
			}
		}

		/// <summary>
		/// "01:02:03" gives 3723 and a plain "90" gives 90. Text with two parts, such as "01:02",
		/// fails to convert and gives -1.
		/// </summary>
		public static int GetSecondsFromTime(string time)
		{
			string[] splitString = time.Split(':');
			try
			{
                if (splitString.Length == 3)
                {
                    return Math.Abs(Convert.ToInt32(splitString[0]) * 3600) +
                           Math.Abs(Convert.ToInt32(splitString[1]) * 60) + Math.Abs(Convert.ToInt32(splitString[2]));
                }
			    return Convert.ToInt32(time);
			}
			catch
			{
				Logger.Debug("Error getting seconds from time.  Input was not in the correct format.");
				return -1;
			}
			
		}
	}
}
