/*
 * Describes an organization's working day, weekend days and holidays, defaulting to 08:00 to
 * 17:00, Saturday and Sunday off, and the local machine's UTC offset. TotalWorkingDayMinutes
 * derives the length of a working day from the start and end times.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// This class stores information about organization workingtime and holidays
    /// </summary>
    [Serializable]
    public class OrganizationCalendar
    {
        public OrganizationCalendar()
        {
            // The offset is taken when the object is built and truncated to whole hours, so +05:30
            // becomes 5 and -03:30 becomes -3.
            TimeZoneOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
            StartingWorkingTime = TimeSpan.FromHours(8);
            EndWorkingTime = TimeSpan.FromHours(17);
            Weekend.Add(DayOfWeek.Saturday);
            Weekend.Add(DayOfWeek.Sunday);
        }

        public int TimeZoneOffset { get; set; }

        public int DaylightSavingCorrection { get; set; }

        private List<DayOfWeek> weekend;

        public List<DayOfWeek> Weekend
        {
            get
            {
                // Created on first read, so the getter never returns null, even after null has
                // been assigned.
                if (weekend == null)
                {
                    weekend = new List<DayOfWeek>();
                }
                return weekend;
            }
            set
            {
                weekend = value;
            }
        }

        private List<DateTime> holidays;

        public List<DateTime> Holidays
        {
            get
            {
                // Same lazy creation as Weekend.
                if (holidays == null)
                {
                    holidays = new List<DateTime>();
                }
                return holidays;
            }
            set
            {
                holidays = value;
            }
        }

        public TimeSpan StartingWorkingTime { get; set; }

        public TimeSpan EndWorkingTime { get; set; }

        public int TotalWorkingDayMinutes
        {
            get
            {
                TimeSpan minutes = this.EndWorkingTime - this.StartingWorkingTime;
                // A span of exactly 23:59:59 in whole seconds stands for a full day and counts as
                // 1440 minutes; any other span is truncated to minutes, so 08:00 to 17:00 gives
                // 540.
                if ((int)minutes.TotalSeconds == 23 * 3600 + 59 * 60 + 59)//24hours global calendar -> working time of 23:59:59
                {
                    return 24 * 60;
                }
                else
                {
                    return (int)minutes.TotalMinutes;
                }
            }
        }

    }
}
