/*
 * Settings for a timed step: an amount, its unit, mail settings and an optional reminder variable.
 * The unit is stored as TimeKind and TimePeriod, and TimeType is a computed view that joins them
 * on read and splits them on write. The constructor goes through the TimeType setter, so a new
 * instance starts as Working and Days. Time stays 0 here; Reminder and TimeOut give it their own
 * start values.
 */
using System;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable()]
    public class EscalationTimeSettings
    {
        /// <summary>
        /// Null until EmailSettings is read, which creates an empty SendEmailSettings on demand, so
        /// that getter never returns null, even after null is assigned.
        /// </summary>
        SendEmailSettings emailSettings;

        public EscalationTimeSettings()
        {
            this.IsUsed = true;
            this.TimeType = TimeTypeEnum.WorkingDays;
            this.UseVariableReminder = false;
        }

        /// <summary>
        /// Indicates, if the TimeoutType-Element is used
        /// </summary>
        [XmlAttribute]
        public bool IsUsed { get; set; }

        /// <summary>
        /// Settings for send mail
        /// </summary>
        public SendEmailSettings EmailSettings
        {
            get
            {
                if (this.emailSettings == null)
                {
                    this.emailSettings = new SendEmailSettings();
                }
                return this.emailSettings;
            }
            set
            {
                this.emailSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout time.
        /// </summary>
        public int Time { get; set; }

        /// <summary>
        /// Not stored itself. For example, TimeKind Elapsed with TimePeriod Hours reads as
        /// ElapsedHours, and setting WorkingMinutes writes Working and Minutes.
        /// </summary>
        public TimeTypeEnum TimeType
        {
            get
            {
                // Joins the two enum names as text, e.g. "Working" + "Days". An undefined number
                // turns into digits and matches no case.
                switch (this.TimeKind.ToString() + this.TimePeriod.ToString())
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
                // Any other combination falls back to WorkingDays without changing the stored
                // pair.
                return TimeTypeEnum.WorkingDays;
            }
            set
            {
                switch (value)
                {                    
                    case TimeTypeEnum.WorkingDays:
                        this.TimeKind = TimeKindEnum.Working;
                        this.TimePeriod = TimePeriodEnum.Days;
                        break;
                    case TimeTypeEnum.WorkingHours:
                        this.TimeKind = TimeKindEnum.Working;
                        this.TimePeriod = TimePeriodEnum.Hours;
                        break;
                    case TimeTypeEnum.WorkingMinutes:
                        this.TimeKind = TimeKindEnum.Working;
                        this.TimePeriod = TimePeriodEnum.Minutes;
                        break;
                    case TimeTypeEnum.ElapsedDays:
                        this.TimeKind = TimeKindEnum.Elapsed;
                        this.TimePeriod = TimePeriodEnum.Days;
                        break;
                    case TimeTypeEnum.ElapsedHours:
                        this.TimeKind = TimeKindEnum.Elapsed;
                        this.TimePeriod = TimePeriodEnum.Hours;
                        break;
                    case TimeTypeEnum.ElapsedMinutes:
                        this.TimeKind = TimeKindEnum.Elapsed;
                        this.TimePeriod = TimePeriodEnum.Minutes;
                        break;
                    // An unknown value leaves TimeKind and TimePeriod as they were.
                    default: 
                        break;
                }
                   
            }
        }

        public TimeKindEnum TimeKind { get; set; }
        public TimePeriodEnum TimePeriod { get; set; }

        /// <summary>
        /// Starts false from the constructor; VariableReminder gets no default and stays null.
        /// </summary>
        public bool UseVariableReminder { get; set; }
        public string VariableReminder { get; set; }
    }
}
