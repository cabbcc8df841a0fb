/*
 * Abstract base for the pluggable sources and targets of workflow activity data: each concrete
 * handler reads a value with GetData, writes one with SetData, and reports its own configuration
 * problems through GetValidationError. Handlers are created from a DataHandlerType by
 * CreateDataHandler and persisted as XML through one shared serializer that knows every concrete
 * type. The protected helpers serve the subclasses: NormalizeValue coerces incoming values toward
 * a target property type, GetServer fetches the workflow server from the activity context,
 * GetCommonValidationError picks a message by UsageType, and NormalizeWhereClause substitutes
 * workflow and global variable values into filter text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Activities;
using System.ComponentModel;
using System.Activities.Validation;
using RalviVik.BPW.Infrastructure.Extensions;
using RalviVik.Bpw.DataContracts.Exceptions;
using RalviVik.Bpw.DataContracts;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Base class for store input/output data for workfow activities
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ExternalDataHandler))]
    [XmlInclude(typeof(NoneDataHandler))]
    [XmlInclude(typeof(DocumentDataHandler))]
    [XmlInclude(typeof(ExpressionDataHandler))]
    [XmlInclude(typeof(FileCabinetDataHandler))]
    [XmlInclude(typeof(FixedValueDataHandler))]
    [XmlInclude(typeof(FormFieldDataHandler))]
    [XmlInclude(typeof(GlobalVariableDataHandler))]
    [XmlInclude(typeof(SystemVariableDataHandler))]
    public abstract class DataHandler
    {
        public abstract DataHandlerType HandlerType { get; }
        public abstract object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null);
        public abstract void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null);
        /// <summary>
        /// The setter discards its value; each concrete handler overrides the getter with a
        /// localized display name, which ToString also returns.
        /// </summary>
        public virtual string Name { get { return string.Empty; } set { } }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Built for object with each concrete handler listed as an extra type, so one instance
        /// writes any handler with its concrete type recorded in the XML and reads it back. A new
        /// subclass must be added here, to the XmlInclude list and to CreateDataHandler; a type
        /// missing from this list cannot pass through this serializer.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(object), new Type[]{
                                                                            typeof(DocumentDataHandler), 
                                                                            typeof(ExpressionDataHandler),
                                                                            typeof(ExternalDataHandler), 
                                                                            typeof(FileCabinetDataHandler), 
                                                                            typeof(FixedValueDataHandler),
                                                                            typeof(FormFieldDataHandler),
                                                                            typeof(GlobalVariableDataHandler),
                                                                            typeof(SystemVariableDataHandler),
                                                                            typeof(NoneDataHandler)});

        /// <summary>
        /// Holds the last value written by ContextPropertyDataHandler.SetData; XmlIgnore keeps it
        /// out of the persisted XML.
        /// </summary>
        [XmlIgnore]
        public object Value { get; set; }

        /// <summary>
        /// Chooses which message GetCommonValidationError produces.
        /// </summary>
        public DataHandlerUsageType UsageType { get; set; }

        internal static string Serialize(DataHandler handler)
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            {
                serializer.Serialize(sw, handler);
                sw.Close();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads XML produced by Serialize; the as cast yields null when the XML holds an object
        /// that is not a DataHandler, and malformed XML makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        public static DataHandler DeSerialize(string xmlValue)
        {
            DataHandler handler = null;
            using (StringReader sr = new StringReader(xmlValue))
            {
                handler = serializer.Deserialize(sr) as DataHandler;
                sr.Close();
            }
            return handler;
        }
        /// <summary>
        /// Creates= instance on DataHandler based on DataHandlerType
        /// </summary>
        /// <param name="handlerType"></param>
        /// <returns></returns>
        public static DataHandler CreateDataHandler(DataHandlerType handlerType)
        {
            // Each known type maps to a new, unconfigured handler; DataHandlerType.None and any
            // unlisted value fall through to NoneDataHandler.
            switch (handlerType)
            {
                case DataHandlerType.DocumentIndexEntry:
                    return new DocumentDataHandler();
                case DataHandlerType.Expression:
                    return new ExpressionDataHandler();
                case DataHandlerType.ExternalData:
                    return new ExternalDataHandler();
                case DataHandlerType.FileCabinet:
                    return new FileCabinetDataHandler();
                case DataHandlerType.FixedValue:
                    return new FixedValueDataHandler();
                case DataHandlerType.FormField:
                    return new FormFieldDataHandler();
                case DataHandlerType.GlobalVariable:
                    return new GlobalVariableDataHandler();
                case DataHandlerType.SystemVariable:
                    return new SystemVariableDataHandler();
                default:
                    return new NoneDataHandler();
            }
        }
        /// <summary>
        /// Returns the validation error of the item, or null if there is none
        /// </summary>
        /// <param name="activityName"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public abstract ValidationError GetValidationError(string activityName, string itemName, string decisionName = null);
      
        /// <summary>
        /// Casting all values in the parameter "value" to a standard .Net objects
        /// </summary>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        protected object NormalizeValue(object value, Type destinationType, int additionalParameter,NativeActivityContext context)
        {
            // A null value or a null destination type skips all conversion and the value comes
            // back unchanged.
            object resultValue = value;
            if (value != null && destinationType!=null)
            {
                try
                {
                    // Decimals take the first element of a collection, are parsed from text under
                    // the current culture, and are rounded to additionalParameter places using
                    // decimal.Round's default to-even midpoint rule. Example: "2.345" with 2 gives
                    // 2.34, "6.5" with 0 gives 6, and unparsable text gives 0. A precision outside
                    // 0 to 28 makes Round throw, which the catch turns into null.
                    if (destinationType == typeof(decimal)) //special case for rounding the value
                    {
                        resultValue = GetValueOrFirst(resultValue);
                        decimal parsedValue = 0;
                        decimal.TryParse(resultValue.ToString(), out parsedValue);
                        resultValue = decimal.Round(parsedValue, additionalParameter);
                    }
                    else if (destinationType == typeof(DateTime))
                    {
                        // Dates also use the first element of a collection; text that
                        // DateTime.TryParse rejects leaves DateTime.MinValue.
                        resultValue = GetValueOrFirst(resultValue);
                        DateTime converedDate;
                        DateTime.TryParse(resultValue.ToString(), out converedDate);
                        resultValue = converedDate;
                    }
                    else
                    {
                        // Every other destination type, including non-string ones, receives text,
                        // and a positive additionalParameter smaller than the text length
                        // truncates it. Example: "ABCDEF" with 4 gives "ABCD"; with 0 or 10 it
                        // stays whole.
                        resultValue = GetStringFromValue(value);
                        if (additionalParameter > 0 && additionalParameter < resultValue.ToString().Length)
                        {
                            resultValue = resultValue.ToString().Substring(0, additionalParameter);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any conversion failure is logged and becomes null, which
                    // ContextPropertyDataHandler.SetData then replaces with the type default.
                    RalviVik.Common.Logging.DWLog.Exception(ex);
                    resultValue = null;
                }

            }
            return resultValue;
        }

        private object GetValueOrFirst(object value)
        {
            object resultValue = null;
            // Strings are enumerable but are kept whole; other collections give their first
            // element, and an empty collection gives null.
            if (value is System.Collections.IEnumerable && !(value is string))
            {
                System.Collections.IEnumerator enumerator = (value as System.Collections.IEnumerable).GetEnumerator();
                if (enumerator.MoveNext())
                {
                    resultValue = enumerator.Current;
                }
            }
            else
            {
                resultValue = value;
            }
            return resultValue;
        }

        /// <summary>
        /// Returns the value string of the data. If the data is list of users, returns the list of names. 
        /// If there is no name returns the empty string.
        /// The list of names are separated by comma
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected object GetStringFromValue(object value)
        {
            object resultObj = value;
            // Users, roles and substitution rules, single or as sequences, are reduced to their
            // Name values before the join below.
            if (value is DWUser) //user credentials
            {
                resultObj = (value as DWUser).Name;
            }
            else if (value is IEnumerable<DWUser>)
            {
                resultObj = GetListFromIEnumerable<DWUser>(value);
            }
            else if (value is DWRole)
            {
                resultObj = (value as DWRole).Name;
            }
            else if (value is IEnumerable<DWRole>)
            {
                resultObj = GetListFromIEnumerable<DWRole>(value);
            }
            else if (value is DWSubstitutionRule)
            {
                resultObj = (value as DWSubstitutionRule).Name;
            }
            else if (value is IEnumerable<DWSubstitutionRule>)
            {
                resultObj = GetListFromIEnumerable<DWSubstitutionRule>(value);
            }
            // Any IList, including arrays and the name lists built above, is joined with commas
            // and no spaces. Example: two users named A and B give "A,B"; new int[] { 1, 2 } gives
            // "1,2".
            if (resultObj is System.Collections.IList)
            {
                StringBuilder resultValue = new StringBuilder();
                foreach (object item in resultObj as System.Collections.IList)
                {
                    if (resultValue.Length > 0)
                    {
                        resultValue.Append(',');
                    }
                    resultValue.Append(item.ToString());
                }
                resultObj = resultValue.ToString();
            }
            // Anything that is not a list is returned through its own ToString.
            return resultObj.ToString();
        }

        private object GetListFromIEnumerable<T>(object value) where T:IExternalEntity{
            // Copies each entity's Name into a List<string> so that the IList branch of
            // GetStringFromValue can join them.
            List<string> result = new List<string>((value as IEnumerable<T>).Select(v => v.Name));
            return result;
        }

        /// <summary>
        /// Returns reference of BPW server from context
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected IWorkflowServer GetServer(NativeActivityContext context)
        {
            // Throws BpWfServerException with a localized message when the context has no
            // BpwServerExtension registered.
            BpwServerExtension extension = context.GetExtension<BpwServerExtension>();
            if (extension == null)
            {
                throw new BpWfServerException(ExceptionTypeEnum.DwWorkflowServer, RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_WorkflowServerIsNotAvailable);
            }
            return extension.ServerInstance;
        }
        /// <summary>
        /// Returns "prefilling validation error" or "assignment validation error" or "decision activity validation error"
        /// </summary>
        /// <param name="thereIsError"></param>
        /// <param name="activityName"></param>
        /// <param name="itemName"></param>
        /// <param name="decisionName"></param>
        /// <returns></returns>
        protected ValidationError GetCommonValidationError(bool thereIsError, string activityName, string itemName, string decisionName = null)
        {
            ValidationError result = null;
            if (thereIsError)
            {
                string format = string.Empty;
                // Only these three usage types get a message; any other type leaves the format
                // empty, so the error text is empty.
                switch (UsageType)
                {
                    case DataHandlerUsageType.AssignmentDestination:
                        format = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_EmptyAssignmentDestinationAssignData;
                        break;
                    case DataHandlerUsageType.AssignmentSource:
                        format = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_EmptyAssignmentSourceAssignData;
                        break;
                    case DataHandlerUsageType.PefillSource:
                        format = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_emptyPrefill;
                        break;
                }

                // The format receives activity, item and decision names in that order; the true
                // argument makes the ValidationError a warning.
                result = new ValidationError(string.Format(format, activityName, itemName, decisionName), true);
            }
            return result;
        }

        protected string NormalizeWhereClause(string whereClause, NativeActivityContext context)
        {
            // Null or empty input returns an empty string.
            if (string.IsNullOrEmpty(whereClause))
            {
                return string.Empty;
            }
            PropertyDescriptorCollection descriptors = context.DataContext.GetProperties();
            // Longest names go first so that a name contained in another is not replaced inside
            // it; with GV_A and GV_AB both present, GV_AB is replaced before GV_A could match its
            // prefix. Matching is case-sensitive and every occurrence is replaced.
            foreach (var desc in descriptors.Cast<PropertyDescriptor>().OrderByDescending(d => d.Name.Length))
            {
                string propName = desc.Name;
                if (whereClause.Contains(propName))
                {
                    // Only properties whose names contain WF_ or GV_ are substituted; other
                    // property names stay as literal text.
                    if (propName.Contains("WF_") || propName.Contains("GV_"))
                    {
                        object value = desc.GetValue(context.DataContext);
                        // A null value becomes empty text, and single quotes are doubled, so the
                        // value it's is inserted as it''s.
                        string stringValue = value != null ? value.ToString() : "";
                        if (stringValue.Contains("'"))
                        {
                            stringValue = stringValue.Replace("'", "''");
                        }

                        whereClause = whereClause.Replace(desc.Name, stringValue);
                    }
                }
            }

            return whereClause;
        }
    }
}
