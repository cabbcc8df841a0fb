/*
 * Holds overdue settings: an amount of time, the unit that amount is counted in, and e-mail
 * settings that are created on first use. The unit is stored as two enums, TimeKind and
 * TimePeriod. TimeType is computed from them: its getter joins their names and maps the result,
 * and its setter splits a TimeTypeEnum back into the pair. The constructor sets the defaults of 3
 * working days, mail to the task owner, and a hyperlink in the mail.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class Overdue
    {
        /// <summary>
        /// This field is created by the EmailSettings getter on first read, so that getter never
        /// returns null.
        /// </summary>
        SendEmailSettings emailSettings;
        int time;
        TimeKindEnum timeKind;
        TimePeriodEnum timePeriod;

        public SendEmailSettings EmailSettings
        {
            get
            {
                if (emailSettings == null)
                {
                    emailSettings = new SendEmailSettings();
                }
                return emailSettings;
            }
            set { emailSettings = value; }
        }

        public int Time
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// TimeType has no backing field. Its value lives entirely in TimeKind and TimePeriod.
        /// </summary>
        public TimeTypeEnum TimeType
        {
            get
            {
                // This depends on the enum member names. For example, Working plus Hours gives
                // "WorkingHours", which maps to TimeTypeEnum.WorkingHours. Renaming a member of
                // either enum breaks the match.
                string timeType = TimeKind.ToString() + TimePeriod.ToString();
                switch (timeType)
                {
                    case "WorkingDays":
                        return TimeTypeEnum.WorkingDays;
                    case "WorkingHours":
                        return TimeTypeEnum.WorkingHours;
                    case "WorkingMinutes":
                        return TimeTypeEnum.WorkingMinutes;
                    case "ElapsedDays":
                        return TimeTypeEnum.ElapsedDays;
                    case "ElapsedHours":
                        return TimeTypeEnum.ElapsedHours;
                    case "ElapsedMinutes":
                        return TimeTypeEnum.ElapsedMinutes;
                }
                // Any pair whose joined name matches no case, such as an undefined enum value,
                // falls back to WorkingDays.
                return TimeTypeEnum.WorkingDays;
            }
            set
            {
                // A value outside the six cases leaves TimeKind and TimePeriod unchanged.
                switch (value)
                {
                    case TimeTypeEnum.WorkingDays:
                        TimeKind = TimeKindEnum.Working;
                        TimePeriod = TimePeriodEnum.Days;
                        break;
                    case TimeTypeEnum.WorkingHours:
                        TimeKind = TimeKindEnum.Working;
                        TimePeriod = TimePeriodEnum.Hours;
                        break;
                    case TimeTypeEnum.WorkingMinutes:
                        TimeKind = TimeKindEnum.Working;
                        TimePeriod = TimePeriodEnum.Minutes;
                        break;
                    case TimeTypeEnum.ElapsedDays:
                        TimeKind = TimeKindEnum.Elapsed;
                        TimePeriod = TimePeriodEnum.Days;
                        break;
                    case TimeTypeEnum.ElapsedHours:
                        TimeKind = TimeKindEnum.Elapsed;
                        TimePeriod = TimePeriodEnum.Hours;
                        break;
                    case TimeTypeEnum.ElapsedMinutes:
                        TimeKind = TimeKindEnum.Elapsed;
                        TimePeriod = TimePeriodEnum.Minutes;
                        break;
                }
            }
        }

        public TimeKindEnum TimeKind
        {
            get { return timeKind; }
            set { timeKind = value; }
        }

        public TimePeriodEnum TimePeriod
        {
            get { return timePeriod; }
            set { timePeriod = value; }
        }

        public Overdue()
        {
            // Together with the WorkingDays type on the next line, this makes the default 3
            // working days.
            Time = 3;
            TimeType = TimeTypeEnum.WorkingDays;
            // Reading EmailSettings creates the settings object first, so both flags are set on a
            // fresh instance.
            EmailSettings.SendToTaskOwner = true;
            EmailSettings.InsertHyperlink = true;
        }
    }
}
