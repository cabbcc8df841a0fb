using RalviVik.Bpw.DataContracts;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Converts between the task data contracts and the decision objects used by the designer
    /// debugger, in both directions.
    /// </summary>
    public static class DebugHelpers
    {
        /// <summary>
        /// Maps task information to actual object, which used for debug purpose only
        /// </summary>
        /// <param name="task">Current general task</param>
        /// <returns></returns>
        public static ObservableCollection<Decision> MapDWGeneralTaskToActionDecisions(DWGeneralTask task)
        {
            // One decision per task output, in the order of task.TaskOutput; an output with no
            // fields yields a decision with an empty field list.
            var result = new ObservableCollection<Decision>();
            foreach (DWTaskOutput output in task.TaskOutput)
            {
                // Stamp mode is always Independent for debug decisions, whatever the task defines.
                Decision decision = new Decision()
                {
                    ID = output.TaskOutputId,
                    Name = output.OutputName,
                    Description = output.Description,
                    DecisionStampSettings = new StampSettings() { Mode = StampMode.Independent },
                    Fields = new ObservableCollection<DecisionField>()
                };
                foreach (DWFormField outputField in output.OutputFields)
                {
                    decision.Fields.Add(new DecisionField
                    {
                        Label = outputField.FieldName,
                        Description = outputField.Description,
                        FieldMask = CreateFieldEntryMask(outputField.FieldMask),
                        IsMandatory = outputField.IsMandatory,
                        FilterGuid = outputField.FilterGuid,
                        SelectListGuid = outputField.SelectListGuid,
                        AdditionalParameter = Int32.Parse(outputField.AdditionalParameter.ToString()),
                        Value = DebugHelpers.UnNormalizeValue(outputField.Value, false),
                        FieldId = outputField.FieldNumber,
                        DataType = DataConverters.MapValueTypeToEnum(outputField.ValueType, String.Empty),
                        IsMultiselect = outputField.ValueType == typeof(List<DWSubstitutionRule>) || outputField.ValueType == typeof(List<DWUser>) || outputField.ValueType == typeof(List<DWRole>),
                        IsSelectListOnly = outputField.ValueType == typeof(DWUser) || outputField.ValueType == typeof(List<DWUser>) || outputField.ValueType == typeof(DWRole) || outputField.ValueType == typeof(List<DWRole>) || outputField.ValueType == typeof(DWSubstitutionRule) || outputField.ValueType == typeof(List<DWSubstitutionRule>) || outputField.IsSelectListOnly,
                        VariableName = outputField.VariableName
                    });
                }
                result.Add(decision);
            }
            return result;
        }

        /// <summary>
        /// Get select list type according to field data type
        /// </summary>
        /// <param name="valueType">Field data type</param>
        /// <returns>Select list type</returns>
        public static SelectListType MapSelectListType(Type valueType)
        {
            // Checked before users so that rules map to the rules list; any type that is not a
            // rule or user falls to Roles, including unrelated types.
            if (valueType == typeof(DWSubstitutionRule) || valueType == typeof(List<DWSubstitutionRule>))
                return SelectListType.SubstitutionRules;
            if (valueType == typeof(DWUser) || valueType == typeof(List<DWUser>))
                return SelectListType.Users;

            return SelectListType.Roles;
        } 

        /// <summary>
        /// Get un-normalized value
        /// </summary>
        /// <param name="value">Value that needs to be un-normalized</param>
        /// <param name="listToSingleValue">Equals true if all collection values need to be converted to one value separated by commas</param>
        /// <remarks><para>
        /// DWFormField property Value is an object (see implementation DWFormField.Value property), so it can be any object. 
        /// So we need to convert complex objects to object of string type. 
        /// We do this because the Designer Debugger will compare received values with values.
        /// </para><para>
        /// Workaround: Try to convert Value during debug run
        /// </para></remarks>
        /// <returns>Object with un-normalized value</returns>
        public static object UnNormalizeValue(object value, bool listToSingleValue = false)
        {
            object returnValue = value;
            if (value != null)
            {
                // Value types and strings pass through unchanged; this branch changes nothing
                // since returnValue already holds value.
                if (value.GetType().IsValueType || value is string)
                {
                    returnValue = value;
                }

                if (value is DWUser)
                {
                    returnValue = (value as DWUser).Name;
                }
                else if (value is IEnumerable<DWUser>)
                {
                    // Non-empty user lists become a collection of names; an empty list becomes an
                    // empty string instead of an empty collection.
                    ObservableCollection<string> temp = new ObservableCollection<string>((value as IEnumerable<DWUser>).Select(v => v.Name));
                    if (temp.Count > 0)
                    {
                        returnValue = temp;
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                }
                else if (value is DWRole)
                {
                    returnValue = (value as DWRole).Name;
                }
                else if (value is IEnumerable<DWRole>)
                {
                    ObservableCollection<string> temp = new ObservableCollection<string>((value as IEnumerable<DWRole>).Select(r => r.Name));
                    if (temp.Count > 0)
                    {
                        returnValue = temp;
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                }
                else if (value is DWSubstitutionRule)
                {
                    returnValue = (value as DWSubstitutionRule).Name;
                }
                else if (value is IEnumerable<DWSubstitutionRule>)
                {
                    ObservableCollection<string> temp = new ObservableCollection<string>((value as IEnumerable<DWSubstitutionRule>).Select(r => r.Name));
                    if (temp.Count > 0)
                    {
                        returnValue = temp;
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                }
            }

            // Joining runs on any IList result, including lists passed in unchanged. Example:
            // names "A" and "B" give "A,B"; a null item throws.
            if (listToSingleValue && returnValue is System.Collections.IList)
            {
                System.Collections.IList collection = returnValue as System.Collections.IList;
                StringBuilder sb = new StringBuilder();
                foreach (object item in collection)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.Append(item.ToString());
                }
                returnValue = sb.ToString();
            }
            return returnValue;
        }

        /// <summary>
        /// Synchronizes the user decision object with a debug decision object
        /// </summary>
        /// <param name="task">Pseudo task progress containing the decision</param>
        /// <param name="decision">Decision which will be converted</param>
        /// <returns>Configured user decision object</returns>
        public static ConfirmDecision MapDecisionToDWUserDecision(Decision decision, DWGeneralTask task)
        {
            // Fields are copied into a new list, but the field objects are shared, so normalizing
            // below also changes the decision's fields.
            ConfirmDecision result = new ConfirmDecision()
            {
                DecisionId = decision.ID,
                Fields = decision.Fields.ToList<RalviVik.Bpw.DataContracts.TaskList.Field>()
            };
            // Turns role, user and rule field values from selection objects back into the task's
            // typed objects.
            NormalizeConfirmDecisionFieldValues(result);
            return result;
        }

        /// <summary>
        /// Normalize the values by converting DWFormField value from string to appropriate complex BPW type
        /// </summary>
        /// <remarks><para>
        /// DWFormField property Value is an object (see implementation DWFormField.Value property), so it can be any object. 
        /// So we need to convert complex objects to object of string type. 
        /// We do this because the Designer Debugger will compare received values with values. 
        /// </para><para>
        /// Workaround: Try to convert Value during debug run
        /// </para></remarks>
        private static void NormalizeConfirmDecisionFieldValues(ConfirmDecision decision)
        {
            // Convert strings to objects for debugging purposes where it is possible (users, substitution rules)
            foreach (RalviVik.Bpw.DataContracts.TaskList.Field field in decision.Fields.Where(f => f.DataType == DataTypeEnum.Role || f.DataType == DataTypeEnum.SubstitutionRule || f.DataType == DataTypeEnum.User))
            {
                // Multiselect fields take their items from MultiValue, and the result replaces
                // Value as a list of objects; empty entities add null entries.
                if (field.IsMultiselect)
                {
                    var convertedValues = new List<object>();
                    foreach (var externalEntity in field.MultiValue)
                    {
                        convertedValues.Add(GetDWObjectFromExternalEntity(externalEntity));
                    }
                    field.Value = convertedValues;
                }
                else
                {
                    // A single value that is not a SelectListItem becomes null, which then clears
                    // the field.
                    SelectListItem valueItem = field.Value as SelectListItem;
                    field.Value = GetDWObjectFromSelectListItem(valueItem, field.DataType);
                }
            }
        }

        /// <summary>
        /// Get DW object from ExternalEntity object
        /// </summary>
        /// <param name="externalEntity">ExternalEntity object</param>
        /// <returns>DW Object</returns>
        private static object GetDWObjectFromExternalEntity(ExternalEntity externalEntity)
        {
            // An empty entity maps to null rather than to an object with an empty id.
            if (externalEntity.IsEmpty)
                return null;

            object result = null;
            // Entity types other than user, blanket substitution rule or role give null.
            switch (externalEntity.EntityType)
            {
                case ExternalEntityType.User:
                    {
                        result = new DWUser() { ID = externalEntity.Guid, Name = externalEntity.Name };
                    }
                    break;

                case ExternalEntityType.SubstitutionRuleBlanket:
                    {
                        result = new DWSubstitutionRule() { ID = externalEntity.Guid, Name = externalEntity.Name };
                    }
                    break;

                case ExternalEntityType.Role:
                    {
                        result = new DWRole() { ID = externalEntity.Guid, Name = externalEntity.Name };
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Get DW object from SelectListItem object
        /// </summary>
        /// <param name="item">SelectListItem object</param>
        /// <param name="fieldType">Data type</param>
        /// <returns></returns>
        private static object GetDWObjectFromSelectListItem(SelectListItem item, DataTypeEnum fieldType)
        {
            if (item == null)
                return null;

            object result = null;
            // The field's data type, not the item, decides which object is built; other types give
            // null.
            switch (fieldType)
            {
                case DataTypeEnum.User:
                    // Name is converted with ToString, so a null Name throws.
                    result = new DWUser() { ID = item.Id, Name = item.Name.ToString() };
                    break;
                case DataTypeEnum.SubstitutionRule:
                    result = new DWSubstitutionRule() { ID = item.Id, Name = item.Name.ToString() };
                    break;
                case DataTypeEnum.Role:
                    result = new DWRole() { ID = item.Id, Name = item.Name.ToString() };
                    break;
            }
            return result;
        }


        /// <summary>
        /// Maps a stamp decision to a user decision object without normalizing its field values
        /// </summary>
        /// <param name="decision"></param>
        /// <param name="task"></param>
        /// <returns></returns>
        public static ConfirmDecision MapStampDecisionToDWUserDecision(Decision decision, DWGeneralTask task)
        {
            // Unlike MapDecisionToDWUserDecision, field values stay as the decision holds them.
            ConfirmDecision result = new ConfirmDecision()
            {
                DecisionId = decision.ID,
                Fields = decision.Fields.ToList<RalviVik.Bpw.DataContracts.TaskList.Field>()
            };
            return result;
        }

        /// <summary>
        /// Create FieldEntryMask object.
        /// </summary>
        /// <param name="fieldMask"></param>
        /// <returns>FieldEntryMask object.</returns>
        private static FieldEntryMask CreateFieldEntryMask(DWFieldEntryMask fieldMask)
        {
            // A null fieldMask throws here, so every output field must carry a mask.
            var mask = new FieldEntryMask()
            {
                FieldMaskGuid = fieldMask.Guid,
                ErrorText = fieldMask.ErrorText,
                ID = fieldMask.ID,
                Name = fieldMask.Name,
                RegularExpression = fieldMask.RegularExpression,
                SampleEditText = fieldMask.SampleEditText
            };
            return mask;
        }

    }
}
