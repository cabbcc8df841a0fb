/*
 * Reads and writes a named property of the running workflow's data context. GetData finds the
 * property by name, ignoring case, and returns its value, except that the name WF_CURRENT_DATE
 * gives today's date instead. SetData normalizes the incoming value with a precision or length
 * read from the workflow definition, replaces a null result with the property type's default,
 * writes it to the context and keeps it in Value.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Base class for handlers which read and write a property of the workflow data context
    /// </summary>
    public abstract class ContextPropertyDataHandler : DataHandler
    {
        public override ValidationError GetValidationError(string activityName, string itemName, string decisionName = null)
        {
            bool error = string.IsNullOrEmpty(PropertyName);
            return GetCommonValidationError(error, activityName, itemName, decisionName);
        }

        public string PropertyName { get; set; }

        /// <summary>
        /// Reads the value of the context property
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null)
        {
            object result = null;
            // The reserved name is answered without touching the data context; rebuilding from
            // ticks keeps local midnight but drops the Local kind that DateTime.Today carries.
            if (PropertyName == "WF_CURRENT_DATE")
            {
                return new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);
            }
            // Find with ignoreCase true matches regardless of case; an unknown name leaves the
            // result null.
            PropertyDescriptor descriptor = context.DataContext.GetProperties().Find(PropertyName, true);
            if (descriptor != null)
            {
                result = descriptor.GetValue(context.DataContext);
            }
            return result;
        }

        /// <summary>
        /// Saves the normalized value to the context property
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            PropertyDescriptor descriptor = context.DataContext.GetProperties().Find(PropertyName, true);
            if (descriptor != null)
            {
                int additionalParameter = GetAdditionalParameter(context);
                value = NormalizeValue(value, descriptor.PropertyType, additionalParameter, context);
                // A null from normalization, or a DBNull, becomes the type default, so an int
                // property receives 0 and a string property receives null.
                if (value == null || value == DBNull.Value)
                {
                    value = GetDefault(descriptor.PropertyType);
                }
                descriptor.SetValue(context.DataContext, value);
                Value = value;
            }
        }

        private int GetAdditionalParameter(NativeActivityContext context)
        {
            // Without a WorkflowApplication extension the result stays 0, which NormalizeValue
            // treats as rounding decimals to whole numbers and leaving text untruncated.
            int result = 0;
            WorkflowApplication application = context.GetExtension<WorkflowApplication>();
            if (application != null)
            {
                DynamicActivity definition = (DynamicActivity)application.WorkflowDefinition;
                DynamicActivityProperty property = definition.Properties[PropertyName];
                // Only the first attribute of the property definition is examined; int.Parse
                // throws on non-integer text and nothing here catches it.
                if (property.Attributes.Count > 0)
                {
                    VariableKindAttribute variableKind = property.Attributes[0] as VariableKindAttribute;
                    if (variableKind != null)
                    {
                        result = int.Parse(variableKind.AdditionalParameter.ToString());
                    }
                }
            }
            return result;
        }

        private object GetDefault(Type type)
        {
            // Value types get their zero value from Activator, such as 0, false or
            // DateTime.MinValue; reference types get null.
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }
    }
}
