using System;
using System.IO;
using System.Xml.Serialization;
using RalviVik.BPW.Infrastructure;
using Xunit;

namespace RalviVik.WorkflowManager.Infrastructure.Tests
{
	public class EscalationTests
	{
		[Fact]
		public void EscalationSettingsHaveTheirDefaultsAndSurviveTheXmlTheyAreStoredIn()
		{
			var reminder = new Reminder();
			// A reminder defaults to 3 working days.
			Assert.Equal(3, reminder.Time);
			Assert.Equal(TimeTypeEnum.WorkingDays, reminder.TimeType);

			var overdue = new Overdue();
			Assert.True(overdue.EmailSettings.SendToTaskOwner);
			Assert.True(overdue.EmailSettings.InsertHyperlink);

			var timeOut = new TimeOut { TimeType = TimeTypeEnum.ElapsedHours, Time = 12 };
			Assert.Equal("Timeout", timeOut.OutputName);
			// Every new TimeOut gets its own OutputId, and the XML must carry it so that a read
			// copy keeps the same id.
			Assert.NotEqual(new TimeOut().OutputId, timeOut.OutputId);
			var serializer = new XmlSerializer(typeof(TimeOut));
			var text = new StringWriter();
			serializer.Serialize(text, timeOut);
			var read = (TimeOut)serializer.Deserialize(new StringReader(text.ToString()));
			Assert.Equal(TimeTypeEnum.ElapsedHours, read.TimeType);
			Assert.Equal(12, read.Time);
			Assert.Equal(timeOut.OutputId, read.OutputId);
		}

		[Theory]
		[InlineData(TimeTypeEnum.WorkingDays, TimeKindEnum.Working, TimePeriodEnum.Days)]
		[InlineData(TimeTypeEnum.WorkingMinutes, TimeKindEnum.Working, TimePeriodEnum.Minutes)]
		[InlineData(TimeTypeEnum.ElapsedDays, TimeKindEnum.Elapsed, TimePeriodEnum.Days)]
		[InlineData(TimeTypeEnum.ElapsedHours, TimeKindEnum.Elapsed, TimePeriodEnum.Hours)]
		public void TimeTypeIsSplitIntoKindAndPeriodAndJoinedBack(TimeTypeEnum type, TimeKindEnum kind, TimePeriodEnum period)
		{
			var settings = new EscalationTimeSettings { TimeType = type };
			// TimeType is split into a kind and a period, and setting both joins them back.
			Assert.Equal(kind, settings.TimeKind);
			Assert.Equal(period, settings.TimePeriod);
			var overdue = new Overdue { TimeKind = kind, TimePeriod = period };
			Assert.Equal(type, overdue.TimeType);
		}

		[Fact]
		public void EveryKindJoinsEveryPeriodToTheTimeTypeOfThatName()
		{
			// As the designer's TimeKindRewindConverter parses the kind's name plus the period's name.
			foreach (TimeKindEnum kind in Enum.GetValues(typeof(TimeKindEnum)))
				foreach (TimePeriodEnum period in Enum.GetValues(typeof(TimePeriodEnum)))
					Assert.Equal(Enum.Parse(typeof(TimeTypeEnum), kind.ToString() + period), new EscalationTimeSettings { TimeKind = kind, TimePeriod = period }.TimeType);
		}

		[Fact]
		public void CalendarCountsTheWorkingDayInMinutes()
		{
			var calendar = new OrganizationCalendar();
			// The default day is 9 hours, 540 minutes. From 00:00 to 23:59:59 gives 1440, so a
			// partial last minute counts as whole.
			Assert.Equal(9 * 60, calendar.TotalWorkingDayMinutes);
			Assert.Equal(new[] { DayOfWeek.Saturday, DayOfWeek.Sunday }, calendar.Weekend.ToArray());
			calendar.StartingWorkingTime = TimeSpan.Zero;
			calendar.EndWorkingTime = new TimeSpan(23, 59, 59);
			Assert.Equal(24 * 60, calendar.TotalWorkingDayMinutes);
		}
	}
}
