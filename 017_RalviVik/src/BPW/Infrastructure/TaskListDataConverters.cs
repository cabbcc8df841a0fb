/*
 * Converts design-time task definitions (DWGeneralTask, DWReAssign) into task-list data contracts:
 * flat BaseField lists, Decision lists with Field entries, and a CompositeTaskData. Every field
 * value first goes through UnNormalizeValue, which turns users, roles and substitution rules into
 * names or into List<ExternalEntity>. BaseField callers then join such lists into one
 * comma-separated string, while Field callers keep the list in MultiValue. Within each decision,
 * field ids are the field's zero-based position in that output's OutputFields, so the order of the
 * definition sets the ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RalviVik.Bpw.DataContracts;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.Interfaces.BpwDesignService;

namespace RalviVik.BPW.Infrastructure
{
    public static class TaskListDataConverters
    {
        /// <summary>
        /// Fills fields from the output whose OutputName equals chosenDecision; if several outputs
        /// share that name, only the first is used.
        /// </summary>
        public static void ConvertDefinedGeneralTaskInputToDataContractBaseFields(DWGeneralTask definedInput, out List<BaseField> fields, string chosenDecision)
        {
            fields = new List<BaseField>();
            // FirstOrDefault yields null when no output matches, so the check below leaves fields
            // as an empty list instead of throwing.
            var dwFormFields =
                definedInput.TaskOutput.Where(d => d.OutputName == chosenDecision).Select(d => d.OutputFields).FirstOrDefault();
            if (dwFormFields != null)
            {
                for (int fieldId = 0; fieldId < dwFormFields.Count;fieldId++)
                {
                    var dwFormField = dwFormFields[fieldId];
                    fields.Add(MapDWFormFieldToTaskListBaseField(dwFormField, fieldId));
                }
            }
        }

        
        /// <summary>
        /// Always produces four fields in a fixed order: ReassignedTo, SendMail, Subject, Body.
        /// </summary>
        public static void ConvertDefinedReassignInputToDataContractBaseFields(object definedInput, out List<BaseField> fields)
        {
            fields = new List<BaseField>();
            var reassignDefinition = definedInput as DWReAssign;
            
            //add fields
            fields.Add(CreateAssignToField(reassignDefinition));
            // SendMail gets a fixed size of 255, while Subject and Body below take the length of
            // their current text, e.g. a subject "Review" gives 6.
            fields.Add(new BaseField
            {
                Label = "SendMail",
                Value = reassignDefinition.SendEMail,
                DataType = DataTypeEnum.String,
                AdditionalParameter = 255
            });
            fields.Add(new BaseField() { Label = "Subject", Value = reassignDefinition.Subject,AdditionalParameter = reassignDefinition.Subject.Length, DataType = DataTypeEnum.String });
            fields.Add(new BaseField() { Label = "Body", Value = reassignDefinition.Body,AdditionalParameter = reassignDefinition.Body.Length, DataType = DataTypeEnum.String });
        }

        /// <summary>
        /// Only one target collection is used, chosen by precedence: roles first, then substitution
        /// rules, then users, even if several are filled.
        /// </summary>
        private static BaseField CreateAssignToField(DWReAssign reassign)
        {
            var newLabel = new BaseField { };
            object newValue = null;

            if (reassign.NewRoles.Count > 0)
            {
                newValue = UnNormalizeValue(reassign.NewRoles);
                newLabel.DataType = DataTypeEnum.SingleRole;
            }
            else if (reassign.NewSubstitutionRules.Count > 0)
            {
                newValue = UnNormalizeValue(reassign.NewSubstitutionRules);
                newLabel.DataType = DataTypeEnum.SubstitutionRule;
            }
            else if (reassign.NewUsers.Count > 0)
            {
                newValue = UnNormalizeValue(reassign.NewUsers);
                newLabel.DataType = DataTypeEnum.SingleUser;
            }
            // With none of the three filled, newValue stays null and the field below gets a size
            // of 0.
            if (newValue is List<ExternalEntity>)
            {
                // Several targets become one display string joined with ", ", e.g. roles "Sales"
                // and "HR" give "Sales, HR".
                var multiValue = newValue as List<ExternalEntity>;
                var valueList = multiValue.Select((f) => f.Name).ToList();
                newLabel.Value = string.Join(", ", valueList);
            }
            else
                newLabel.Value = newValue;
            newLabel.Label = "ReassignedTo";
            // The size is the length of the displayed text: "Sales, HR" gives 9.
            newLabel.AdditionalParameter = newLabel.Value == null ? 0 : (newLabel.Value).ToString().Length;
            return newLabel;
        }

        /// <summary>
        /// Yields one Decision per TaskOutput, in the same order, each holding its output's fields
        /// numbered from 0.
        /// </summary>
        public static void ConvertDefinedInputToDataContractDecisions(DWGeneralTask definedInput, out List<Decision> decisions)
        {
            decisions = new List<Decision>();

            bool setStampAuto = definedInput.StampSettings.SetStampAuto;

            foreach (var output in definedInput.TaskOutput)
            {
                var decision = new Decision
                {
                    DecisionId = output.TaskOutputId,
                    DecisionLabel = output.OutputName,
                    Description = output.Description,
                    Fields = new List<Field>()
                };
                decisions.Add(decision);
                for (int fieldId = 0; fieldId < output.OutputFields.Count; fieldId++)
                {
                    var field = output.OutputFields[fieldId];
                    decision.Fields.Add(MapDWFormFieldToTaskListField(field, fieldId));
                }
            }
        }

        /// <summary>
        /// Maps the value type with an empty second argument, unlike the Field mapping, which
        /// passes the field's RalviVikType. AdditionalParameter is parsed from its string form and
        /// falls back to 0 when that is not an integer, e.g. "40" gives 40 and "abc" gives 0.
        /// </summary>
        private static BaseField MapDWFormFieldToTaskListBaseField(DWFormField field, int id = 0)
        {
            int parameter;
            BaseField bf = new BaseField
            {
                Label = field.FieldName,
                DataType = Infrastructure.Common.DataConverters.MapValueTypeToEnum(field.ValueType, string.Empty),
                AdditionalParameter =
                    Int32.TryParse(field.AdditionalParameter.ToString(), out parameter) ? parameter : 0
            };

            var value = UnNormalizeValue(field.Value);
            // BaseField holds a single value, so entity lists are reduced to their names joined
            // with ", ".
            if (value is List<ExternalEntity>)
            {
                var multiValue = value as List<ExternalEntity>;
                var valueList = multiValue.Select((f) => f.Name).ToList();
                bf.Value = string.Join(", ", valueList);
            }
            else
                bf.Value = value;
            return bf;
        }
        /// <summary>
        /// Field keeps entity lists intact in MultiValue instead of joining them into a string as
        /// the BaseField mapping does.
        /// </summary>
        private static Field MapDWFormFieldToTaskListField(DWFormField field, int id = 0)
        {
            int parameter;
            Field tlField = new Field
            {
                FieldId = id,
                Description = field.Description,
                FieldMask = new FieldEntryMask { FieldMaskGuid = field.FieldMask.Guid },
                IsMandatory = field.IsMandatory,
                IsMultiselect = (field.ValueType == typeof(List<DWSubstitutionRule>)|| field.ValueType == typeof(List<DWRole>)|| field.ValueType == typeof(List<DWUser>)),
                IsSelectListOnly = (field.ValueType == typeof(DWUser) || field.ValueType == typeof(List<DWUser>) ||field.ValueType == typeof(DWRole) || field.ValueType == typeof(DWSubstitutionRule) || field.ValueType == typeof(List<DWSubstitutionRule>) ||field.IsSelectListOnly),
                Label = field.FieldName,
                SelectListGuid = field.SelectListGuid,
                FilterGuid = field.FilterGuid,
                DataType = Infrastructure.Common.DataConverters.MapValueTypeToEnum(field.ValueType, field.RalviVikType.ToString()),
                AdditionalParameter = Int32.TryParse(field.AdditionalParameter.ToString(), out parameter) ? parameter : 0,
                VariableName = field.VariableName
            };
            var value = UnNormalizeValue(field.Value);
            if (value is List<ExternalEntity>)
            {
                var multiValue = value as List<ExternalEntity>;
                tlField.MultiValue = multiValue;
            }
            else
                tlField.Value = value;
            return tlField;
        }
        /// <summary>
        /// Null passes through unchanged. A single DWUser, DWRole or DWSubstitutionRule becomes its
        /// Name, and a sequence of any of them becomes a new List&lt;ExternalEntity&gt; that
        /// carries Name, ID as Guid, and the matching entity type. Other values, such as strings
        /// and numbers, come back as given.
        /// </summary>
        private static object UnNormalizeValue(object value, bool listToSingleValue = false)
        {
            object newValue = value;
            if (value != null)
            {
                if (value.GetType().IsValueType || value is string)
                {
                    newValue = value;
                }
                if (value is DWUser)
                {
                    newValue = (value as DWUser).Name;
                }
                else if (value is IEnumerable<DWUser>)
                {
                    // The list is built at once, so the lazy Select is not re-evaluated later by
                    // callers.
                    var newList = new List<ExternalEntity>((value as IEnumerable<DWUser>).Select((v) => new ExternalEntity { Name = v.Name, Guid = v.ID, EntityType = ExternalEntityType.User }));
                    newValue = newList;
                }
                else if (value is DWRole)
                {
                    newValue = (value as DWRole).Name;
                }
                else if (value is IEnumerable<DWRole>)
                {
                    var newList = new List<ExternalEntity>((value as IEnumerable<DWRole>).Select((v) => new ExternalEntity { Name = v.Name, Guid = v.ID, EntityType = ExternalEntityType.Role }));
                    newValue = newList;
                }
                else if (value is DWSubstitutionRule)
                {
                    newValue = (value as DWSubstitutionRule).Name;
                }
                else if (value is IEnumerable<DWSubstitutionRule>)
                {
                    var newList = new List<ExternalEntity>((value as IEnumerable<DWSubstitutionRule>).Select((r) => new ExternalEntity { Name = r.Name, Guid = r.ID, EntityType = ExternalEntityType.SubstitutionRule }));
                    newValue = newList;
                }
            }
            // With listToSingleValue set, any IList result, including the entity lists built
            // above, is joined with "," and no space, using each item's ToString; e.g. a list of 1
            // and 2 gives "1,2".
            if (listToSingleValue && newValue is System.Collections.IList)
            {
                var listValue = newValue as System.Collections.IList;
                var strBuilder = new System.Text.StringBuilder();
                foreach (var item in listValue)
                {
                    if (strBuilder.Length > 0)
                    {
                        strBuilder.Append(',');
                    }
                    strBuilder.Append(item.ToString());
                }
                newValue = strBuilder.ToString();
            }
            return newValue;
        }

        /// <summary>
        /// Builds the full task payload: one Decision per output, including its color, plus the
        /// activity description.
        /// </summary>
        public static CompositeTaskData ConvertDWGeneralTaskToCompositeTaskData(DWGeneralTask gt)
        {
            var taskData = new CompositeTaskData();
            var taskDecisions = new List<Decision>();
            foreach (var dwTaskOutput in gt.TaskOutput)
            {
                var stampDecision = MapTaskOutputToDecisionStamp(dwTaskOutput, gt);
                taskDecisions.Add(stampDecision);
            }
            var taskData2 = new TaskData();
            // Stamp settings reach the payload only in sidecar mode or when automatic stamping is
            // on; otherwise StampSettings is left unset.
            if(gt.StampSettings.Mode == StampMode.Sidecar || gt.StampSettings.SetStampAuto)
            {
                // WfStepName is set on the object Copy returns, tagging the settings with this
                // task's name.
                taskData2.StampSettings = gt.StampSettings.Copy();
                taskData2.StampSettings.WfStepName = gt.TaskName;
            }
            taskData2.Decisions = taskDecisions;
            taskData2.ActivityDescription = gt.TaskDescription;
            taskData.TaskData = taskData2;
            return taskData;
        }

        /// <summary>
        /// Map a single TaskOutput to a Decision
        /// </summary>
        private static Decision MapTaskOutputToDecisionStamp(DWTaskOutput output, DWGeneralTask task)
        {
            // Unlike ConvertDefinedInputToDataContractDecisions, this mapping also carries the
            // output's color.
            var decision = new Decision
            {
                Fields = new List<Field>(),
                DecisionId = output.TaskOutputId,
                DecisionLabel = output.OutputName,
                Description = output.Description,
                DecisionColor = output.Color,
            };
            
            // Field ids restart at 0 for each decision and follow the order of OutputFields.
            for (int fieldId = 0; fieldId < output.OutputFields.Count; fieldId++)
            {
                var field = output.OutputFields[fieldId];
                decision.Fields.Add(MapDWFormFieldToTaskListField(field, fieldId));
            }
            return decision;
        }
    }
}
