// Stand-in for Globals of the maker's activity library (RalviVik.Activities), which can't be had: the
// display names of the toolbox's steps (the designer's App sets them from its language resources), the
// workflow's system variables, the default task list view, and the helpers the designer calls to make a
// new workflow, turn a form field into a variable and map types.
using System;
using System.Activities;
using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;
using RalviVik.FileCabinet.Settings;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.Activities
{
	public static class Globals
	{
		public static string AssignToName = "Assign to";
		public static string AssignmentName = "Assignment";
		public static string TaskName = "Task";
		public static string ParallelTaskName = "Parallel task";
		public static string EmailName = "E-mail";
		public static string ExternalCodeName = "External code";
		public static string IfElseName = "If/Else";
		public static string ExportToXmlName = "Export to XML";
		public static string AssignDataName = "Assign data";

		/// <summary>The separator between a step's default name and its number.</summary>
		public const string Underscore = "_";

		/// <summary>Names of step properties the designer sets through the model.</summary>
		public const string AssignToEntries = "AssignToEntries";
		public const string XmlFilePath = "XmlFilePath";

		static readonly List<DWVariable> systemVariables = new List<DWVariable>
		{
			SystemVariable("WF_WORKFLOW_NAME", typeof(string)),
			SystemVariable("WF_WORKFLOW_ID", typeof(Guid)),
			SystemVariable("WF_WORKFLOW_VERSION", typeof(int)),
			SystemVariable("WF_WORKFLOW_INSTANCE_ID", typeof(Guid)),
			SystemVariable("WF_ACTIVITY", typeof(string)),
			SystemVariable("WF_ASSIGNMENT_TYPE", typeof(string)),
			SystemVariable("WF_ASSIGNED_TO", typeof(string)),
			SystemVariable("WF_CURRENT_USER", typeof(string)),
			SystemVariable("WF_CURRENT_USER_ID", typeof(string)),
			SystemVariable("WF_NEXT_ASSIGNMENT_TYPE", typeof(string)),
			SystemVariable("WF_NEXT_ASSIGNED_TO", typeof(string)),
			SystemVariable("WF_CURRENT_DATE", typeof(DateTime)),
			SystemVariable("WF_RECEIVED_ON", typeof(DateTime)),
			SystemVariable("WF_NOTIFICATION_DATE", typeof(DateTime)),
			SystemVariable("WF_EXPIRATION_DATE", typeof(DateTime))
		};

		/// <summary>The variables every workflow has.</summary>
		public static List<DWVariable> SystemVariableDefinitions
		{
			get { return systemVariables; }
		}

		/// <summary>A new task list view: no columns of its own yet.</summary>
		public static DWTaskViewDefinition DefaultTaskViewDefinition
		{
			get { return new DWTaskViewDefinition(); }
		}

		static DWVariable SystemVariable(string name, Type type)
		{
			return new DWVariable { Name = name, DisplayName = name, ValueType = type, RalviVikType = NetTypeToRalviVikType(type) };
		}

		/// <summary>A new workflow: an empty flowchart.</summary>
		public static ActivityBuilder CreateBaseWorkflow(string name)
		{
			return new ActivityBuilder { Name = name, Implementation = new DWFlowchart() };
		}

		/// <summary>The value a variable of the type starts with: empty text, the type's default, or a new object.</summary>
		public static object CreateInstanceObject(Type type)
		{
			if (type == typeof(string))
				return string.Empty;
			if (type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null)
				return Activator.CreateInstance(type);
			return null;
		}

		/// <summary>The variable a form field writes to.</summary>
		public static DWVariable FormFieldToDWVariable(DWFormField field)
		{
			return new DWVariable
			{
				Name = field.VariableName,
				DisplayName = field.FieldName,
				ValueType = field.ValueType,
				RalviVikType = field.RalviVikType,
				AdditionalParameter = field.AdditionalParameter
			};
		}

		/// <summary>The file-cabinet field type that holds values of the .NET type.</summary>
		public static RalviVikType NetTypeToRalviVikType(Type type)
		{
			if (type == typeof(int) || type == typeof(long) || type == typeof(short))
				return RalviVikType.INT;
			if (type == typeof(decimal))
				return RalviVikType.Decimal;
			if (type == typeof(double) || type == typeof(float))
				return RalviVikType.Float;
			if (type == typeof(DateTime))
				return RalviVikType.DATE;
			return RalviVikType.SINGLELINE;
		}

		/// <summary>The time type of a time kind (working or elapsed) and period (days, hours, minutes).</summary>
		public static TimeTypeEnum GetTimeType(TimeKindEnum kind, TimePeriodEnum period)
		{
			bool elapsed = kind == TimeKindEnum.Elapsed;
			switch (period)
			{
				case TimePeriodEnum.Hours:
					return elapsed ? TimeTypeEnum.ElapsedHours : TimeTypeEnum.WorkingHours;
				case TimePeriodEnum.Minutes:
					return elapsed ? TimeTypeEnum.ElapsedMinutes : TimeTypeEnum.WorkingMinutes;
				default:
					return elapsed ? TimeTypeEnum.ElapsedDays : TimeTypeEnum.WorkingDays;
			}
		}
	}
}
